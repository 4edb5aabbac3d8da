/*
 * Moves this object sideways with the arrow keys, turns the separate manchar model to face the way
 * it walks, and moves it up while Up is held. Collisions with objects found by name switch the Up
 * key on or off.
 */
using UnityEngine;

public class CharMove : MonoBehaviour {
public GameObject manchar;
public Animator Charactor;
 private float charwalkspeed=2;
 private float charjumpspeed=4;
	// Use this for initialization
	void Start () {
	
	}
	
	void moveLeft() {
		transform.Translate(-Vector3.right*Time.deltaTime*charwalkspeed);	
	}
	void moveRight() {
		transform.Translate(Vector3.right*Time.deltaTime*charwalkspeed);	
	}
	void moveUp() {
		transform.Translate(Vector3.up*Time.deltaTime*charjumpspeed);	
	}
	
 /// <summary>
 /// Starts true, so Up works before any collision. Touching SideHitR or SideHitL clears it;
 /// touching GroundBase or leaving a side object sets it again.
 /// </summary>
 private bool charjump=true;
	void OnCollisionExit(Collision col){
		
		if(col.gameObject.name=="SideHitR"){
			charjump=true;
			transform.Translate(-Vector3.right*Time.deltaTime*charwalkspeed);	
		}
		if(col.gameObject.name=="SideHitL"){
			charjump=true;
			transform.Translate(Vector3.right*Time.deltaTime*charwalkspeed);	
		}
		if(col.gameObject.name=="GroundBase"){

		}
		
	}
	void OnCollisionEnter(Collision col){
		
		if(col.gameObject.name=="SideHitR"){
			charjump=false;
		}
		if(col.gameObject.name=="SideHitL"){
			charjump=false;
		}
		if(col.gameObject.name=="GroundBase"){
			charjump=true;
		}
		
		if(col.gameObject.name=="DeadPoint"){
			print("deadd");
		}
	}
	void Update () {
		// The else-if gives Left priority, so holding both keys moves left only.
		if(Input.GetKey(KeyCode.LeftArrow))
        {
		manchar.transform.rotation=Quaternion.Euler(0, 270, 0);
		moveLeft();
        }else if(Input.GetKey(KeyCode.RightArrow))
        {
		manchar.transform.rotation=Quaternion.Euler(0, 90, 0);	
		moveRight();
        }
		if(Input.GetKey(KeyCode.UpArrow))
		{
			
		if(charjump==true)
		{
		// Up moves the object at a steady 4 units per second with no physics force.
		moveUp();
		Charactor.SetInteger("charCount",0);
        }
		}
		
	}
		
	
}
