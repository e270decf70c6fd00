/*
 * Same enemy behaviour as Enemy, for a third enemy with its own static flags enemy2dead, isattack
 * and alreadydead2, and its own label under Canvas/Enemy2count. Each frame it moves the label to
 * sit beside the enemy on screen and animates the attack while isattack holds. If the player
 * outnumbers it, the enemy dies after two seconds, is destroyed three seconds later, and its count
 * is added to the player's once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Enemy2 : MonoBehaviour
{
    public Animator animator;
    public static bool enemy2dead;
    public static bool isattack;
    public static bool alreadydead2;
    public int Enemycount2 = 2;
    public GameObject theEnemy2;
    public UnityEngine.UI.Text countText;
    private GameObject m_goHpBar;
    
    void Start()
    {
        GameObject.Find("thePlayer").GetComponent<Player>();
        theEnemy2 = GameObject.Find("theEnemy2");
        m_goHpBar = GameObject.Find("Canvas/Enemy2count");
    }
    void Awake()
    {
        animator = GetComponent<Animator>();
    }
    /// <summary>
    /// Reacts only to the player's collider entering, as Enemy does.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.GetComponent<Player>() != null )
        {
            isattack = true;
            // Example: 5 against 2 starts the two-second death timer, while 1 against 2 leaves the
            // enemy alive and lets Battle mark the player dead.
            if (Player.Playercount > Enemycount2) //Enemycount는 설정값 = int
            {
                StartCoroutine(WaitForIt());
                //몹이 몇초동안 기다렸다가 죽게함
            }
        }
    }
    
    
    IEnumerator WaitForIt()
    {
        yield return new WaitForSeconds(2);
        enemy2dead = true;
    }
    IEnumerator Waitdead()
    {
        yield return new WaitForSeconds(3);
        isattack = false;
    }
    
    
    void Update()
    {
        m_goHpBar.transform.position = Camera.main.WorldToScreenPoint(transform.position + new Vector3(1, 0.5f, 0));
        countText.text = "Count: " + Enemycount2.ToString();
        if(enemy2dead)
        {
            animator.SetBool("enemy2dead", true);
            // Removes the object found by the name theEnemy2 along with the label, three seconds
            // after the call.
            Destroy(theEnemy2.gameObject, 3);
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
            // Repeated every frame that isattack is true, and the first of these timers to finish
            // clears the flag.
            StartCoroutine(Waitdead());
        }
        
        if(enemy2dead == true && alreadydead2 == false)
        {
            // alreadydead2 turns true here, so the player gains Enemycount2 only once, for example
            // from 3 to 5.
            Player.Playercount += Enemycount2;
            alreadydead2 = !alreadydead2;
        }
    }
}
