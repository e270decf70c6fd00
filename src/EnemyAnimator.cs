/*
 * Battle subclass, keeping its trigger checks, that also caches its own Animator.
 */
using UnityEngine;

public class EnemyAnimator : Battle
{
    private Animator animator;

    void Awake()
    {
        animator = GetComponent<Animator>();
    }
}
