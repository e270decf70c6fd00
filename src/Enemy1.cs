/*
 * Same enemy behaviour as Enemy, for a second enemy with its own static flags enemy1dead, isattack
 * and alreadydead1, and its own label under Canvas/Enemy1count. Each frame it pins the label
 * beside the enemy, plays the attack animation while isattack holds, and runs the delayed death
 * and one-time reward. Battle reads Enemycount1 to decide whether the player dies instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Enemy1 : MonoBehaviour
{
    public Animator animator;
    public static bool enemy1dead;
    public static bool isattack;
    public static bool alreadydead1;
    public int Enemycount1 = 2;
    public GameObject theEnemy1;
    public UnityEngine.UI.Text countText;
    private GameObject m_goHpBar;

    
    void Start()
    {
        GameObject.Find("thePlayer").GetComponent<Player>();
        theEnemy1 = GameObject.Find("theEnemy1");
        m_goHpBar = GameObject.Find("Canvas/Enemy1count");
    }
    void Awake()
    {
        animator = GetComponent<Animator>();
    }
    /// <summary>
    /// Only the player's trigger contact starts the attack, as in Enemy.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.GetComponent<Player>() != null )
        {
            isattack = true;
            // Strictly greater: with Playercount 3 and Enemycount1 2 the enemy dies after two
            // seconds, but at 2 against 2 it does not.
            if (Player.Playercount > Enemycount1) //Enemycount는 설정값 = int
            {
                StartCoroutine(WaitForIt());
                //몹이 몇초동안 기다렸다가 죽게함
            }
        }
    }
    
    IEnumerator WaitForIt()
    {
        yield return new WaitForSeconds(2);
        enemy1dead = true;
    }
    IEnumerator Waitdead()
    {
        yield return new WaitForSeconds(3);
        isattack = false;
    }
    
    
    void Update()
    {
        // WorldToScreenPoint turns the point one unit right and half a unit above the enemy into
        // pixel coordinates, and the label takes that as its position.
        m_goHpBar.transform.position = Camera.main.WorldToScreenPoint(transform.position + new Vector3(1, 0.5f, 0));
        countText.text = "Count: " + Enemycount1.ToString();
        if(enemy1dead)
        {
            animator.SetBool("enemy1dead", true);
            // theEnemy1 is whatever scene object is named theEnemy1; both it and the label are
            // removed three seconds after this call.
            Destroy(theEnemy1.gameObject, 3);
            Destroy(countText.gameObject, 3);
            //일정시간 간격으로 인스턴스 파괴
            
        }
        if(isattack == false)
        {
            animator.SetBool("isattack", false);
        }
        if(isattack == true)
        {
            animator.SetBool("isattack", true);
            // While isattack stays true, each frame starts another Waitdead, and the earliest one
            // clears the flag three seconds after the first.
            StartCoroutine(Waitdead());
        }
        
        if(enemy1dead == true && alreadydead1 == false)
        {
            // Runs once because alreadydead1 flips to true here, for example turning a player
            // count of 3 into 5.
            Player.Playercount += Enemycount1;
            alreadydead1 = !alreadydead1;
        }
    }
}
