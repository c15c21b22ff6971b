/*
 * Plays the game through the stub engine. Each test builds a fresh Game scene with the mouse at x
 * 600, moves an item to a set point, runs frames and checks score, lives, sounds, effects and the
 * loaded level. xUnit makes a new instance for each test, so the constructor's Scenes.Start
 * replaces the scene, though Time.time keeps rising across tests.
 */
using UnityEngine;
using Xunit;

// One class, as the engine is static.
public class GameTests
{
	Character character;

	public GameTests()
	{
		Input.mousePosition = new Vector3(600, 0, 0);
		Scenes.Start();
		character = Player();
	}

	/// <summary>
	/// Looked up each time, since loading a level builds a new Character; GameOverThenPlayAgain
	/// checks that the old one was replaced.
	/// </summary>
	static Character Player() => GameObject.FindWithTag("Player").GetComponent<Character>();

	static ParticleSystem[] Effects() => Object.FindObjectsOfType<ParticleSystem>();

	static void Frames(int count = 1)
	{
		for (int frame = 0; frame < count; frame++)
		{
			Application.Frame(0.02f);
		}
	}

	// Mouse x 600 keeps the player at x 30, y 5.
	static GameObject Move(string tag, float x, float y)
	{
		GameObject item = GameObject.FindWithTag(tag);
		// Placed before the frame, so contact is seen in that same frame; z -16 matches the
		// player, so only x and y decide the distance.
		item.transform.position = new Vector3(x, y, -16);
		Frames();
		return item;
	}

	static void Click(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		// Frame clears the flag, so the click counts for this one frame only.
		Input.clicked = true;
		Frames();
	}

	[Fact]
	public void CatcherFollowsTheMouse()
	{
		Frames();
		Assert.Equal(30, character.transform.position.x);
		Assert.True(character.animation.IsPlaying("step"));
		Frames();
		Assert.True(character.animation.IsPlaying("idle"));
	}

	[Fact]
	public void CatchingScoresCostsLivesAndRespawnsTheItem()
	{
		Assert.Equal(50, Move("stein", 30, 5).transform.position.y);
		Move("bomb", 30, 5);
		Assert.Equal(new Vector3(30, 4, -16), Assert.Single(Effects()).transform.position);
		Assert.Equal(500, Move("lambo", 30, 5).transform.position.y);
		Assert.Equal("Score: 6\nLives: 4", character.scoreText.text);
		Assert.Equal(new[] { character.catchSFX, character.explosionSFX, character.cheerSFX }, character.audio.played);
	}

	[Fact]
	public void GameOverThenPlayAgain()
	{
		character.lives = 1;
		character.score = 3;
		Move("bomb", 30, 5);
		Frames(10);
		Assert.Single(Object.FindObjectsOfType<SphereCollider>());
		Assert.Equal("Score: 3\nGAME OVER!", character.scoreText.text);
		Assert.Single(character.audio.played, clip => clip == character.gameOverSFX);
		// Mouse y 100 becomes GUI y 620, as GUI.Button measures from the top of a 720-high screen.
		Click(640, 100);
		Assert.Equal((0, 5), (character.score, character.lives));
		Assert.NotSame(character, Player());
	}

	[Fact]
	public void InstructionsAndPlayGameButtons()
	{
		Click(1000, 100);
		Assert.Equal("Instructions", Application.loadedLevelName);
		Click(640, 100);
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void FallingObjectSplashesAndRespawns()
	{
		GameObject stein = Move("stein", 10, 0.5f);
		Assert.Single(stein.GetComponent<AudioSource>().played);
		Assert.Equal(new Vector3(10, -0.5f, -16), Assert.Single(Effects()).transform.position);
		Assert.Equal(50, stein.transform.position.y);
		Assert.InRange(stein.transform.position.x, 0, 59);
	}

	[Fact]
	public void LamboCrashesAndRespawns()
	{
		GameObject lambo = Move("lambo", 10, 0.2f);
		Assert.Equal(10, Assert.Single(Effects()).transform.position.x);
		Assert.Equal(200, lambo.transform.position.y);
	}

	[Fact]
	public void FinishedEffectIsRemoved()
	{
		Move("bomb", 30, 5);
		ParticleSystem explosion = Assert.Single(Effects());
		// 45 frames are 0.9 seconds, within the effect's one-second duration; ten more reach 1.1
		// seconds and it is expected gone.
		Frames(45);
		Assert.Contains(explosion, Effects());
		Frames(10);
		Assert.DoesNotContain(explosion, Effects());
	}
}
