/*
 * Sends the dropdown's selected index, cast to an analytics event, when called.
 */
using UnityEngine;
using UnityEngine.UI;
public class EventGenerator : MonoBehaviour {

   public Dropdown dd;

	public void SelectedCurrentValue()
	{
		GoogleAnalytics.instance.SendEvent((GameAnalytics_Events)dd.value);
	}
   }
