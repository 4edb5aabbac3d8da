/*
 * Animates the main menu in and opens or closes its info and settings panels. Start hides the
 * buttons at once with zero-time tweens and fades out a black cover. After 0.3 seconds, btn_anim
 * grows and fades the buttons in with staggered delays while the title slides on. A panel opens by
 * sliding to local y 1 while its background fades to 0.8 alpha, and closes by sliding to y -5.
 * Other scripts reach the panel methods through the static obj.
 */
using UnityEngine;

public class Menu_Script : MonoBehaviour {
		
		public static Menu_Script obj;
		
		public GameObject rwheel;
		public GameObject rwheel2;
		
		public GameObject blackbg;
		public GameObject playbtn;
		
		public GameObject infobtn;
		public GameObject settingsbtn;
		public GameObject moregamesbtn;
		public GameObject manchar;
		public GameObject title;
		public GameObject helpobj;
		public GameObject infobg;
		
		public GameObject settings_page;
		public GameObject settings_bg;
		public GameObject removeads;
		
		// Use this for initialization
		void Start () {
				
				obj=this;
				
				blackbg.SetActive(true);
				// When the 0.2 s fade ends, iTween calls removeblackbg by name on this object,
				// which deactivates the cover.
				iTween.FadeTo(blackbg,iTween.Hash("alpha",0,"time",0.2,"islocal",true,"onComplete","removeblackbg","OnCompleteTarget",gameObject));
				
				// Time 0 applies the hidden state at once: scale 0.1 and alpha 0.
				iTween.ScaleTo(infobtn,iTween.Hash("x",0.1,"y",0.1,"time",0,"islocal",true));
				iTween.FadeTo(infobtn,iTween.Hash("alpha",0,"time",0,"islocal",true));
				
				
				iTween.ScaleTo(settingsbtn,iTween.Hash("x",0.1,"y",0.1,"time",0,"islocal",true));
				iTween.FadeTo(settingsbtn,iTween.Hash("alpha",0,"time",0,"islocal",true));
				
				
				iTween.ScaleTo(moregamesbtn,iTween.Hash("x",0.1,"y",0.1,"time",0,"islocal",true));
				iTween.FadeTo(moregamesbtn,iTween.Hash("alpha",0,"time",0,"islocal",true));	
				
				iTween.ScaleTo(playbtn,iTween.Hash("x",0.1,"y",0.1,"time",0,"islocal",true));
				iTween.FadeTo(playbtn,iTween.Hash("alpha",0,"time",0,"islocal",true));	
				
				
				
				iTween.MoveTo(title,iTween.Hash("x",-5,"time",0,"islocal",true));
				iTween.FadeTo(manchar,iTween.Hash("alpha",0,"time",0,"islocal",true));
				iTween.ScaleTo(removeads,iTween.Hash("x",0.1,"y",0.1,"time",0,"islocal",true));
				iTween.FadeTo(removeads,iTween.Hash("alpha",0,"time",0,"islocal",true));
				
				
				// Starts after 0.3 s, so the 0.2 s cover fade has already finished.
				Invoke("btn_anim",0.3f);

		   BribeviaAdsManager.Instance.ShowAd(GameState.MENU);
		}
		
		
		void removeblackbg(){
				blackbg.SetActive(false);
		}
		/// <summary>
		/// The delays stagger the buttons: info at 0, settings at 0.5 s, then more games, remove
		/// ads and play together at 1 s. Remove ads stops at scale 0.4.
		/// </summary>
		void btn_anim(){
				iTween.ScaleTo(infobtn,iTween.Hash("x",1,"y",1,"time",1,"delay",0,"islocal",true));
				iTween.FadeTo(infobtn,iTween.Hash("alpha",1,"time",0.5,"delay",0,"islocal",true));
				
				
				iTween.ScaleTo(settingsbtn,iTween.Hash("x",1,"y",1,"time",1,"delay",0.5,"islocal",true));
				iTween.FadeTo(settingsbtn,iTween.Hash("alpha",1,"time",0.5,"delay",0.5,"islocal",true));
				
				
				iTween.ScaleTo(moregamesbtn,iTween.Hash("x",1,"y",1,"time",1,"delay",1,"islocal",true));
				iTween.FadeTo(moregamesbtn,iTween.Hash("alpha",1,"time",0.5,"delay",1,"islocal",true));
				
				iTween.ScaleTo(removeads,iTween.Hash("x",0.4,"y",0.4,"time",1,"delay",1,"islocal",true));
				iTween.FadeTo(removeads,iTween.Hash("alpha",1,"time",0.5,"delay",1,"islocal",true));

				
				
				iTween.ScaleTo(playbtn,iTween.Hash("x",1,"y",1,"time",1,"delay",1,"islocal",true));
				iTween.FadeTo(playbtn,iTween.Hash("alpha",1,"time",0.5,"delay",1,"islocal",true));	
				
				
				
				
				iTween.MoveTo(title,iTween.Hash("x",-1.1,"time",0.5,"delay",0,"islocal",true));
				iTween.FadeTo(manchar,iTween.Hash("alpha",1,"time",0.5,"delay",0,"islocal",true));
				
				// Makes both panel backgrounds transparent, so they stay unseen until a panel
				// opens.
				iTween.FadeTo(infobg,iTween.Hash("alpha",0,"time",0));
				iTween.FadeTo(settings_bg,iTween.Hash("alpha",0,"time",0));
		}
		void playsounds(){
				Menusounds.obj.menubgsnd_Play();
		}
		public void gotoWorldSel(){
				Application.LoadLevel("worldselection");
		}
public void moreGames() {
        BribeviaAdsManager.Instance.ShowMoreGames();
    }
		public void infoPage(){
				iTween.FadeTo(infobg,iTween.Hash("alpha",0.8,"time",0.5,"delay",0.2));
				iTween.MoveTo(helpobj,iTween.Hash("y",1,"time",0.5,"delay",0,"islocal",true));
		}
		/// <summary>
		/// Closing clears the background at once but slides the panel out over 0.2 s.
		/// </summary>
		public void infoPageClose(){
				iTween.FadeTo(infobg,iTween.Hash("alpha",0,"time",0));
				iTween.MoveTo(helpobj,iTween.Hash("y",-5,"time",0.2,"delay",0,"islocal",true));
		}
		
		public void settingPage(){
				iTween.FadeTo(settings_bg,iTween.Hash("alpha",0.8,"time",0.5,"delay",0.2));
				iTween.MoveTo(settings_page,iTween.Hash("y",1,"time",0.5,"delay",0,"islocal",true));
		}
		public void settingsPageClose(){
				iTween.FadeTo(settings_bg,iTween.Hash("alpha",0,"time",0));
				iTween.MoveTo(settings_page,iTween.Hash("y",-5,"time",0.2,"delay",0,"islocal",true));
		}
		// Update is called once per frame
		void Update () {
				// Turns one degree per frame, so the spin speed follows the frame rate: 60 fps
				// gives 60 degrees a second.
				rwheel.transform.Rotate(0,0,1);
				rwheel2.transform.Rotate(0,0,1);
		}
}
