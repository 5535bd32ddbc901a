/*
 * While the pointer is over this UI element, sets StaticSwitches.HitWebScreen and turns on
 * webScreenMode of the WowCamera_003 found under the MainCamera object. On exit only HitWebScreen
 * is cleared.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class LockIfHovering : EventTrigger, IPointerEnterHandler, IPointerExitHandler {
    
	private GameObject mainCam;
	private WowCamera_003 camScript;
    
	// Use this for initialization
	void Start () {
		mainCam = GameObject.FindGameObjectWithTag("MainCamera");
	}
	// Update is called once per frame
	void Update () {
	}
    
	public override void OnPointerEnter(PointerEventData eventData)
	{
		Debug.Log("The cursor entered the selectable UI element.");
        
		// Looked up again on each enter; when it is not found, only a message is printed and
		// HitWebScreen stays unchanged.
		camScript = (WowCamera_003)mainCam.GetComponentInChildren(typeof(WowCamera_003));
        
		if ( camScript ) {
            
			camScript.webScreenMode = true;
			StaticSwitches.HitWebScreen = true;
            
		}  else {
            
			print("scamScript is null!");
            
		}
        
	}
    
	public void OnPointerExit(PointerEventData eventData)
	{
		Debug.Log("The cursor exit the selectable UI element.");
		StaticSwitches.HitWebScreen = false;
	}
    
}
