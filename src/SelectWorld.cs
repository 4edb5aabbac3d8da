using UnityEngine;

/// <summary>
/// World selection and level selection. Each world holds ten levels; CURRENT_LEVEL counts 1 to 30
/// across the worlds and LVL_inum 1 to 10 within one.
/// </summary>
public class SelectWorld : MonoBehaviour {

	public static SelectWorld obj;
	public static int SEL_WORLD = 1;
	public static int UNLOCK_LEVELNUM = 1;
	public static int LVL_inum = 1;
	public static int CURRENT_LEVEL = 1;

	/// <summary>
	/// The panel that holds the worlds side by side, worldwidth apart.
	/// </summary>
	public GameObject worldpanel;
	public float worldwidth = 10;
	private int showworld = 1;

	/// <summary>
	/// On level selection, each button "lv1" to "lv10" shows its "lockimg" while its level is locked.
	/// </summary>
	void Start () {
		obj = this;
		UNLOCK_LEVELNUM = System.Math.Max(1, PlayerPrefs.GetInt("UNLOCK_LEVELNUM"));
		for(int i = 1; i <= 10; i++){
			GameObject lvbtn = GameObject.Find("lv" + i);
			if(lvbtn){
				lvbtn.transform.FindChild("lockimg").gameObject.SetActive((SEL_WORLD - 1) * 10 + i > UNLOCK_LEVELNUM);
			}
		}
	}

	public void moveLeft() {
		if(showworld > 1){
			showWorld(showworld - 1);
		}
	}
	public void moveRight() {
		if(showworld < 3){
			showWorld(showworld + 1);
		}
	}
	void showWorld(int world) {
		showworld = world;
		iTween.MoveTo(worldpanel, iTween.Hash("x", -(world - 1) * worldwidth, "time", 0.5, "islocal", true));
	}

	/// <summary>
	/// The number after "lv" is the level within the selected world.
	/// </summary>
	public void goToLevel(string name) {
		LVL_inum = int.Parse(name.Substring(2));
		CURRENT_LEVEL = (SEL_WORLD - 1) * 10 + LVL_inum;
		loadLevel();
	}

	/// <summary>
	/// Level scenes are named as Game.resetGame reloads them: world minus one, then LVL_inum.
	/// </summary>
	public static void loadLevel() {
		Application.LoadLevel("level" + (SEL_WORLD - 1) + LVL_inum + "_u");
	}
}
