// Starts the garage, or with "fire" a fire, and reads commands from standard input, one a line,
// until the input ends or a script loads another scene. After each it prints the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	private static readonly string[] Buttons = { "NextCar", "PreviousCar", "clickStarCar", "clickBuyCar", "Buy", "clickUpdateGame", "clickPlay", "clickBack" };

	public static void Main(string[] args)
	{
		// What the other scenes set: the menu's sound settings and the maps completed.
		Config.muteAll = args.Contains("muteAll");
		Config.muteMusic = args.Contains("muteMusic");
		checkCompleteLevels.map1Complete = args.Contains("map1Complete");
		checkCompleteLevels.map2Complete = args.Contains("map2Complete");
		// Exactly one scene is built, since each Scenes builder clears the previous objects; the
		// branches below test garage or fire for null to accept only that scene's commands.
		bool isFire = args.Contains("fire");
		CanadairFire fire = isFire ? Scenes.Fire() : null;
		CamGarage garage = isFire ? null : Scenes.Garage();
		// Awake, OnEnable and Start reach every object, and one frame runs before the first screen
		// is printed.
		Host.Open();
		Program.Print(garage, fire);
		string line;
		while (SceneManager.loadedScene == null && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Every word after the first must parse as an invariant-culture float; any word that
			// does not becomes NaN.
			float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
			// The key joins the name to the number count, so "press 10 20" gives "press/2"; an
			// empty line or a NaN gives "", which reaches the unknown-command branch.
			string command = words.Length == 0 || numbers.Any(float.IsNaN) ? "" : words[0] + "/" + numbers.Length;
			// Missing numbers read as zero.
			float x = numbers.Length > 0 ? numbers[0] : 0f;
			float y = numbers.Length > 1 ? numbers[1] : 0f;
			if (command == "wait/1")
			{
				// Runs one frame per sixtieth of a second, so "wait 0.5" runs 30 frames, fewer if
				// a scene loads.
				Host.Wait(x);
			}
			else if (garage != null && Buttons.Contains(words[0]) && command == words[0] + "/0")
			{
				// Only the listed names with no numbers get here; the frame lets Update show the
				// result before printing.
				garage.gameObject.SendMessage(words[0]);
				Host.Frame();
			}
			else if (garage != null && (command == "press/2" || command == "drag/2" || command == "release/2"))
			{
				// "press" sets only down and "release" only up, while "drag" moves the finger with
				// neither.
				Host.Finger(x, y, command == "press/2", command == "release/2");
			}
			else if (garage != null && command == "escape/0")
			{
				// Frame clears the key after LateUpdate, so Escape counts for this one frame only.
				Input.keyDown = KeyCode.Escape;
				Host.Frame();
			}
			else if (garage != null && (command == "pause/0" || command == "resume/0"))
			{
				// Sends true for pause and false for resume, without running a frame.
				Host.Send("OnApplicationPause", command == "pause/0");
			}
			else if (fire != null && (command == "enter/1" || command == "exit/1"))
			{
				// The layer is truncated, so "enter 14.7" sends a body on layer 14.
				fire.gameObject.SendMessage(command == "enter/1" ? "OnTriggerEnter" : "OnTriggerExit", Scenes.Body((int)x));
				Host.Frame();
			}
			else if (fire != null && (command == "drop/0" || command == "stop/0"))
			{
				// The fire sits two levels under the Canadair object, which holds the dump flag.
				fire.transform.parent.parent.GetComponent<CanadairMain>().isVidange = command == "drop/0";
				Host.Frame();
			}
			else
			{
				Console.WriteLine("unknown command: " + line);
				// Skips printing the screen.
				continue;
			}
			Program.Print(garage, fire);
		}
	}

	/// <summary>
	/// Hidden panels print nothing, so only visible locks appear in the output.
	/// </summary>
	private static string Shown(GameObject panel, string text)
	{
		return panel.activeInHierarchy ? text : "";
	}

	private static void Print(CamGarage garage, CanadairFire fire)
	{
		if (fire != null)
		{
			// The fire reads as burning while either emitter emits.
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "> fire life {0:F2} | {1} | ColFire {2} | sound {3}", fire.isLife, fire.effect1.emit || fire.effect2.emit ? "burning" : "out", fire.transform.Find("ColFire").gameObject.activeSelf ? "on" : "off", fire.transform.parent.parent.GetComponent<AudioSource>().isPlaying ? "playing" : "silent"));
			return;
		}
		// The helicopter number is one-based, and a dot prints "o" when its sprite is pointOn.
		Console.WriteLine("> stars " + garage.txtStars.text + " | helicopter " + (garage.currentCar + 1) + " " + garage.carName.text + " | dots " + string.Concat(garage.allPoints.Select(p => p.sprite == garage.pointOn ? "o" : ".")));
		Console.WriteLine("> locks:" + Shown(garage.gameobjectLock, " [lock") + Shown(garage.starUnlock, " " + garage.txtStarU.text) + Shown(garage.image, " star") + Shown(garage.gameobjectLock, "]") + Shown(garage.gameobjectLockTime, " [time " + garage.txtTimeUnlock.text + "]") + Shown(garage.gameobjectLockDate, " [date]") + Shown(garage.gameObjectLockMap, " [map " + garage.txtMapUnlock.text + "]") + Shown(garage.gameobjectLockColor, " [colour]"));
		Console.WriteLine("> bars " + garage.progressAcc.Value + " " + garage.progressSpeed.Value + " " + garage.progressHand.Value + " | colour wheel " + Shown(garage.guiColorPick.gameObject, garage.guiColorPick.pixelInset.width > 100f ? "big" : "small") + Shown(garage.guiColorPickLock.gameObject, " locked"));
		Console.WriteLine("> chosen helicopter " + Config.CAR + " " + Config.COLORCAR + " | toast " + Config.myToast.GetComponent<Text>().text);
		Console.WriteLine("> camera " + garage.transform.position + " | music " + (garage.GetComponent<AudioSource>().isPlaying ? "playing" : "stopped") + (AudioListener.pause ? " | sound paused" : ""));
	}
}
