/*
 * When hit faster than impactFactor, the object lifts by yOffset, becomes non-kinematic, is pushed
 * along the impact and upward, then removes this script so it reacts only once.
 */
using UnityEngine;

public class JCollateralDamage : MonoBehaviour {
	public float forceFactor = 20.0f;
	public float yOffset = 0.5f;
	public float impactFactor = 5.0f;

	void OnCollisionEnter (Collision col) {
		if (col.relativeVelocity.magnitude > impactFactor) {
			Vector3 position = transform.position;
			position.y += yOffset;
			Vector3 point = col.contacts[0].point;
			point.y += yOffset;
			transform.position = position;
			rigidbody.isKinematic = false;
			rigidbody.AddForceAtPosition (col.relativeVelocity * forceFactor, point);
			rigidbody.AddForce(Vector3.up * col.relativeVelocity.magnitude);
			Destroy(this);
		}
	}
}
