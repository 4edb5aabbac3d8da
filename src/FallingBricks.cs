/*
 * When Char touches the brick, it fades out over two seconds and is then deactivated; at 0.9
 * seconds physics takes over so it falls.
 */
using UnityEngine;

public class FallingBricks : MonoBehaviour 
{

	// Use this for initialization
	void Start () {
	
	}
	void fallobj() {
		gameObject.rigidbody.isKinematic=false;
		gameObject.rigidbody.WakeUp();
	}
	
	void DestroyBrick () {
		gameObject.SetActive(false);		
	}
	
	void OnCollisionEnter(Collision col){
		if(col.gameObject.name=="Char"){
			
			iTween.FadeTo(gameObject,iTween.Hash("alpha",0,"time",2,
																				 "OnComplete","DestroyBrick","OnCompleteTarget",gameObject));
				Invoke("fallobj",0.9f);
		}
	}
}
