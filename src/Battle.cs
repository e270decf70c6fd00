/*
 * Player-side contact check: when a collider carrying Enemy, Enemy1 or Enemy2 enters this trigger,
 * it raises the static isattack flag. If the player's shared count is also below that enemy's
 * count, it raises isdead. AnimatorParameters reads both flags each frame to drive the player's
 * animator.
 */
using UnityEngine;
using UnityEngine.UI;

public class Battle : MonoBehaviour
{
    /// <summary>
    /// Static, so every Battle instance and subclass such as EnemyAnimator shares these two flags.
    /// </summary>
    public static bool isdead;
    public static bool isattack;
    
    public GameObject Enemycount; //몬스터 opbject
    public Enemy enemy; //몬스터 script
    
    public GameObject Enemycount1;
    public Enemy1 enemy1;
    
    public GameObject Enemycount2;
    public Enemy2 enemy2;

    public void Start()
    {
        enemy = Enemycount.GetComponent<Enemy>();
        enemy1 = Enemycount1.GetComponent<Enemy1>();
        enemy2 = Enemycount2.GetComponent<Enemy2>();
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        Enemy e = other.gameObject.GetComponent<Enemy>();
        if( e != null )
        {
            isattack = true;
            // Strictly lower loses: Playercount 3 against count 2 survives, and at equal counts
            // neither this test nor the enemy's death test fires.
            if(Player.Playercount < e.Enemycount)
            {
                isdead = true;
            }
        }
        
        Enemy1 e1 = other.gameObject.GetComponent<Enemy1>();
        if( e1 != null )
        {
            isattack = true;
            if(Player.Playercount < e1.Enemycount1)
            {
                isdead = true;
            }
        }
        
        Enemy2 e2 = other.gameObject.GetComponent<Enemy2>();
        if( e2 != null )
        {
            isattack = true;
            if(Player.Playercount < e2.Enemycount2)
            {
               isdead = true; 
            }
        }
        
    }

    void Update()
    {
        
        
    }
}
