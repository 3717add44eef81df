using UnityEngine;

public class JPort : MonoBehaviour {

	public JFinish finish;
	public int nr;
	public bool passed;

	void OnTriggerEnter (Collider colInfo) {
		if (colInfo.attachedRigidbody != finish.who) {
			return;
		}
		// Records whether the finish accepted this gate; only the tracked rigidbody counts.
		passed = finish.PassPort (nr);
	}
}
