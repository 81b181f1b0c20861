using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the player on fresh saved settings, and finds what its scenes show.</summary>
public abstract class Game
{
	protected Player player;

	protected Game()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "player-tests", "PlayerPrefs.txt");
		PlayerPrefs.DeleteAll();
		Handheld.vibrations = 0;
		AdMobPlugin.calls.Clear();
		player = new Player();
	}

	protected void Run(params string[] commands)
	{
		foreach (string command in commands)
			Assert.True(player.Run(command), command);
	}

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

	protected static bool Shows(string path)
	{
		GameObject found = Find(path);
		return found != null && found.activeInHierarchy;
	}
}
