/*
 * Plays the game through Program.Load and Program.Frame, then checks either the line Program.Show
 * prints or positions read by name from the shared GameObject.scene. The tests expect each 0.1 s
 * arrow frame to move the cursor 10 units. Aim therefore reaches a point from the origin by
 * pressing right, then up, once per 10 units. Shoot reloads the game, aims at one boat, fires, and
 * runs one more frame before the caller checks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// First throws when no object in the scene has this name.
	/// </summary>
	static Vector3 At (string name) => GameObject.scene.First(item => item.name == name).transform.position;

	/// <summary>
	/// Matching the leading space and the opening parenthesis requires the whole name as Show lists
	/// it.
	/// </summary>
	static bool Shown (string name) => Program.Show().Contains(" " + name + " (");

	static int Explosions () => GameObject.scene.Count(item => item.name == "explo");

	static void Aim (float x, float y)
	{
		// Runs one frame per started 10 units, so x = 30 takes three presses and x = 35 takes
		// four.
		for (int i = 0; i < x / 10; i++) Program.Frame(0.1f, KeyCode.RightArrow);
		for (int i = 0; i < y / 10; i++) Program.Frame(0.1f, KeyCode.UpArrow);
	}

	static Vector3 Shoot (string boat)
	{
		Program.Load("game");
		Vector3 target = At(boat);
		Aim(target.x, target.y);
		Program.Frame(0.1f, KeyCode.Space);
		Program.Frame(0.1f);
		return target;
	}

	[Fact]
	public void NewGameHidesTheSubAndImagesAndKeepsTheBoatsApart ()
	{
		// Boat positions are random, so the checks are repeated over 30 new games.
		for (int game = 0; game < 30; game++)
		{
			Program.Load("game");
			Vector3 sub = At("sub"), yacht = At("yacht");
			// Show may list only the backdrop, cursor and yacht, so the sub and all three images
			// must start hidden.
			Assert.Equal("game: game (0,0) cursor (0,0) yacht (" + yacht.x + "," + yacht.y + ")", Program.Show());
			Assert.True(sub.x <= 70 && sub.y <= 50 && yacht.x <= 70 && yacht.y <= 50);
			// Both coordinates must differ, not just the positions as a whole.
			Assert.True(sub.x != yacht.x && sub.y != yacht.y);
		}
	}

	[Fact]
	public void ArrowsMoveTheCursorAndStopAtTheEdges ()
	{
		Program.Load("game");
		Program.Frame(0.1f, KeyCode.LeftArrow);
		Program.Frame(0.1f, KeyCode.DownArrow);
		Program.Frame(0.1f, KeyCode.RightArrow);
		Program.Frame(0.1f, KeyCode.UpArrow);
		// Left and down are stopped at 0, while right and up add 10 each, which gives (10,10).
		Assert.Equal(new Vector3(10, 10, 0), At("cursor"));
		// Ten presses each way would pass the edges, so the cursor must stop at (70,50).
		Aim(100, 100);
		Assert.Equal(new Vector3(70, 50, 0), At("cursor"));
	}

	[Fact]
	public void ShotOnTheSubWinsAndSpaceStartsANewGame ()
	{
		Assert.Equal(Shoot("sub"), At("explo"));
		Assert.True(Shown("you win") && Shown("sub") && Shown("press space"));
		Program.Frame(0.1f, KeyCode.Space);
		Assert.False(Shown("you win") || Shown("explo"));
	}

	[Fact]
	public void ShotOnTheYachtLoses ()
	{
		Shoot("yacht");
		Assert.True(Shown("you lose") && !Shown("you win"));
	}

	[Fact]
	public void MissHandsTheTurnToTheComputerUntilItFires ()
	{
		Program.Load("game");
		Vector3 sub = At("sub"), yacht = At("yacht");
		// The sub's column and the yacht's row hold neither boat.
		Aim(sub.x, yacht.y);
		Program.Frame(0.1f, KeyCode.Space);
		// Up and Space are held for all but the last half second of the computer's turn. They must
		// neither move the cursor nor add an explosion, and the remaining half second then brings
		// the computer's shot.
		Program.Frame(new CursorMove().cpuTurnLength - 0.5f, KeyCode.UpArrow, KeyCode.Space);
		Assert.Equal(new Vector3(sub.x, yacht.y, 0), At("cursor"));
		Assert.Equal(1, Explosions());
		Program.Frame(0.5f);
		Assert.Equal(2, Explosions());
		// Space fires again (3), or starts a new game (0) after a hit.
		Program.Frame(0.1f, KeyCode.Space);
		Assert.NotEqual(2, Explosions());
	}

	[Fact]
	public void SpaceLeadsFromTitleToIntroToGameAndEscapeQuits ()
	{
		Program.Load("title");
		Program.Frame(0.1f, KeyCode.Space);
		Assert.Equal("intro", Program.level);
		Program.Frame(0.1f, KeyCode.Space);
		Assert.Equal("game", Program.level);
		Program.Frame(0.1f, KeyCode.Escape);
		// Application.quit is static and stays true after this test.
		Assert.True(Application.quit);
	}

	[Fact]
	public void TextFlashesOnAndOffForItsDurations ()
	{
		Program.Load("title");
		FlashText flash = new FlashText();
		// A spare FlashText only supplies the default durations; after half an on period the text
		// is still shown.
		Program.Frame(flash.onDuration / 2);
		Assert.True(Shown("press space"));
		Program.Frame(flash.onDuration / 2);
		// After the full on period plus half the off period, the text is hidden; it shows again
		// once the off period ends.
		Program.Frame(flash.offDuration / 2);
		Assert.False(Shown("press space"));
		Program.Frame(flash.offDuration / 2);
		Assert.True(Shown("press space"));
	}
}
