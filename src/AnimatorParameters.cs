using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives the player's animator from the static Battle flags, so every instance of this component
/// reacts to the same shared state.
/// </summary>
public class AnimatorParameters : MonoBehaviour
{
    public Animator animator;
    void Awake()
    {
        animator = GetComponent<Animator>();
    }
    // Update is called once per frame
    void Update()
    {
        if(Battle.isdead) 
        {
            animator.SetBool ("isdead", true);
        }
        
        if(Battle.isattack) 
        {
            animator.SetBool("isattack", true);
            // Update starts a new coroutine every frame while the flag is set, so several resets
            // can be pending at once.
            StartCoroutine(WaitForIt());
            
        }
        
        if(!Battle.isattack)
        {
            animator.SetBool("isattack", false);
        }
    }
    
    /// <summary>
    /// Clears the shared attack flag after 2 seconds so the attack animation stays on only briefly.
    /// </summary>
    IEnumerator WaitForIt() //필요하다. 켜자마자 Set이 False가 되기 때문에 짧은 시간동안만 Set이 True가 되어있을 수 있게 만들어주는 것이다.
    {
        yield return new WaitForSeconds(2);
        Battle.isattack = false;
    }
}
