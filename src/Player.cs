/*
 * Holds the player's count in a static field that Battle and the enemies compare against and add
 * to, and shows it on a label left of the player. Lets the mouse drag the player, and sends it
 * back to a fixed start point when it hits an object tagged floor.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    [SerializeField]
    public static int Playercount = 3; //체력, 캐릭터가 만나는 대상(객체)에 따라서 희생되는 정도?
    public GameObject thePlayer;
    public UnityEngine.UI.Text countText;
    private GameObject m_goHpBar;

    void Update()
    {
        m_goHpBar.transform.position = Camera.main.WorldToScreenPoint(transform.position + new Vector3(-1, 0.5f, 0));
        countText.text = "Count: " + Playercount.ToString();
    }
    
    void Start()
    {
        thePlayer = GameObject.Find("thePlayer");

        m_goHpBar = GameObject.Find("Canvas/Playercount");
    }

    private float distance = 10f;
    void OnMouseDrag()
    {
        // The z value sets how far in front of the camera the mouse point is projected into the
        // world.
        Vector3 screenPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
        Vector3 worldPosition = Camera.main.ScreenToWorldPoint(screenPosition);
        transform.position = worldPosition;
    }
    
    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "floor")
        {
            // Moves the object found by the name thePlayer, which Start looks up.
            thePlayer.transform.position = new Vector3(-12.9f, -7.6f, 0);
        }
    }

}
