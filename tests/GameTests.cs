using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test plays the start's scene with the commands of example/Program.cs. One class, so the
/// tests run one at a time over the scripts' static state.
/// </summary>
public class GameTests
{
    /// <summary>
    /// The scripts keep their state in statics, which outlive each test. So the statics are reset
    /// before the scene is rebuilt.
    /// </summary>
    public GameTests()
    {
        Player.Playercount = 3;
        Battle.isdead = Battle.isattack = false;
        Enemy.enemydead = Enemy.isattack = Enemy.alreadydead = false;
        Enemy1.enemy1dead = Enemy1.isattack = Enemy1.alreadydead1 = false;
        Enemy2.enemy2dead = Enemy2.isattack = Enemy2.alreadydead2 = false;
        Scene.Load();
        FrameLoop.Step(0.1f);
    }

    /// <summary>
    /// A non-null result from Program.Play fails the test.
    /// </summary>
    static void Play(string line) => Assert.Null(Program.Play(line));

    static (float, float, float) At(string name)
    {
        Vector3 p = GameObject.Find(name).transform.position;
        return (p.x, p.y, p.z);
    }

    static string Label(string name) => GameObject.Find("Canvas/" + name).GetComponent<Text>().text;

    static bool Animated(string name, string parameter) => GameObject.Find(name).GetComponent<Animator>().GetBool(parameter);

    [Fact]
    public void LabelsShowTheCountsBesideTheirFighters()
    {
        Assert.Equal("Count: 3", Label("Playercount"));
        Assert.Equal((860f, 590f, 10f), At("Canvas/Playercount"));
        Assert.Equal("Count: 2", Label("Enemycount"));
        Assert.Equal((1360f, 590f, 10f), At("Canvas/Enemycount"));
        Assert.Equal("Count: 4", Label("Enemy1count"));
        Assert.Equal((1660f, 590f, 10f), At("Canvas/Enemy1count"));
        Assert.Equal("Count: 10", Label("Enemy2count"));
        Assert.Equal((1960f, 590f, 10f), At("Canvas/Enemy2count"));
        Assert.Equal((1360f, 590f, 10f), At("Canvas/enemycount"));
    }

    [Fact]
    public void DragMovesThePlayerUnderTheMouse()
    {
        Play("drag 1260 640");
        // Screen point 1260,640 lands on world 3,1, and 1260,540 lands on 3,0. So 100 pixels make
        // one unit in y.
        Assert.Equal((3f, 1f, 0f), At("thePlayer"));
    }

    [Fact]
    public void OnlyTheFloorSendsThePlayerBack()
    {
        Play("drag 1260 540");
        Play("hit thePlayer theEnemy");
        // Touching an enemy leaves the player where the drag put it; only the floor moves it.
        Assert.Equal((3f, 0f, 0f), At("thePlayer"));
        Play("hit thePlayer floor");
        Assert.Equal((-12.9f, -7.6f, 0f), At("thePlayer"));
    }

    [Fact]
    public void ThePlayerDiesOnlyAgainstAStrongerEnemy()
    {
        Play("touch thePlayer theEnemy");
        Play("wait 1.5");
        Assert.True(Animated("thePlayer", "isattack"));
        Play("wait 1");
        Assert.False(Animated("thePlayer", "isattack"));
        Assert.False(Animated("thePlayer", "isdead"));

        // The counts are equal, so neither the player nor Enemy1 dies.
        Player.Playercount = 4;
        Play("touch thePlayer theEnemy1");
        Play("wait 2.5");
        Assert.False(Animated("thePlayer", "isdead"));
        Assert.False(Enemy1.enemy1dead);

        Play("touch thePlayer theEnemy2");
        Play("wait 0.1");
        // Enemy2's 10 beats the player's 4, so the player dies within a tenth of a second.
        Assert.True(Animated("thePlayer", "isdead"));
    }

    [Fact]
    public void BeatenEnemiesPayTheirCountAndGo()
    {
        // Touching the floor starts no attack; only touching the player does.
        Play("touch theEnemy floor");
        Play("wait 0.1");
        Assert.False(Animated("theEnemy", "isattack"));

        Play("touch thePlayer theEnemy");
        Play("wait 0.1");
        Assert.True(Animated("theEnemy", "isattack"));
        Play("wait 1.4");
        Assert.False(Animated("theEnemy", "enemydead"));
        Play("wait 1");
        Assert.True(Animated("theEnemy", "enemydead"));
        // This is 3 plus Enemy's 2, paid once; the later wait leaves it at 5.
        Assert.Equal(5, Player.Playercount);
        Play("wait 2");
        Assert.Equal(5, Player.Playercount);
        Assert.NotNull(GameObject.Find("theEnemy"));
        Play("wait 1");
        // The enemy and its label go together, between 4.5 and 5.5 seconds after the touch.
        Assert.Null(GameObject.Find("theEnemy"));
        Assert.Null(GameObject.Find("Canvas/Enemycount"));

        Play("touch thePlayer theEnemy1");
        Play("wait 6");
        // This is 5 plus Enemy1's 4.
        Assert.Equal(9, Player.Playercount);
        Assert.Null(GameObject.Find("theEnemy1"));

        Play("touch thePlayer theEnemy2");
        Play("wait 6");
        // The player's 9 is below Enemy2's 10, so Enemy2 pays nothing and stays.
        Assert.Equal(9, Player.Playercount);
        Assert.NotNull(GameObject.Find("theEnemy2"));
    }

    [Fact]
    public void BattleFindsTheThreeEnemies()
    {
        Battle battle = GameObject.Find("thePlayer").GetComponent<Battle>();
        Assert.Same(GameObject.Find("theEnemy").GetComponent<Enemy>(), battle.enemy);
        Assert.Same(GameObject.Find("theEnemy1").GetComponent<Enemy1>(), battle.enemy1);
        Assert.Same(GameObject.Find("theEnemy2").GetComponent<Enemy2>(), battle.enemy2);
    }
}
