/*
 * Handles a click on the object this script sits on and picks the action by that object's own
 * name. A name starting with lv opens that level unless the button's lockimg child is showing.
 * Other names run menu, world-select, pause, share or intro steps through other scripts' static
 * objects, and an unmatched name does nothing.
 */
using UnityEngine;
public class OnbtnClick : MonoBehaviour {
    private int introimg;
    private string sbtnname;

 
    // Use this for initialization
    void Start () {
    }

 /// <summary>
 /// Each call hides the next intro image, scn1 through scn12, and the 13th call loads Menu instead.
 /// GameObject.Find only finds active objects, so each scn object must be active when its turn
 /// comes.
 /// </summary>
 void skipimg(){
 introimg++;
 if(introimg<=12){
 GameObject.Find("scn"+introimg).SetActive(false);
 }else{
Application.LoadLevel("Menu");		
}
}

    void OnMouseDown()
    {

        sbtnname = gameObject.name;
// The name needs at least two characters, or Substring throws.
if (sbtnname.Substring(0,2)== "lv")
        {
		if(!gameObject.transform.FindChild("lockimg").gameObject.activeInHierarchy){
            SelectWorld.obj.goToLevel(gameObject.name);
		}
        }
		else
		{
				
switch(sbtnname){
 case "fb_Share":
					BribeviaAdsManager.Instance.Share();
  break;
case "SHARE_ALL":
     BribeviaAdsManager.Instance.Share();
  break;
case "Whatsappbtn":
    BribeviaAdsManager.Instance.WhatsappShare("It's hard to forget someone who gave you so much to remember! Let me Die, I will Die!.....", "http://share.example/game/wa/");
  break;

case "removeads":
			Store.obj.callNoAds();
		break;
		case "soundbtn":
			mute_sprite.obj.ChangeTheDamnSprite()		;
		break;
		case "playbtn":
			Application.LoadLevel("worldselection");
		break;
		case "infobtn":
			Menu_Script.obj.infoPage();
		break;
		case "settingbtn":
			Menu_Script.obj.settingPage();
		break;
		
		case "moregamesbtn":
			Menu_Script.obj.moreGames();
		break;
		case "infoclosebtn":
			Menu_Script.obj.infoPageClose();
		break;
		case "settclosebtn":
			Menu_Script.obj.settingsPageClose();
		break;
		
		case "arrowleft":
			SelectWorld.obj.moveLeft();
		break;
		case "arrowright":
		SelectWorld.obj.moveRight();
		break;
		
		case "world1":
			SelectWorld.SEL_WORLD=1;
			Application.LoadLevel("levelselection");
		break;
		
		case "world2":
        // World 2 opens only when UNLOCK_LEVELNUM is 11 or more, and world 3 only when it is 21 or
        // more; otherwise the click is ignored.
        if (SelectWorld.UNLOCK_LEVELNUM > 10)
        {
			SelectWorld.SEL_WORLD=2;
			Application.LoadLevel("levelselection");
		}
		break;
		case "world3":
		 if (SelectWorld.UNLOCK_LEVELNUM > 20)
        	{
			SelectWorld.SEL_WORLD=3;			
			Application.LoadLevel("levelselection");
			}
	
		break;
		
		
		case "backtowsel":
			Application.LoadLevel("worldselection");				
		break;
		
		case "backtomenu"	:
				// Resets the time scale because showPause sets it to 0, and that value would carry
				// into the menu scene.
				Time.timeScale = 1;
			Application.LoadLevel("Menu");
				break;
case "nextlevel":
				LevelComplete.obj.goNextLevel();
				break;
				
					case "nextlevelwin":
				Time.timeScale = 1;
				Application.LoadLevel("Menu");
				break;
			
		case "pausebtn":
		Game.obj.showPause();			
		break;
		case "closepause":
		Game.obj.hidePause();			
		break;
		
		case "resetbtn":
		Game.obj.resetGame();
		break;
		case "warningbg":
		Menusounds.obj.introsnd_Play();
					gameObject.SetActive(false);
				break;
			case "skipbtn":
			 Application.LoadLevel("Menu");
				break;
			case "intronext":
			skipimg();
				break;
									
}
			
		}
       }
}
