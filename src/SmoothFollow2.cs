using UnityEngine;

/// <summary>
/// Eases the camera toward a point above and behind or in front of target, in the target's local
/// space.
/// </summary>
public class SmoothFollow2 : MonoBehaviour {
	
	// The target we are following
	public Transform target;
	// The distance in the x-z plane to the target
	public float distance = 3.0f;
	// the height we want the camera to be above the target
	public float height = 3.0f;
	public float damping = 5.0f;
	public bool smoothRotation = true;
	public bool followBehind = true;
	public float rotationDamping = 10.0f;
	
	// Update is called once per frame
	void Update () {
		// target must be set, otherwise every Update throws.
		Vector3 wantedPosition;
		if(followBehind)
			wantedPosition = target.TransformPoint(0, height, -distance);
		else
			wantedPosition = target.TransformPoint(0, height, distance);
		
		// Closes deltaTime*damping of the remaining gap each frame. At 60 fps with damping 5, that
		// is about 8%. Above 1, Lerp clamps and the camera snaps into place.
		transform.position = Vector3.Lerp (transform.position, wantedPosition, Time.deltaTime * damping);
		
		if (smoothRotation) {
			Quaternion wantedRotation = Quaternion.LookRotation (target.position - transform.position, target.up);
			// At 60 fps with rotationDamping 10, it turns about 17% of the remaining angle each
			// frame.
			transform.rotation = Quaternion.Slerp (transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
		}
		else 
			transform.LookAt (target, target.up);
	
	}
}
