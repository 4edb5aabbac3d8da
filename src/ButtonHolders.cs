/*
 * Works as a pressure trigger: when the player or a box tagged holderbtn enters, it swaps the
 * green and red lights and moves or fades ChangingObj. When both have left, it reverses the
 * effect. Two private flags track the player and the box separately, so the reset waits until
 * neither remains. Moves are linear iTween tweens along local x or y, and a fade ends by
 * deactivating ChangingObj.
 */
using UnityEngine;

public class ButtonHolders : MonoBehaviour {
	

	public GameObject ChangingObj; 
	public ObjMode1 selectMode;
	public Directions selectDir;
	/// <summary>
	/// moveoldpos is the local coordinate returned to on exit and movepos the one moved to on
	/// entry, both on the axis that selectDir picks.
	/// </summary>
	public float moveoldpos;
	public float movepos;
	public float movetime =1;
	public float delaytime=1;
	public float alphaval =1;
	public bool isloop;
	private bool isboxcoliding;
	private bool ismancoliding;
	public GameObject greenlight;
	public GameObject redlight;

	// Use this for initialization
	void Start () {
		if (greenlight) {
			greenlight.gameObject.SetActive(false);		
		}
	}
	void OnTriggerEnter(Collider col){

		if (col.gameObject.tag == "holderbtn" || col.gameObject.name == "Char") {
						if(col.gameObject.tag == "Char")
						{	
					ismancoliding = true;
				}
			if(col.gameObject.tag == "holderbtn")
				{
					isboxcoliding  = true;
			}	

			if(greenlight)
			{
						greenlight.gameObject.SetActive (true);
			}			
			if(redlight)
			{
					redlight.gameObject.SetActive (false);		
				}

			if(selectMode  == ObjMode1.DirectionMoveing)
			{
				if(selectDir == Directions.horiz){
					if(isloop){
						// With isloop, the tween ping-pongs between ChangingObj's start and
						// movepos instead of stopping there.
						iTween.MoveTo(ChangingObj,iTween.Hash("x",movepos,"time",movetime,"delay",delaytime,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
						}
						else{
							iTween.MoveTo(ChangingObj,iTween.Hash("x",movepos,"time",movetime,"delay",delaytime,"easetype",iTween.EaseType.linear,"islocal",true));
						}
					}
						else if(selectDir == Directions.verti){
							if(isloop){
									iTween.MoveTo(ChangingObj,iTween.Hash("y",movepos,"time",movetime,"delay",delaytime,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
								}
							else{
									iTween.MoveTo(ChangingObj,iTween.Hash("y",movepos,"time",movetime,"delay",delaytime,"easetype",iTween.EaseType.linear,"islocal",true));
								}
							}
			}

			else if(selectMode == ObjMode1.Fadeing)
			{				
				// The fade lasts delaytime, not movetime, and its OnComplete calls setfalsefun on
				// this object, so the target ends inactive.
				iTween.FadeTo(ChangingObj,iTween.Hash("alpha",alphaval,"time",delaytime,"islocal",true,"OnComplete","setfalsefun","OnCompleteTarget",this.gameObject));

			}
				}

	}
	void settruefun()
		{
				ChangingObj.gameObject.SetActive (true);
		}
	void setfalsefun()
		{
			ChangingObj.gameObject.SetActive (false);
		}
	void OnTriggerExit(Collider col){
		if (col.gameObject.tag == "holderbtn"|| col.gameObject.name == "Char") {						
			if(col.gameObject.tag == "Char")
			{	
				ismancoliding = false;
			}
			if(col.gameObject.tag == "holderbtn")
			{
				isboxcoliding  = false;
			}			

			print (isboxcoliding + "::::" + ismancoliding);
			// Resets only when neither the player nor a box is still inside.
			if(!ismancoliding && !isboxcoliding)
			{
			if(greenlight)
				greenlight.gameObject.SetActive (false);
			if(redlight)
				redlight.gameObject.SetActive (true);		
			if(selectMode  == ObjMode1.DirectionMoveing)
			{
				if(selectDir == Directions.horiz){
					{
						iTween.MoveTo(ChangingObj,iTween.Hash("x",moveoldpos,"time",movetime,"delay",delaytime,"easetype",iTween.EaseType.linear,"islocal",true));
					}
				}
				else if(selectDir == Directions.verti){
					{
						iTween.MoveTo(ChangingObj,iTween.Hash("y",moveoldpos,"time",movetime,"delay",delaytime,"easetype",iTween.EaseType.linear,"islocal",true));
					}
				}
			}
			else if(selectMode == ObjMode1.Fadeing)
			{
				// Reactivates the object that setfalsefun turned off, then fades it back to full
				// alpha in 0.1 seconds.
				ChangingObj.gameObject.SetActive (true);
				iTween.FadeTo(ChangingObj,iTween.Hash("alpha",1,"time",0.1,"islocal",true));			
			}
		
			}
		}
		
	}
}
