using UnityEngine;

[System.Serializable]
public class FirstPersonControl : MonoBehaviour {

	// The tank starts with a full tank of fuel; the OilDrum pickup refills it to 100.
	[System.NonSerialized] public static float maxFuel = 100;
}
