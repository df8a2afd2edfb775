using System;
using System.Collections.Generic;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Starts the game at its menu scene and reads taps from standard input: a line names a message
	/// for the scene's receiver; "stick H V" sets the joystick; "enter NAME" / "exit NAME" send the
	/// player's trigger messages for a collider of that name; "wait S" runs S seconds of frames.
	/// </summary>
	public static class Program
	{
		const float Frame = 1f / 30f;
		static GameObject receiver;
		static CNJoystick joystick;
		static string pendingLevel;
		static readonly Dictionary<TextMesh, string> shown = new Dictionary<TextMesh, string>();

		public static int Main()
		{
			Host.LevelLoading += name => pendingLevel = name;
			Load("Menu");
			Run(0.5f);
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				Console.WriteLine("> " + line);
				string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				if (words[0] == "wait" && words.Length > 1)
				{
					Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
					continue;
				}
				if (words[0] == "stick" && words.Length > 2 && joystick != null)
					joystick.SetAxes(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(words[2], System.Globalization.CultureInfo.InvariantCulture));
				else if ((words[0] == "enter" || words[0] == "exit") && words.Length > 1)
					Trigger(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", words[1]);
				else if (receiver != null)
					receiver.SendMessage(words[0]);
				Run(0.2f);
			}
			return 0;
		}

		/// <summary>Sends the player's trigger message for a collider of that name, and the collider's own message.</summary>
		static void Trigger(string message, string name)
		{
			GameObject other = GameObject.Find(name);
			if (other == null)
			{
				other = Scenes.Obj(name);
				other.AddComponent<BoxCollider>().isTrigger = true;
			}
			Collider collider = other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>();
			receiver.SendMessage(message, collider, SendMessageOptions.DontRequireReceiver);
			other.SendMessage(message, receiver.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
		}

		static void Run(float seconds)
		{
			for (float t = 0; t < seconds - 1e-4f; t += Frame)
			{
				Host.Step(Frame);
				if (pendingLevel != null)
				{
					ShowTexts();
					string name = pendingLevel;
					pendingLevel = null;
					Load(name);
				}
			}
			ShowTexts();
		}

		static void Load(string name)
		{
			Console.WriteLine("== scene: " + name + " ==");
			Host.ClearScene();
			shown.Clear();
			if (name == "LoadingScene" || name == "hintMode")
			{
				Scenes.Gameplay g = Scenes.Level();
				receiver = g.player;
				joystick = g.joystick;
			}
			else
			{
				receiver = Scenes.Menu().gameObject;
				joystick = null;
			}
		}

		/// <summary>Prints what the screen would show: each active text that changed.</summary>
		static void ShowTexts()
		{
			foreach (TextMesh text in UnityEngine.Object.FindObjectsOfType<TextMesh>())
			{
				string before;
				if (shown.TryGetValue(text, out before) && before == text.text) continue;
				shown[text] = text.text;
				if (text.text.Length > 0) Console.WriteLine("[" + text.name + "] " + text.text.Replace("\n", " / "));
			}
		}
	}
}
