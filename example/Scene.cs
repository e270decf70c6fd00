using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lays out the scene that the scripts look up by name, as the Unity editor would.
/// </summary>
public static class Scene
{
    public static void Load()
    {
        FrameLoop.Clear();
        Place("Main Camera", 0, 0, -10).AddComponent<Camera>();
        Transform canvas = new GameObject("Canvas").transform;
        // Labels sit under Canvas so Label and the tests can find them by the path "Canvas/" plus
        // name.
        foreach (string label in new[] { "Playercount", "Enemycount", "Enemy1count", "Enemy2count" })
            Place(label, 0, 0, 0, canvas).AddComponent<Text>();
        // This one has no Text, and its name differs from Enemycount only in case. The tests look
        // up both objects.
        Place("enemycount", 0, 0, 0, canvas);

        GameObject player = Fighter("thePlayer", 0);
        player.AddComponent<Player>().countText = Label("Playercount");
        Battle battle = player.AddComponent<Battle>();
        player.AddComponent<AnimatorParameters>();

        GameObject enemy = Fighter("theEnemy", 3);
        enemy.AddComponent<Enemy>().countText = Label("Enemycount");
        enemy.AddComponent<enemyui>();

        GameObject enemy1 = Fighter("theEnemy1", 6);
        Enemy1 script1 = enemy1.AddComponent<Enemy1>();
        script1.countText = Label("Enemy1count");
        // The player starts at 3, and beating Enemy raises that to 5. Beating this one makes 9,
        // which is still below Enemy2's 10.
        script1.Enemycount1 = 4;

        GameObject enemy2 = Fighter("theEnemy2", 9);
        Enemy2 script2 = enemy2.AddComponent<Enemy2>();
        script2.countText = Label("Enemy2count");
        script2.Enemycount2 = 10;

        // These are set only after each enemy has its script, because Battle's enemy, enemy1 and
        // enemy2 must be the scripts on these objects.
        battle.Enemycount = enemy;
        battle.Enemycount1 = enemy1;
        battle.Enemycount2 = enemy2;

        GameObject floor = Place("floor", 0, -8, 0);
        floor.tag = "floor";
        floor.AddComponent<Collider2D>();
    }

    static GameObject Place(string name, float x, float y, float z, Transform parent = null)
    {
        GameObject placed = new GameObject(name);
        placed.transform.position = new Vector3(x, y, z);
        placed.transform.parent = parent;
        return placed;
    }

    static GameObject Fighter(string name, float x)
    {
        GameObject fighter = Place(name, x, 0, 0);
        fighter.AddComponent<Animator>();
        fighter.AddComponent<Collider2D>();
        return fighter;
    }

    static Text Label(string name) => GameObject.Find("Canvas/" + name).GetComponent<Text>();
}
