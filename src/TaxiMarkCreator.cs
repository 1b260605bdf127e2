using UnityEngine;

[System.Serializable]
public class TaxiMarkCreator : MonoBehaviour
{
	// Set while a passenger is seated.
	public static bool onDuty;
}
