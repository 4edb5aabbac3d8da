/*
 * Drives the player from touch input. A touch held still on an arrow object walks left or right, a
 * new touch on arrowup jumps by rigidbody force, and any lifted touch returns to idle. Static
 * fields share pause, death and spring state with other scripts, and Awake resets several of them
 * when the scene starts. On death it plays an effect and, after a delay set per level, loads the
 * level-complete or win scene.
 */
using UnityEngine;

public class Game : MonoBehaviour {
public GameObject Char;
public GameObject manchar;

    public Animator Charactor;
    public static bool isinAir;
    private float charwalkspeed = 2f;
    private float charjumpspeed = 4f;
	public static bool isJumping=true;
	public static int forceval=220;
	public static bool charDead=false;
	
	
	
	/// <summary>
	/// The delay in seconds before leaving a level after death, read at index CURRENT_LEVEL-1;
	/// level 4 waits 3.5 s.
	/// </summary>
	private float[] dietimar=new float[]{2,2,2,3.5f,2.3f ,3,2.8f,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2};
	
	private RaycastHit hit;
	private Ray ray;
	
	public static bool Hit_Spring;
	
	public static bool SPRING_JUMP=true; 
	
	public static Game obj;
	public static float START_TIM;
	
    void Awake() {
		GAME_PAUSED=false;
        charDead = false;
        obj = this;
        isJumping = true;
		Input.multiTouchEnabled=true;
		START_TIM=Time.time;
	}
	

	public void moveLeft() {
		if(!isinAir){
            CharAnimController.obj.walkAnim();
		}
		Char.transform.Translate(-Vector3.right*Time.deltaTime*charwalkspeed);	
		manchar.transform.rotation=Quaternion.Euler(0, 180, 0);
	}
	public void moveRight() {
		if(!isinAir){
            CharAnimController.obj.walkAnim();
		}
		manchar.transform.rotation=Quaternion.Euler(0, 0, 0);
		Char.transform.Translate(Vector3.right*Time.deltaTime*charwalkspeed);	
	}
	public void showPause(){
		if(!charDead){
		GAME_PAUSED=true;
		// Without Pause_mc the flag still stops touch handling in Update, but time keeps running.
		if(Pause_mc){
			Pause_mc.SetActive(true);
			Time.timeScale=0;
		}
		}
	}
	public void hidePause(){
		GAME_PAUSED=false;
		Time.timeScale=1;
		if(Pause_mc)
		Pause_mc.SetActive(false);
		
	}
	public void resetGame(){
		obj.hidePause();
		// With SEL_WORLD 2 and LVL_inum 5 this loads level15_u.
		Application.LoadLevel("level"+(SelectWorld.SEL_WORLD-1)+SelectWorld.LVL_inum+"_u");
	}
	
	public void deadAnim(){
        charDead = true;
		Debug.Log("kkk....cURRENT_LEVEL ::"+ SelectWorld.CURRENT_LEVEL);
		PlayEffect.obj.dieEff(SelectWorld.CURRENT_LEVEL);
		Invoke("levelcompletefun",dietimar[SelectWorld.CURRENT_LEVEL-1]);	
	}
	
	void levelcompletefun(){
		if(SelectWorld.CURRENT_LEVEL>=30)
		{
		Application.LoadLevel("gamewin");
		}else{
		Application.LoadLevel("levelcomplete");
		}
	}
	
	 public void goIdle(){
        Hit_Spring = false;
        SPRING_JUMP = true;
        CharAnimController.obj.idleAnim();
    }
public void moveUp() {
        // Hit_Spring blocks the normal jump until goIdle clears it. Setting isinAir stops moveLeft
        // and moveRight from playing the walk animation.
        if (isJumping && !Hit_Spring) {
            isinAir = true;
			
            CharAnimController.obj.jumpAnim();
            Char.rigidbody.AddForce(Vector3.up*forceval);
        }
	}
	
	public void springJump(){
		// SPRING_JUMP allows one spring boost, and goIdle allows the next.
		if(SPRING_JUMP){
			SPRING_JUMP=false;
			print(intt++);
			CharAnimController.obj.jumpAnim();
			Char.rigidbody.AddForce(0,0,0);
            Char.rigidbody.AddForce(Vector3.up * 400);
		}
	}
    public static bool GAME_PAUSED;
    public GameObject Pause_mc;
	public int intt;
	
    void Update() {
 if (!charDead&&!GAME_PAUSED) {
            // Only touches held still make the player walk, so a finger sliding on an arrow does
            // nothing. A Began touch fires the jump once per touch.
            for(int a = 0; a < Input.touchCount; a++) {
            if (Input.GetTouch(a).phase == TouchPhase.Stationary) {
                ray = Camera.main.ScreenPointToRay(Input.GetTouch(a).position);
                if(Physics.Raycast(ray, out hit)) {
                    if(hit.transform.name == "arrowright") {
						moveRight();
                    }
                    if(hit.transform.name == "arrowleft") {
						moveLeft();
                    }
                }
            }
            if(Input.GetTouch(a).phase == TouchPhase.Ended) {
				 goIdle();
            }
            if(Input.GetTouch(a).phase == TouchPhase.Began) {
                ray = Camera.main.ScreenPointToRay(Input.GetTouch(a).position);
                if(Physics.Raycast(ray, out hit)) {
                    if(hit.transform.name == "arrowup") {
						moveUp();
                    }
                }
            }
            }
        } 
    }
}
