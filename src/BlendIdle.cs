/*
 * Picks a random idle blend value, from 0 to 4, each time this animator state is entered.
 */
using UnityEngine;
public class BlendIdle : StateMachineBehaviour 
{
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetFloat("Idle", Random.Range(0f, 4f));
		
	}
}
