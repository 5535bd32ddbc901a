using UnityEngine; 
 
public class GetParentPosition : MonoBehaviour { 
 
    /// <summary>
    /// Copies LocalPlayer's position and rotation once at start; a missing LocalPlayer throws.
    /// </summary>
    void Start () {
 
        // Find script parent
        GameObject obj = GameObject.Find("LocalPlayer");
        
        // Get current position
        Vector3 poscurr = obj.transform.position;
 
        // Set parent position
        transform.position = poscurr;

        // Get current Quaternion
        Quaternion rotcurr = obj.transform.rotation;

        // Set rotation
        transform.rotation = rotcurr;
    }
}
