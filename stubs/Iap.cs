// Stand-in for the store's billing: it answers unpaid. Launch prints the request and never confirms it.
using UnityEngine;

public class Iap : MonoBehaviour
{
	public void Launch(string sku)
	{
		Debug.Log("Iap.Launch " + sku + ": no store here, the purchase stays unpaid");
	}
}
