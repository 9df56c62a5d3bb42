/*
 * Blinks a GUI image, keeping it shown for onDuration seconds and hidden for offDuration seconds;
 * the timer resets on each toggle.
 */
using UnityEngine;

public partial class FlashText : MonoBehaviour
{
	public GUITexture image;
	public float onDuration = 1;
	public float offDuration = 0.5f;
	float timer;

	private void Update ()
	{
		timer += Time.deltaTime;

		if (image.enabled)
		{
			if (timer >= onDuration)
			{
				image.enabled = false;
				timer = 0;
			}
		}
		else
		{
			if (timer >= offDuration)
			{
				image.enabled = true;
				timer = 0;
			}
		}
	}
}
