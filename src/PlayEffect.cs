using UnityEngine;

/// <summary>
/// The character's death in a level scene.
/// </summary>
public class PlayEffect : MonoBehaviour {

	public static PlayEffect obj;

	/// <summary>
	/// The scene's death effect for each level, by level number minus one; an unset one is skipped.
	/// </summary>
	public GameObject[] dieeffects = new GameObject[0];

	void Start () {
		obj = this;
	}

	public void dieEff(int level) {
		CharAnimController.obj.deadAnim();
		if(Menusounds.obj){
			Menusounds.obj.die1_Play();
		}
		if(level <= dieeffects.Length && dieeffects[level - 1]){
			dieeffects[level - 1].SetActive(true);
		}
	}
}
