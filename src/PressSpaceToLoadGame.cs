/*
 * On Space, loads the intro scene, or the game scene directly when play_intro is false.
 */
using UnityEngine;

public partial class PressSpaceToLoadGame : MonoBehaviour
{
	public bool play_intro = true;

	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Space))
		{
			if ( ! play_intro)
			{
				Application.LoadLevel("game");
			}
			else
			{
				Application.LoadLevel("intro");
			}
		}
	}
}
