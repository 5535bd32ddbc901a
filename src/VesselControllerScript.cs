using UnityEngine;

/// <summary>
/// Marks a vehicle as a vessel.
/// </summary>
public class VesselControllerScript : MonoBehaviour {
}
