using UnityEngine;

/// <summary>
/// The player's view, on the camera object: a drag turns it, AIM toggles the scope, the slider
/// sets the scope's zoom and a red flash shows each hit taken. Start loads the HUD art that
/// EnemyCharacter and zombie draw and gives them the menu's scale.
/// </summary>
public class control_look : MonoBehaviour
{
	public static int life;
	public static int aimflag;
	/// <summary>
	/// Set to 1 by an enemy's hit; counts up once per OnGUI while the red flash shows, and is back
	/// to 0 after 30.
	/// </summary>
	public static int hitlab;
	public static int flag;
	/// <summary>
	/// Offset of the slider's knob from the top of its strip, 0 to 95 background pixels times the
	/// scale: the range EnemyCharacter's zoom divides by.
	/// </summary>
	public static float movedd;
	public static float rotationX;
	public static float rotationY;
	public static Vector3 local;
	public static Texture2D times;
	public static Texture2D passed;
	public static Texture2D aims;
	public static Texture2D map;
	public static Texture2D obj;
	public static Texture2D me;
	public static Texture2D scals;
	public static Texture2D sbutton;

	/// <summary>
	/// 1 while the touch that is moving began away from the buttons and the slider.
	/// </summary>
	int look=0;

	void Start() {
		times=(Texture2D)Resources.Load("times");
		passed=(Texture2D)Resources.Load("passed");
		aims=(Texture2D)Resources.Load("aims");
		map=(Texture2D)Resources.Load("map");
		obj=(Texture2D)Resources.Load("obj");
		me=(Texture2D)Resources.Load("me");
		scals=(Texture2D)Resources.Load("scals");
		sbutton=(Texture2D)Resources.Load("sbutton");
		EnemyCharacter.scal=MainMenu.ScreenScaleX;
	}

	/// <summary>
	/// The AIM button, above FIRE in the column at the right edge.
	/// </summary>
	Rect aimRect() {
		float scal=EnemyCharacter.scal;
		return new Rect(Screen.width-90*scal,Screen.height-170*scal,80*scal,50*scal);
	}

	void Update() {
		float scal=EnemyCharacter.scal;
		if(Input.touchCount>0){
			// Rects count y from the top of the screen, touches from the bottom.
			Vector2 point=new Vector2(Input.GetTouch(0).position.x,Screen.height-Input.GetTouch(0).position.y);
			// The slider strip as EnemyCharacter draws it while aimed.
			Rect slider=new Rect(16,Screen.height/2-65*scal,12*scal,130*scal);
			bool onslider=aimflag==1&&slider.Contains(point);
			if(Input.GetTouch(0).phase==TouchPhase.Began){
				look=1;
				// AIM and FIRE stand in the column at the right edge.
				if(onslider||point.x>=Screen.width-90*scal){
					look=0;
				}
				if(aimRect().Contains(point)){
					aimflag=1-aimflag;
				}
			}
			if(onslider){
				movedd=Mathf.Clamp(point.y-slider.y,0,95*scal);
			}
			if(Input.GetTouch(0).phase==TouchPhase.Moved&&look==1){
				rotationX+=Input.GetTouch(0).deltaPosition.x*0.1f;
				rotationY=Mathf.Clamp(rotationY+Input.GetTouch(0).deltaPosition.y*0.1f,-60,60);
			}
		}
		transform.localRotation=Quaternion.Euler(-rotationY,rotationX,0);
	}

	void OnGUI() {
		GUIStyle style=new GUIStyle();
		style.normal.background=null;
		style.alignment=TextAnchor.MiddleCenter;
		style.normal.textColor=new Color(1f,1f,1f);
		style.fontSize=(int)(20*EnemyCharacter.scal);
		GUI.Button(aimRect(),"AIM",style);

		if(hitlab!=0){
			GUI.color=new Color(1f,0f,0f,0.4f);
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),Texture2D.whiteTexture,ScaleMode.StretchToFill);
			GUI.color=new Color(1f,1f,1f,1f);
			hitlab++;
			if(hitlab>30){
				hitlab=0;
			}
		}
	}
}
