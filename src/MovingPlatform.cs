using UnityEngine;

//*********MOVING PLATFORM CODE*************
public class MovingPlatform : MonoBehaviour {
	void Awake () {
	}
	/// <summary>
	/// Parenting "Char" to the platform carries it along with the platform's movement.
	/// </summary>
	void OnCollisionStay(Collision col) {
		print(col.gameObject.transform.parent);
		if (col.gameObject.name == "Char") {
			col.gameObject.transform.parent = transform;
		}
	}
	void OnCollisionExit(Collision col) {
		// Only an object that the platform carries is unparented.
		if (col.gameObject.transform.parent == transform) {
			col.gameObject.transform.parent = null;
		}
	}
	
}
