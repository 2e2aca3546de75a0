// Plays Unity's part: sends the scripts their messages and runs the frames, 60 a second.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
	// Sends the message to every object that is active in the scene.
	public static void Send(string message, object value = null)
	{
		foreach (GameObject gameObject in GameObject.All.ToArray())
		{
			if (gameObject.activeInHierarchy)
			{
				gameObject.SendMessage(message, value);
			}
		}
	}

	// The first frame: Awake to all, then OnEnable, then Start, then the frame itself.
	public static void Open()
	{
		Host.Send("Awake");
		Host.Send("OnEnable");
		Host.Send("Start");
		Host.Frame();
	}

	// One frame, with the finger and keys that the caller set in Input for it.
	public static void Frame()
	{
		Time.deltaTime = 1f / 60f;
		Time.time += Time.deltaTime;
		Host.Send("Update");
		foreach (MonoBehaviour behaviour in GameObject.All.ToArray().SelectMany(g => g.GetComponents<MonoBehaviour>()))
		{
			behaviour.RunDueInvokes();
		}
		Host.Send("LateUpdate");
		Input.mouseButtonDown = false;
		Input.mouseButtonUp = false;
		Input.keyDown = KeyCode.None;
	}

	// Runs frames for that many seconds, or until a script loads another scene.
	public static void Wait(float seconds)
	{
		for (int i = 0; i < Mathf.RoundToInt(seconds * 60f) && SceneManager.loadedScene == null; i++)
		{
			Host.Frame();
		}
	}

	// A finger on the screen for one frame: down, moving or up.
	public static void Finger(float x, float y, bool down, bool up)
	{
		Input.mousePosition = new Vector3(x, y, 0f);
		Input.mouseButtonDown = down;
		Input.mouseButtonUp = up;
		Host.Frame();
	}
}
