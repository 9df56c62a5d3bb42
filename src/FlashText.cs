using UnityEngine;

public partial class FlashText : MonoBehaviour
{
	private void Update ()
	{
		timer += Time.deltaTime;

		// Each state keeps its own duration; the timer resets on every toggle.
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
