/*
 * Runs a turn-based hunt on an 8 by 6 grid of 10-unit cells. Start hides the sub and places it and
 * the yacht at random, and Update moves this cursor with the arrow keys and fires on Space. After
 * each player shot, TakeCPUTurn fires once the delay passes. Hitting the sub sets win and hitting
 * the yacht sets lose; either clears run, and Space then reloads the game scene.
 */
using UnityEngine;

public partial class CursorMove : MonoBehaviour
{
	public GUITexture winImage, loseImage, pressSpace;
	public GameObject sub, yacht;
	/// <summary>
	/// Cell indices run 0 to 7 for columns and 0 to 5 for rows; the world position is the index
	/// times 10.
	/// </summary>
	int subX, subY, yachtX, yachtY, cursX, cursY;
	bool win, lose;

	public float cpuTurnLength = 2;

	bool playerTurn = true;
	bool run = true;
	float cpuTurnTimer = 0;

	void Start ()
	{
		winImage.enabled = false;
		loseImage.enabled = false;
		pressSpace.enabled = false;
		sub.renderer.enabled = false;

		subX = Random.Range(0, 8);
		subY = Random.Range(0, 6);
		sub.transform.position = new Vector3(subX * 10, subY * 10, sub.transform.position.z);

		yachtX = Random.Range(0, 8);
		// Redraws until the yacht's column differs from the sub's, and the row loop below does the
		// same, so one shot can never both win and lose.
		do
		{
			yachtX = Random.Range(0, 8);
		}
		while (yachtX == subX);

		yachtY = Random.Range(0, 6);
		do
		{	
			yachtY = Random.Range(0, 6);
		}
		while (yachtY == subY);

		yacht.transform.position = new Vector3(yachtX * 10, yachtY * 10, sub.transform.position.z);

		cursX = cursY = 0;
	}
	
	void Update ()
	{
		if (win && win != winImage.enabled)
		{
		winImage.enabled = true;
		 }
		if (lose && lose != loseImage.enabled)
		{
		loseImage.enabled = true;
		 }

		if (run)
		{

		if (playerTurn)
		{
			if (Input.GetKeyDown(KeyCode.UpArrow))
			{
				// At row 5 (y 50), Up moves the cursor to y 60, past the 50.1 limit, so the index
				// is undone and the cursor is snapped back to 50; the 0.1 margin absorbs float
				// drift.
				transform.Translate(transform.up * 10);
				cursY++;
				if (transform.position.y > 50.1f)
				{
					cursY--;
					transform.position = new Vector3(transform.position.x, 50, transform.position.z);
				}
			}
			else if (Input.GetKeyDown(KeyCode.DownArrow))
			{
				transform.Translate(-transform.up * 10);
				cursY--;
				if (transform.position.y < -0.1f)
				{
					cursY++;
					transform.position = new Vector3(transform.position.x, 0, transform.position.z);
				}
			}
			else if (Input.GetKeyDown(KeyCode.LeftArrow))
			{
				transform.Translate(-transform.right * 10);
				cursX--;
				if (transform.position.x < -0.1f)
				{
					cursX++;
					transform.position = new Vector3(0, transform.position.y, transform.position.z);
				}
			}
			else if (Input.GetKeyDown(KeyCode.RightArrow))
			{
				cursX++;
				transform.Translate(transform.right * 10);
				if (transform.position.x > 70.1f)
				{
					cursX--;
					transform.position = new Vector3(70, transform.position.y, transform.position.z);
				}
			}

			// Checked apart from the arrow chain, so a move and a shot in the same frame fire at
			// the new cell.
			if (Input.GetKeyDown(KeyCode.Space))
			{
				playerTurn = false;
				
				GameObject explosion = (GameObject)Instantiate(Resources.Load("explo"));
				explosion.transform.position = transform.position;
				
				if (cursX == subX && cursY == subY)
				{
					win = true;
					run = false;
					sub.renderer.enabled = true;
				}
				if(cursX == yachtX && cursY == yachtY)
				{
					lose = true;
					run = false;
				}
			}
		}
		else
		{
			// Once the accumulated time reaches cpuTurnLength, the CPU fires and control returns
			// to the player.
			cpuTurnTimer += Time.deltaTime;
			if (cpuTurnTimer >= cpuTurnLength)
			{
				cpuTurnTimer = 0;
				TakeCPUTurn();
				playerTurn = true;
			}
		}
		}
		else
		{
			if ( ! pressSpace.enabled)
			{
				pressSpace.enabled = true;
			}
			if (Input.GetKeyDown(KeyCode.Space))
			{
				Application.LoadLevel("game");
			}
		}
	}

	private void TakeCPUTurn ()
	{
		// Picks any cell in the same range used for placement, so it can hit the sub as well as
		// the yacht.
		int r = Random.Range(0, 8);
		int r2 = Random.Range(0, 6);
		GameObject explosion = (GameObject)Instantiate(Resources.Load("explo"));
		explosion.transform.position = new Vector3(r * 10, r2 * 10, transform.position.z);
		
		if (r == subX && r2 == subY)
		{
			win = true;
			run = false;
			sub.renderer.enabled = true;	
		}
		if(r == yachtX && r2==yachtY)
		{
			lose = true;
			run = false;
		}
	}
}
