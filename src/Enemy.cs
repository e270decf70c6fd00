/*
 * Drives one enemy: it keeps its UI count label next to it on screen and plays an attack animation
 * when the player touches it. If the player's shared count is strictly higher, the enemy is marked
 * dead two seconds later, destroyed three seconds after that, and its count is added to the
 * player's. The attack, death and reward flags are static, so all Enemy instances share them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Enemy : MonoBehaviour
{
    public int Enemycount = 2;
    public Animator animator;
    public static bool enemydead; //true 일 때 죽게함
    public static bool isattack;
    public static bool alreadydead;
    public GameObject theEnemy;
    public UnityEngine.UI.Text countText;
    private GameObject m_goHpBar;
    void Start()
    {
        GameObject.Find("thePlayer").GetComponent<Player>();
        theEnemy = GameObject.Find("theEnemy");
        m_goHpBar = GameObject.Find("Canvas/Enemycount");
    }
    void Awake()
    {
        animator = GetComponent<Animator>();
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.GetComponent<Player>() != null )
        {
            isattack = true;
            // Example: Playercount 3 against Enemycount 2 starts the death timer, while 2 against
            // 2 only plays the attack.
            if (Player.Playercount > Enemycount) //Enemycount는 설정값 = int
            {
                StartCoroutine(WaitForIt());
                //몹이 몇초동안 기다렸다가 죽게함
            }
        }
    }
    
    
    IEnumerator WaitForIt()
    {
        yield return new WaitForSeconds(2);
        enemydead = true;
    }
    IEnumerator Waitdead()
    {
        yield return new WaitForSeconds(3);
        isattack = false;
    }
    
    
    
    void Update()
    {
        m_goHpBar.transform.position = Camera.main.WorldToScreenPoint(transform.position + new Vector3(1, 0.5f, 0));
        countText.text = "Count: " + Enemycount.ToString();
        if(isattack == true)
        {
            animator.SetBool("isattack", true);
            // Each frame in which isattack is still true starts another three-second timer, so the
            // flag clears three seconds after it was first seen true.
            StartCoroutine(Waitdead());
        }
        if(isattack == false)
        {
            animator.SetBool("isattack", false);
        }
        if (enemydead)
        {
            animator.SetBool("enemydead", true);
            Destroy(theEnemy.gameObject, 3);
            Destroy(countText.gameObject, 3);
            //일정시간 간격으로 인스턴스 파괴
            
        }
        if(enemydead == true && alreadydead == false)
        {
            // The alreadydead guard lets this reward run once: a player count of 3 plus an enemy
            // count of 2 gives the player 5.
            Player.Playercount += Enemycount;
            alreadydead = !alreadydead;
        }
    }
}
