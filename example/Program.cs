// The engine's host part: builds the scenes, runs a second of frames a typed line, prints the state.
using System.Linq;
using UnityEngine;

// Registers the level builders, loads Game and runs one frame, so the scene exists before the
// first line is read.
Scenes.Start();
string line;
// Reading stops at end of input, when ReadLine gives null.
while ((line = System.Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0)
	{
		continue;
	}
	// A line "click x y" clicks at that point; any other line sets only the mouse x from its first
	// word, with y 0, so "600" moves the mouse to x 600. Frame clears clicked after the first
	// frame, so a click lasts one of the fifty.
	Input.clicked = words[0] == "click";
	Input.mousePosition = Input.clicked ? new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0) : new Vector3(float.Parse(words[0]), 0, 0);
	// Fifty frames of 0.02 give one second of engine time.
	for (int frame = 0; frame < 50; frame++)
	{
		Application.Frame(0.02f);
	}
	string report = Application.loadedLevelName + " | sounds:";
	foreach (AudioSource source in Object.FindObjectsOfType<AudioSource>())
	{
		report += string.Concat(source.played.Select(clip => " " + clip.name));
		// Clearing after reporting makes each line list only the clips played in that second.
		source.played.Clear();
	}
	foreach (SphereCollider item in Object.FindObjectsOfType<SphereCollider>())
	{
		// Objects without a GUIText add nothing after their position; newlines in the score text
		// become spaces to keep the report on one line.
		report += $" | {item.gameObject.tag} x {item.transform.position.x:0} y {item.transform.position.y:0} {item.gameObject.GetComponent<GUIText>()?.text.Replace('\n', ' ')}";
	}
	System.Console.WriteLine(report);
}

public static class Scenes
{
	public static void Start()
	{
		Application.levels["Game"] = Game;
		Application.levels["Instructions"] = Instructions;
		Application.LoadLevel("Game");
		Application.Frame(0.02f);
	}

	public static void Game()
	{
		GameObject player = Item("Player", 5);
		player.GetComponent<SphereCollider>().radius = 2;
		player.AddComponent<Animation>();
		player.AddComponent<AudioSource>();
		Character character = player.AddComponent<Character>();
		character.scoreText = player.AddComponent<GUIText>();
		character.scoreText.text = "Score: 0\nLives: 5";
		character.explosionSFX = Clip("explosion");
		character.catchSFX = Clip("catch");
		character.cheerSFX = Clip("cheer");
		character.gameOverSFX = Clip("game over");
		character.explosion = Effect();
		foreach (string tag in new[] { "bomb", "stein" })
		{
			GameObject item = Item(tag, 50);
			item.AddComponent<AudioSource>();
			FallingObject falling = item.AddComponent<FallingObject>();
			falling.audioClips = new[] { Clip("splash") };
			falling.prefab = Effect();
		}
		Item("lambo", 200).AddComponent<Lambo>().prefab = Effect();
	}

	public static void Instructions() => new GameObject("Instructions").AddComponent<InstructionScript>();

	static GameObject Item(string tag, float y)
	{
		GameObject item = new GameObject(tag);
		item.tag = tag;
		// Range(0, 60) gives an x from 0 to 59, as the upper bound is excluded.
		item.transform.position = new Vector3(Random.Range(0, 60), y, -16);
		item.AddComponent<SphereCollider>();
		return item;
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	static GameObject Effect()
	{
		GameObject effect = new GameObject("Effect", true);
		effect.AddComponent<ParticleSystem>();
		effect.AddComponent<DestroyParticleSystem>();
		return effect;
	}
}
