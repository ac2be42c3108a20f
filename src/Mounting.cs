/*
 * Turns mounting on when an animator state tagged Mounting starts and off when a state tagged
 * Unmounting ends, by calling the rider controller component.
 */
using UnityEngine;


public class Mounting : StateMachineBehaviour 
{
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (stateInfo.IsTag("Mounting"))
		{
			// The rider controller must sit on the Animator's own object; otherwise r is null and
			// the call throws.
			var r = animator.transform.GetComponent<UnityStandardAssets.Utility.RiderControllerMounted>();
			r.EnableMounting();
		}
	}
	
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (stateInfo.IsTag("Unmounting"))
		{
			var r = animator.transform.GetComponent<UnityStandardAssets.Utility.RiderControllerMounted>();
			r.DisableMounting();
		}
	}
}
