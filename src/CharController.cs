/*
 * Turns the character's collisions into flags and calls on the static Game class, chosen by the
 * other object's tag. Side walls and bases toggle isJumping and isinAir. Springs set both spring
 * flags and call springJump, and clear the flags on exit. A base contact calls goIdle, and a
 * deadpoint calls deadAnim.
 */
using UnityEngine;

public class CharController : MonoBehaviour {
	

	void Start () {
	}
		
	void Update () {
	}
	void OnCollisionEnter(Collision col){
		if(col.gameObject.tag == "SideWalls"){
			Game.isJumping = false;

		}
		if(col.gameObject.tag == "Spring"){
			Game.Hit_Spring  = true ;
			Game.SPRING_JUMP = true ;
			Game.obj.springJump ();
		}
		if(col.gameObject.tag == "Base"){
			Game.obj.goIdle();

		}
		if (col.gameObject.tag == "deadpoint") {
			print("deadd");
			Game.obj.deadAnim();
		}
	}

	/// <summary>
	/// Runs on every physics step during contact, so standing on a base or a holderbtn keeps
	/// isJumping true and isinAir false.
	/// </summary>
	void OnCollisionStay(Collision col){
		if(col.gameObject.tag == "Base" ||col.gameObject.tag == "holderbtn"){

			Game.isJumping = true;
			Game.isinAir   = false;

		}
	
	}

	void OnCollisionExit(Collision col){
		if(col.gameObject.tag == "SideWalls"){
			Game.isJumping = true;	
}
		if(col.gameObject.tag == "Base"){
			Game.isJumping = false;
			Game.isinAir   = true;
		}	

	if(col.gameObject.tag == "Spring"){
		Game.Hit_Spring  = false ;
		Game.SPRING_JUMP = false ;
	}
}

}
