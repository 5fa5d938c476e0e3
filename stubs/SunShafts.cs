// Stand-in for the Standard Assets SunShafts image effect: it keeps its intensity; nothing is drawn.
using UnityEngine;

public class SunShafts : MonoBehaviour {
	public float sunShaftIntensity = 1.15f;
}
