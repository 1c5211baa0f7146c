/*
 * Clears the animator's "victoire" bool each time this state is entered.
 */
using UnityEngine;

public class reset : StateMachineBehaviour
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetBool("victoire", false);
    }
}
