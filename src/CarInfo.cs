using UnityEngine;

// A helicopter's data, on each helicopter of the garage.
public class CarInfo : MonoBehaviour
{
	public string ID;

	public Color defaultColor;

	public Material MainTexture;

	public bool canColor;

	public float Acc100;

	public float Speed100;

	public float Hand100;

	public int StarToUnlock;

	public bool CompleteMapUnlock;

	public int mapNubmerUnlock;

	public bool TimeToUnlock;

	public int TimeToUnlockDay;

	public bool DateToUnlock;
}
