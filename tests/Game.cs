/*
 * Base class for the xUnit test classes, which drive a Player with text commands and then inspect
 * the scene objects it has built. Each test gets a new instance, and its constructor resets all
 * shared static state before it creates the Player: the PlayerPrefs file, the vibration count, the
 * quit flag, the button lock and the AdMob call log. Parallel test runs are disabled for the
 * assembly because every test shares these statics. Because Find looks objects up by
 * slash-separated names, every query helper takes paths like "Board/1" or "mo/xingau2".
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the player on fresh saved settings, and finds what its scenes show.</summary>
public abstract class Game
{
	protected Player player;

	protected Game()
	{
		// The saved settings are cleared before the Player is built, so it starts from default
		// prefs and never from the last test's values.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "player-tests", "PlayerPrefs.txt");
		PlayerPrefs.DeleteAll();
		Handheld.vibrations = 0;
		Application.quitRequested = false;
		UIButtonManager.disableButton = false;
		AdMobPlugin.calls.Clear();
		player = new Player();
	}

	protected void Run(params string[] commands)
	{
		// Each command's text is also the assertion message, so a failing step names itself.
		foreach (string command in commands)
			Assert.True(player.Run(command), command);
	}

	/// <summary>
	/// The first path segment must match a root's name, and each later segment walks one level down
	/// through children. Roots with the same name are tried in order until one resolves the whole
	/// path, and null comes back if none does.
	/// </summary>
	protected static GameObject Find(string path)
	{
		string[] names = path.Split('/');
		foreach (GameObject root in Engine.sceneRoots)
		{
			if (root.name != names[0])
				continue;
			Transform found = root.transform;
			for (int i = 1; found != null && i < names.Length; i++)
				found = found.FindChild(names[i]);
			if (found != null)
				return found.gameObject;
		}
		return null;
	}

	protected static string Text(string path)
	{
		GameObject found = Find(path);
		UILabel label = found.GetComponent<UILabel>();
		// A UILabel is checked first, with TextMesh as the fallback.
		return label != null ? label.text : found.GetComponent<TextMesh>().text;
	}

	protected static string SpriteOf(string path)
	{
		GameObject found = Find(path);
		// Checked in order: SpriteRenderer, then UI Image, then UI2DSprite.
		Sprite sprite = found.GetComponent<SpriteRenderer>() != null ? found.GetComponent<SpriteRenderer>().sprite
			: found.GetComponent<Image>() != null ? found.GetComponent<Image>().sprite : found.GetComponent<UI2DSprite>().sprite2D;
		return sprite.name;
	}

	protected static string[] ChildrenOf(string path)
	{
		Transform found = Find(path).transform;
		return Enumerable.Range(0, found.childCount).Select(i => found.GetChild(i).name).ToArray();
	}

	/// <summary>The text of the newest "+Nk"/"-Nk" popup.</summary>
	protected static string LastPopup()
	{
		// Last throws when no popup root exists.
		return Engine.sceneRoots.Last(r => r.name == "diem(Clone)").GetComponent<TextMesh>().text;
	}

	protected static bool Playing(string path)
	{
		return Find(path).GetComponent<AudioSource>().isPlaying;
	}

	protected static bool Shows(string path)
	{
		GameObject found = Find(path);
		// Unlike the other helpers, this one does not fail on a missing object; it reports it as
		// hidden.
		return found != null && found.activeInHierarchy;
	}
}
