/*
 * Keeps the placement preview under the mouse, 10 units in front of the camera.
 */
using UnityEngine;


public class PlatformFeedback : MonoBehaviour
{
   
    private void LateUpdate()
    {
        transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition + (Vector3.forward * 10));
    }

    
}
