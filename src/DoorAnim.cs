/*
 * When a matching object enters this trigger, it turns the green light on and the red light off,
 * then tweens ChangingObj. The tween either moves it to a local x or y position, or fades it to an
 * alpha value and then deactivates it. selHit decides whether the object named Char or the one
 * named ball counts; both branches run the same steps.
 */
using UnityEngine;


public class DoorAnim : MonoBehaviour {
	
	public GameObject ChangingObj;
	/// <summary>
	/// A target local coordinate, not an offset: with moveval 3 the object ends at local x (or y) 3
	/// wherever it started.
	/// </summary>
	public float moveval;
	
	public HitMode selHit;
	public ObjMode selectMode;
	public Direction selectDir;
	
	public float alphaval=1;
	/// <summary>
	/// The length of the tween in seconds, not a wait before it; 0.01 makes the change almost
	/// instant.
	/// </summary>
	public float delaytime=0.01f;
	public GameObject greenlight;
	public GameObject redlight;
	
	
	void Start () {  
		if(greenlight)
		{
		greenlight.gameObject.SetActive(false);
		}
	}
 /// <summary>
 /// iTween calls this by name as the fade's OnComplete on this object, so renaming it stops the
 /// deactivation.
 /// </summary>
 void setfalsefun(){
	
	 ChangingObj.gameObject.SetActive(false);
	
 }
	void OnTriggerEnter(Collider col){
		
		// Nothing blocks a repeat, so each new entry restarts the tween.
		if(col.gameObject.name=="Char"&&selHit==HitMode.human){
			if(selectMode==ObjMode.DirectionMove){
				 if(greenlight)
				{
				greenlight.gameObject.SetActive(true);
				}
				
				if(redlight)
				{
				redlight.gameObject.SetActive(false);
				}
				if(selectDir==Direction.horiz){
					if(ChangingObj)
					{
			iTween.MoveTo(ChangingObj,iTween.Hash("x",moveval,"time",delaytime,"islocal",true));
					}
				}else if(selectDir==Direction.verti){
					
					if(ChangingObj)
					{
			iTween.MoveTo(ChangingObj,iTween.Hash("y",moveval,"time",delaytime,"islocal",true));
					}
				}
				
			}else if(selectMode==ObjMode.Fadeit){
				if(greenlight)
				{
				greenlight.gameObject.SetActive(true);
				}
				if(redlight)
				{
				redlight.gameObject.SetActive(false);
				}
				if(ChangingObj)
				{
			iTween.FadeTo(ChangingObj,iTween.Hash("alpha",alphaval,"time",delaytime,"islocal",true,"OnComplete","setfalsefun","OnCompleteTarget",gameObject));
				}
			}
			
		}
		if(col.gameObject.name=="ball"&&selHit==HitMode.ball){
			if(selectMode==ObjMode.DirectionMove){
				
				 if(greenlight)
				{
				greenlight.gameObject.SetActive(true);
				}
				
				if(redlight)
				{
				redlight.gameObject.SetActive(false);
				}
				
				if(selectDir==Direction.horiz){
					if(ChangingObj)
					{
			iTween.MoveTo(ChangingObj,iTween.Hash("x",moveval,"time",delaytime,"islocal",true));
					}
				}else if(selectDir==Direction.verti){
					if(ChangingObj)
					{
			iTween.MoveTo(ChangingObj,iTween.Hash("y",moveval,"time",delaytime,"islocal",true));
					}
				}
				
			}else if(selectMode==ObjMode.Fadeit){
				if(greenlight)
				{
				greenlight.gameObject.SetActive(true);
				}
				if(redlight)
				{
				redlight.gameObject.SetActive(false);
				}
				if(ChangingObj)
				{
			iTween.FadeTo(ChangingObj,iTween.Hash("alpha",alphaval,"time",delaytime,"islocal",true,"OnComplete","setfalsefun","OnCompleteTarget",gameObject));
				}
			
			}
		
		}
	}
}
