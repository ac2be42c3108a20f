/*
 * Picks a random idle animation on entering the sub-state machine and sets Stand from Speed when
 * leaving it.
 */
using UnityEngine;


public class RandomIdles : StateMachineBehaviour 
{
	override public void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
	{
		// The integer overload excludes the maximum, so IdleIndex is 1, 2, 3 or 4.
		animator.SetInteger("IdleIndex",Random.Range(1,5));
	}
	
	override public void OnStateMachineExit(Animator animator, int stateMachinePathHash)
	{
		// Any nonzero Speed, forward or backward, sets Stand true.
		if(animator.GetFloat("Speed") != 0){
			animator.SetBool("Stand",true);
		}else{
			animator.SetBool("Stand",false);
		}
	}


}
