using UnityEngine;

/// <summary>
/// On the object tagged GlobalInterfaceController; both controllers are wired in the scene.
/// </summary>
public class GlobalInterfaceController : MonoBehaviour {

	public InterfaceMenuController_PC contr_PC;
	public InterfaceMenuController current_interface_controller;
}
