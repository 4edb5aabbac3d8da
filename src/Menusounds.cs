/*
 * Holds the game's sound clips and plays them through the single AudioSource on this object. Each
 * play method swaps in its clip only if one is assigned, so any call cuts off whatever was
 * playing. Only the in-game background loops. Other scripts reach it through the static obj, which
 * is set in Start.
 */
using UnityEngine;

public class Menusounds : MonoBehaviour {
public AudioClip blastsnd;
public AudioClip bloodsnd;
public AudioClip die1;
public AudioClip die2;
public AudioClip die3;
public AudioClip eject;
public AudioClip electric;
public AudioClip hanging;
public AudioClip hitsnd;
public AudioClip introsnd;
public AudioClip lcsnd;
public AudioClip menubgsnd;
public AudioClip opensnd;
public AudioClip playbg;
public AudioClip waterdive;

/// <summary>
/// Stays null until this object's Start runs.
/// </summary>
public static Menusounds obj;
	// Use this for initialization
	void Start () {
		obj=this;
	}
	
	public void lvlcomplete_Play(){
				if(lcsnd){
				// loop is cleared after Play starts. The source is shared, so this undoes the
				// looping left on by playbg_Play.
				audio.clip=lcsnd;
				audio.Play();
				audio.loop=false;
				}
		}

	public void waterdive_Play(){
				if(waterdive){
				audio.clip=waterdive;
				audio.Play();
				audio.loop=false;
				}
		}

	public void opensnd_Play(){
				if(opensnd){
				audio.clip=opensnd;
				audio.Play();
				audio.loop=false;
				}
		}
public void introsnd_Play(){
				if(introsnd){
				audio.clip=introsnd;
				audio.Play();
				audio.loop=false;
				}
		}
public void hanging_Play(){
				if(hanging){
				audio.clip=hanging;
				audio.Play();
				audio.loop=false;
				}
		}
			
	 public  void hitsnd_Play(){
		if(hitsnd){
				audio.clip=hitsnd;
				audio.Play();
				audio.loop=false;
				}
		}
	public  void electric_Play(){
		if(electric){
				audio.clip=electric;
				audio.Play();
				audio.loop=false;
				}
		}
		public  void eject_Play(){
		if(eject){
				audio.clip=eject;
				audio.Play();
				audio.loop=false;
				}
		}
		public  void die3_Play(){
		if(die3){
				audio.clip=die3;
				audio.Play();
				audio.loop=false;
				}
		}
	public  void die2_Play(){
		if(die2){
				audio.clip=die2;
				audio.Play();
				audio.loop=false;
				}
		}
		public  void die1_Play(){
		if(die1){
				audio.clip=die1;
				audio.Play();
				audio.loop=false;
				}
		}
	 public  void bloodsnd_Play(){
		if(bloodsnd){
				audio.clip=bloodsnd;
				audio.Play();
				audio.loop=false;
				}
		}
		 public  void blastsnd_Play(){
		if(blastsnd){
				audio.clip=blastsnd;
				audio.Play();
				audio.loop=false;
				}
				}
				
	public  void menubgsnd_Play(){
		if(menubgsnd){
				// The menu background clip plays once, unlike playbg.
				audio.clip=menubgsnd;
				audio.Play();
				audio.loop=false;
				}
		}
			

		
		public  void playbg_Play(){
		if(playbg){
				audio.clip=playbg;
				audio.Play();
				audio.loop=true;
				}
				}

		/// <summary>
		/// Stops the source whatever it was playing, but only when playbg is assigned; otherwise
		/// nothing happens.
		/// </summary>
		public  void playbg_Stop(){
		if(playbg){
				audio.clip=playbg;
				audio.Stop();
				}
				}
				
	
}
