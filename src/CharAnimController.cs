/*
 * Drives the character's Animator through four bool parameters and keeps at most one of them true,
 * because each state method first clears all four with ResetAnim. Start stores the instance in the
 * static obj so other scripts can reach it.
 */
using UnityEngine;

public class CharAnimController : MonoBehaviour {

	private Animator anim;
	public static CharAnimController obj;
	void Start () {

		obj = this;
		anim = gameObject.GetComponent<Animator>();
	}

	public void deadAnim()
	{
		ResetAnim ();
		anim.SetBool ("_dead1" ,true);
	}

	public void idleAnim()
	{
		ResetAnim();
		anim.SetBool ("_idle" ,true);	
	}
	
	public void walkAnim()
	{
		ResetAnim();
		anim.SetBool ("_walk" ,true);
	}
	public void jumpAnim()
	{
		ResetAnim();
		anim.SetBool ("_jump" ,true);
	}
	public bool isInJump()
	{
		return anim.GetBool ("_jump");
	}

	public void die1Anim()
	{
	}

	void ResetAnim()
	{
		anim.SetBool ("_idle", false);
		anim.SetBool ("_walk", false);		
		anim.SetBool ("_jump", false);				
		anim.SetBool ("_dead1", false);				
	}
	void Update () {
	
	}
}
