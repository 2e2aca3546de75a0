using UnityEngine;
using UnityEngine.UI;

// A short message on screen, on a UI Text.
public class Toast : MonoBehaviour
{
	private void Awake()
	{
		Config.myToast = this;
	}

	public void showToast(string message)
	{
		base.GetComponent<Text>().text = message;
		base.CancelInvoke();
		base.Invoke("hideToast", 2f);
	}

	private void hideToast()
	{
		base.GetComponent<Text>().text = "";
	}
}
