/*
 * Quits the application while Escape is held, checked every frame.
 */
using UnityEngine;

public class EscToQuit : MonoBehaviour
{
	void Start ()
	{
	
	}
	
	void Update ()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
