using UnityEngine;

// The water bomber's mission object: its AudioSource is the extinguish sound.
public class CanadairMain : MonoBehaviour
{
	// True while the Canadair dumps water.
	public bool isVidange;
}
