using UnityEngine;

/// <summary>
/// The levelcomplete scene, reached when the character dies: it unlocks the next level.
/// </summary>
public class LevelComplete : MonoBehaviour {

	public static LevelComplete obj;

	void Start () {
		obj = this;
		if(SelectWorld.CURRENT_LEVEL >= SelectWorld.UNLOCK_LEVELNUM){
			SelectWorld.UNLOCK_LEVELNUM = SelectWorld.CURRENT_LEVEL + 1;
			PlayerPrefs.SetInt("UNLOCK_LEVELNUM", SelectWorld.UNLOCK_LEVELNUM);
		}
	}

	public void goNextLevel() {
		SelectWorld.CURRENT_LEVEL++;
		SelectWorld.SEL_WORLD = (SelectWorld.CURRENT_LEVEL - 1) / 10 + 1;
		SelectWorld.LVL_inum = (SelectWorld.CURRENT_LEVEL - 1) % 10 + 1;
		SelectWorld.loadLevel();
	}
}
