using UnityEngine;

/// <summary>
/// The player's weapon, on the camera object: gunflag is the weapon in use (0..3, as on the
/// weapon screen) and bullets what is left in its clip. A tap on FIRE shoots once, or reloads an
/// empty clip.
/// </summary>
public class animations : MonoBehaviour
{
	public static int gunflag;
	public static int bullets;

	/// <summary>
	/// 1 from the Update that fires a shot to the next one, which clears EnemyCharacter.fired and
	/// uses the bullet. Every other script's Update runs once in between, so each enemy under the
	/// crosshair takes one hit and startfire arms while the bullet still counts, whatever order
	/// the scripts run in.
	/// </summary>
	int shot=0;

	/// <summary>
	/// The FIRE button, in the column at the right edge.
	/// </summary>
	Rect fireRect() {
		float scal=EnemyCharacter.scal;
		return new Rect(Screen.width-90*scal,Screen.height-110*scal,80*scal,50*scal);
	}

	void Update() {
		if(shot==1){
			EnemyCharacter.fired=0;
			bullets--;
			shot=0;
		}
		if(Input.touchCount>0&&Input.GetTouch(0).phase==TouchPhase.Began){
			if(fireRect().Contains(new Vector2(Input.GetTouch(0).position.x,Screen.height-Input.GetTouch(0).position.y))){
				if(bullets>0){
					EnemyCharacter.fired=1;
					sound.hitsound=1;
					shot=1;
				}else{
					// The clip sizes shown as CLIPS on the weapon screen.
					if(gunflag==0){
						bullets=3;
					}else if(gunflag==1){
						bullets=10;
					}else if(gunflag==2){
						bullets=15;
					}else{
						bullets=20;
					}
					sound.ready=1;
				}
			}
		}
	}

	void OnGUI() {
		GUIStyle style=new GUIStyle();
		style.normal.background=null;
		style.alignment=TextAnchor.MiddleCenter;
		style.normal.textColor=new Color(1f,1f,1f);
		style.fontSize=(int)(20*EnemyCharacter.scal);
		GUI.Button(fireRect(),"FIRE",style);
	}
}
