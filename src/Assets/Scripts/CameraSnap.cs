using UnityEngine;

// Pixel perfect camera.

public class CameraSnap : MonoBehaviour {
	
	// Pixels per Unit
	public float pixPerUnit = 16.0f;
	
	/// <summary>
	/// Needs a parent transform. At 16 pixels per unit, a parent x of 1.03 becomes round(16.48)/16
	/// = 1.0.
	/// </summary>
	void LateUpdate () {
		// Set the camera's position to be snapped to nearest pixels.
		transform.position = new Vector3(Mathf.Round(transform.parent.position.x*pixPerUnit)/pixPerUnit, Mathf.Round(transform.parent.position.y*pixPerUnit)/pixPerUnit, transform.parent.position.z);
	}
}
