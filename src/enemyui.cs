/*
 * Each frame keeps the Canvas/enemycount UI object on screen one unit right of and half a unit
 * above this object.
 */
using UnityEngine;

public class enemyui : MonoBehaviour
{
    public GameObject EnemyHP;
    void Update()
    {
        EnemyHP.transform.position = Camera.main.WorldToScreenPoint(transform.position + new Vector3(1, 0.5f, 0));
    }
    void Start()
    {
        EnemyHP = GameObject.Find("Canvas/enemycount");
    }
}
