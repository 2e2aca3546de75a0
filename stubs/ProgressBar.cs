// Stand-in for the ProgressBar UI asset: the bar only holds its fill, 0 to 100.
using UnityEngine;

namespace ProgressBar
{
	public class ProgressBarBehaviour : MonoBehaviour
	{
		public float Value;
	}
}
