using UnityEngine;

// allows you to canvas to face the player all the time
// you won't make a most out of this
public class KeepCanvasFacingCamera : MonoBehaviour 
{
    public Transform cameraToLookAt;

	// Use this for initialization
	void Start () 
	{
	    // Uses the main camera when none is assigned.
	    if(cameraToLookAt == null)
        {
            cameraToLookAt = Camera.main.transform;
        }
	}

    /// <summary>
    /// Looks at the point mirrored away from the camera, so the canvas faces the camera and its
    /// text does not read backwards.
    /// </summary>
    void Update()
    {
        // http://answers.unity3d.com/questions/270900/how-to-help-a-ui-object-face-the-camera.html
        transform.LookAt(2 * transform.position - cameraToLookAt.transform.position);
    }
}
