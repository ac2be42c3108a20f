/*
 * Turns the camera with single-finger drags in the upper two-thirds of the screen, adding up yaw
 * and pitch across frames.
 */
using UnityEngine;

public class touchinput1 : MonoBehaviour {

	public GameObject cam;
	float rotationY = 0F;
	float rotationX = 0F;

	public float XrotationSpeed = 0.6f;
	public float YrotationSpeed = 0.6f;
	void Update () {


		if (Input.touchCount == 1) {
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Moved) {


				Debug.Log("touch.position.y"+touch.position.y);
				Debug.Log("screen height"+Screen.height);
				// Drags low on the screen are ignored; on a 1080-pixel screen that means below
				// y=360.
				if(touch.position.y>Screen.height/3)
				{
					rotationX += touch.deltaPosition.x * XrotationSpeed;
					rotationY += touch.deltaPosition.y * YrotationSpeed;
				}

				
				// Pitch stays between 0 and 5 degrees and is applied negated, while yaw has no
				// limit.
				rotationY = Mathf.Clamp (rotationY,0,5);
				cam.transform.localEulerAngles = new Vector3 (-rotationY, rotationX, 0);
			}
		}
	}
}
