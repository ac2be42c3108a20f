/*
 * Turns a one-finger drag into camera rotation: x movement adds to yaw and y movement to pitch,
 * each scaled by its speed field.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TouchInput : MonoBehaviour
{
	public GameObject cam;
	private float rotationY;
	private float rotationX;
	public float XrotationSpeed = 0.6f;
	public float YrotationSpeed = 0.6f;
	
	void Update ()
	{
		if (Input.touchCount == 1)
		{
			Touch touch = Input.GetTouch (0);
			if (touch.phase == TouchPhase.Moved)
			{
				Debug.Log ("touch.position.y" + touch.position.y);
				Debug.Log ("screen height" + Screen.height);
				// Only moves whose current point lies above the bottom third change the angles;
				// the clamp to -3..12 and the angle write still run for lower drags.
				if (touch.position.y > Screen.height / 3)
				{
					rotationX += touch.deltaPosition.x * XrotationSpeed;
					rotationY += touch.deltaPosition.y * YrotationSpeed;
				}
					rotationY = Mathf.Clamp (rotationY, -3f, 12f);
					cam.transform.localEulerAngles = new Vector3 (-rotationY, rotationX, 0);
			
				
			} 
		}

	}


}
