// The Unity player's part for the game's scripts: it loads the scenes, runs the frames, holds the
// keys and tilts the phone, taps the buttons, and shows what the scene and the device are doing.
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class Player
{
	public const float FrameSeconds = 1 / 30f;
	/// <summary>Length of the bowl's shake clip.</summary>
	public const float ShakeSeconds = 1;

	int vibrationsShown;
	int adCallsShown;

	/// <summary>Starts the game on Android with the Home scene.</summary>
	public Player()
	{
		Application.platform = RuntimePlatform.Android;
		Engine.sceneBuilder = Scenes.Build;
		Engine.LoadLevel("Home");
		Engine.Step(FrameSeconds);
	}

	/// <summary>Runs one command, then one frame; false when the command names nothing to do here.</summary>
	public bool Run(string command)
	{
		string[] words = command.Trim().Split(' ');
		float seconds;
		if (words[0] == "back")
		{
			Input.heldKeys.Add(KeyCode.Escape);
			Engine.Step(FrameSeconds);
			Input.heldKeys.Remove(KeyCode.Escape);
		}
		else if (words[0] == "shake")
		{
			Vector3 rest = Input.acceleration;
			Input.acceleration = new Vector3(1.5f, 0, -1);
			Engine.Step(FrameSeconds);
			Input.acceleration = rest;
		}
		else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
		{
			for (double end = Engine.time + seconds; Engine.time + FrameSeconds / 2 < end;)
				Engine.Step(FrameSeconds);
		}
		else
		{
			Tap tap = FindTap(words[0]);
			if (tap == null)
				return false;
			tap.target.GetType().GetMethod(tap.handler).Invoke(tap.target, null);
		}
		Engine.Step(FrameSeconds);
		return true;
	}

	/// <summary>The active button wired to the handler, if the scene shows one.</summary>
	static Tap FindTap(string handler)
	{
		foreach (GameObject root in Engine.sceneRoots)
		{
			Tap tap = FindTap(root.transform, handler);
			if (tap != null)
				return tap;
		}
		return null;
	}

	static Tap FindTap(Transform obj, string handler)
	{
		if (!obj.gameObject.activeInHierarchy)
			return null;
		Tap tap = obj.GetComponent<Tap>();
		if (tap != null && tap.handler == handler)
			return tap;
		for (int i = 0; i < obj.childCount; i++)
		{
			tap = FindTap(obj.GetChild(i), handler);
			if (tap != null)
				return tap;
		}
		return null;
	}

	/// <summary>The scene's active objects, a line each, then what the device and the ads did.</summary>
	public string Show()
	{
		var text = new StringBuilder();
		text.AppendFormat(CultureInfo.InvariantCulture, "== {0} at {1:0.00} s ==\n", Application.loadedLevelName, Engine.time);
		foreach (GameObject root in Engine.sceneRoots)
			Describe(root.transform, "", text);
		for (; vibrationsShown < Handheld.vibrations; vibrationsShown++)
			text.Append("device: vibrated\n");
		for (; adCallsShown < AdMobPlugin.calls.Count; adCallsShown++)
			text.Append("ad: ").Append(AdMobPlugin.calls[adCallsShown]).Append('\n');
		if (Application.quitRequested)
			text.Append("device: quit\n");
		return text.ToString();
	}

	static void Describe(Transform obj, string indent, StringBuilder text)
	{
		if (!obj.gameObject.activeInHierarchy)
			return;
		text.Append(indent).Append(obj.name);
		Tap tap = obj.GetComponent<Tap>();
		if (tap != null)
			text.Append(" [").Append(tap.handler).Append(']');
		UILabel label = obj.GetComponent<UILabel>();
		TextMesh mesh = obj.GetComponent<TextMesh>();
		if (label != null || mesh != null)
			text.Append(" \"").Append(label != null ? label.text : mesh.text).Append('"');
		SpriteRenderer renderer = obj.GetComponent<SpriteRenderer>();
		Image image = obj.GetComponent<Image>();
		UI2DSprite sprite = obj.GetComponent<UI2DSprite>();
		Sprite shown = renderer != null && renderer.enabled ? renderer.sprite : image != null ? image.sprite : sprite != null ? sprite.sprite2D : null;
		if (shown != null)
			text.Append(" sprite ").Append(shown.name);
		AudioSource audio = obj.GetComponent<AudioSource>();
		if (audio != null && audio.isPlaying)
			text.Append(" playing ").Append(audio.clip != null ? audio.clip.name : "no clip").Append(audio.loop ? " (loop)" : "");
		text.Append('\n');
		for (int i = 0; i < obj.childCount; i++)
			Describe(obj.GetChild(i), indent + "  ", text);
	}
}
