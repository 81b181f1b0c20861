// Stand-in for the Unity engine (not Unity's code): assets and saved settings. Art and sound are
// blank placeholders named by their path; PlayerPrefs are kept in a file outside the checkout.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class AudioClip : Object { }

	public static class Resources
	{
		/// <summary>Loaded assets by path; the host may put prefabs here before they are loaded.</summary>
		public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>A prefab is a plain object named like its file; other assets are named by their path.</summary>
		public static Object Load(string path, Type type)
		{
			Object asset;
			if (!assets.TryGetValue(path, out asset))
			{
				if (type == typeof(GameObject))
					asset = new GameObject(Path.GetFileName(path), true);
				else
					asset = (Object)Activator.CreateInstance(type);
				if (asset.name == null)
					asset.name = path;
				assets[path] = asset;
			}
			return asset;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>The file the settings live in; a host or test may point it elsewhere.</summary>
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "unity-stand-in", "PlayerPrefs.txt");

		public static int GetInt(string key, int defaultValue)
		{
			string value;
			return Read().TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value.ToString();
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll()
		{
			if (File.Exists(path))
				File.Delete(path);
		}

		static Dictionary<string, string> Read()
		{
			if (!File.Exists(path))
				return new Dictionary<string, string>();
			return File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]);
		}
	}
}
