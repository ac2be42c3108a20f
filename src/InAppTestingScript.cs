/*
 * Logs a message when buttonClicked is called; its other methods have empty bodies.
 */
using UnityEngine;
using Soomla.Store;
using Soomla;

public class InAppTestingScript : MonoBehaviour
{
	public InAppTestingScript ()
	{
	}

  private void Awake ()
	{

	}

private void Start ()
	{

	}

public void buttonClicked ()
	{
		Debug.Log ("Button Clicked");
	}

	private void OnSuccessfulPurchase (string key)
	{
	
	}

}
