/*
 * Runs a touch-driven front end whose screen is chosen by the static lever: 0 is a tap-to-start
 * splash, 1 is map and mode selection with an exit dialog, and 2 is weapon selection and purchase.
 * Update reads touch 0 and the Escape key to switch screens, cycle the weapon, spend gold kept in
 * PlayerPrefs and load a game scene. OnGUI draws the current screen and also handles map and mode
 * taps. All layout is in background-texture pixels multiplied by ScreenScaleX, which Start
 * computes. Results reach other classes through static fields. The pulses, blinks and message
 * timers count OnGUI or Update calls, not seconds.
 */
using UnityEngine;
 
public class MainMenu: MonoBehaviour
{
	/// <summary>
	/// Set to 0 or 1 when the play tap loads scene 1 or 2.
	/// </summary>
	public static float lookdis = 0f; 
	/// <summary>
	/// Index of the selected map thumbnail, 0 to 3; only 0 and 1 lead to a scene load, and 2 or 3
	/// make the play tap show a message instead.
	/// </summary>
	public static float scenekind = 0f;

	/// <summary>
	/// Purchase flags for weapons 1 to 3: 1 means bought. Start loads them from PlayerPrefs and a
	/// purchase writes both the key and the field.
	/// </summary>
	public static int lockgunb=0; 
	public static int lockgunc=0;
	public static int lockgund=0; 

	/// <summary>
	/// Pulse scale of the selected map thumbnail, moved by 0.002 per call between 0.95 and 1.05;
	/// ford gives the direction, 0 growing and 1 shrinking.
	/// </summary>
	public static float scals = 1;
	public  static int ford = 0;
	public Font font; 
	public Font font1; 
	public Texture2D GameBackground;
	public Texture2D back;
	public Texture2D play;
	public Texture2D scenea;
	public Texture2D guna;
	public Texture2D unlock;
	public Texture2D gunb;
	public Texture2D gunc;
	public Texture2D gund;
	public Texture2D gune;
	public Texture2D gunf;
	public Texture2D golde;
	public Texture2D mess;
	public Texture2D sceneb;
	public Texture2D bgac;
	public Texture2D senb;
	public Texture2D send;
	public Texture2D lockd;
	public Texture2D num;
	public Texture2D next;
	public Texture2D prev;
	public Texture2D exit;
	public Texture2D counter;
	public Texture2D zombie;
	public Texture2D chooses;
	public Texture2D LanguageIcon;

	/// <summary>
	/// Incremented on every OnGUI call.
	/// </summary>
	public static int time=0;
	/// <summary>
	/// Current screen: 0 splash, 1 map select, 2 weapon select; starts at 0 because static ints
	/// default to zero.
	/// </summary>
	public static int lever;
	/// <summary>
	/// Vertical drag offset of the left weapon strip; Update only moves it by finger deltas and
	/// clamps it to at most 0.
	/// </summary>
	public static  int gundy=0;
	/// <summary>
	/// Touch y, measured from the screen bottom, at the last point the strip drag consumed.
	/// </summary>
	public static  int TouchStartY=0;
	/// <summary>
	/// Read from the PlayerPrefs key "locked" in Start.
	/// </summary>
	public static  int unlocknum=0;
	/// <summary>
	/// Timer for the "letter" popup: 0 hides it, and any nonzero value counts up each OnGUI call
	/// until it passes 60 and resets.
	/// </summary>
	public static int locknum=0;
	/// <summary>
	/// Selected weapon index; the arrow taps keep it in 0 to 3 by wrapping.
	/// </summary>
	public static int flaggun=0;

	/// <summary>
	/// Gold balance, loaded from PlayerPrefs in Start and written back on each purchase.
	/// </summary>
	public static int golden=0;


	public static float TouchOffsetY;
	/// <summary>
	/// 1 while the exit dialog is shown on screen 1.
	/// </summary>
	public int isexit=0;
	/// <summary>
	/// Direction of the dscal pulse: 0 growing and 1 shrinking.
	/// </summary>
	public int fords=0;
	public int LabelPulse=0;
	/// <summary>
	/// Timer for the text shown when an unplayable map is started: 0 hides it, otherwise it counts
	/// up each OnGUI call and resets at 200.
	/// </summary>
	public int shownum=0;
	/// <summary>
	/// Strip drag state: 1 between a Began touch in the strip and the Ended phase.
	/// </summary>
	int operate=0;
	/// <summary>
	/// Drives the 50-on, 50-off blink of the mode highlight.
	/// </summary>
	int loops=0;

	/// <summary>
	/// Set to 1 when the splash is left and then advanced each Update. OnGUI accepts map taps only
	/// once it reaches 3. On the leaving frame, Update sets it to 1 and raises it to 2, so that
	/// touch cannot pick a map; the next Update makes it 3.
	/// </summary>
	public static int noaction=0;

	/// <summary>
	/// Screen width divided by the background texture width. Every layout constant is in background
	/// pixels times this value, so a 1280 px screen with a 640 px background gives 2.
	/// </summary>
	public static float ScreenScaleX = 1f;

	/// <summary>
	/// Scale that makes the exit texture half the screen width.
	/// </summary>
	public float ExitScale;
	/// <summary>
	/// Pulse factor moved by 0.003 per OnGUI call between 0.9 and 1.2, so one sweep takes about 100
	/// calls.
	/// </summary>
	public float dscal = 1f;
     
	public static int lockguna=1;

	/// <summary>
	/// Scene objects for the four weapons; OnGUI keeps at most one active on screen 2 and hides all
	/// four elsewhere.
	/// </summary>
	GameObject gunaa;
	GameObject gunbb;
	GameObject guncc;
	GameObject gundd;

	/// <summary>
	/// Loads every texture by name from Resources, computes the scale factors and reads saved
	/// progress.
	/// </summary>
	void Start ()
	{
		counter=(Texture2D)Resources.Load("counter");
		zombie=(Texture2D)Resources.Load("zombie");
		chooses=(Texture2D)Resources.Load("chooses");
		next=(Texture2D)Resources.Load("nextlab");
		prev=(Texture2D)Resources.Load("uplab");
	   bgac = (Texture2D)Resources.Load ("bgac");
	   GameBackground = (Texture2D)Resources.Load("bga"); 
		num = (Texture2D)Resources.Load ("lever");   
	   back = (Texture2D)Resources.Load("back");
	   play = (Texture2D)Resources.Load("play");
		exit=(Texture2D)Resources.Load("dig");
		// This must follow the load of GameBackground, and ExitScale must follow the load of exit,
		// since both divide by texture widths.
		ScreenScaleX= Screen.width*1f/GameBackground.width; 
		ExitScale=Screen.width*1f/exit.width*0.5f; 

         scenea =(Texture2D) Resources.Load("scenea");
         sceneb = (Texture2D)Resources.Load("sceneb");
         senb = (Texture2D)Resources.Load("senb");
         send = (Texture2D)Resources.Load("scened");	
		lockd = (Texture2D)Resources.Load("lock");
		guna = (Texture2D)Resources.Load("guna");
		unlock = (Texture2D)Resources.Load("unlock");
		golde = (Texture2D)Resources.Load("golden");
		mess= (Texture2D)Resources.Load("letter");
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts with no gold and
		// weapons 1 to 3 locked.
		unlocknum= PlayerPrefs.GetInt("locked");

		golden= PlayerPrefs.GetInt("golden");
		lockgunb=PlayerPrefs.GetInt("lockgunb");
		lockgunc=PlayerPrefs.GetInt("lockgunc");
		lockgund=PlayerPrefs.GetInt("lockgund");


		// GameObject.Find only finds active objects, so all four weapon objects must be active
		// when Start runs. OnGUI later deactivates them through these cached references.
		gunaa = GameObject.Find ("gewehr43");
		gunbb = GameObject.Find ("MCarabine");
		guncc = GameObject.Find ("m1garand");
		gundd = GameObject.Find ("mosin");

	}
     /// <summary>
     /// Returns the first unlocked weapon index after flag, searching cyclically. Slot 0 is always
     /// unlocked and (i+flag+1)%4 visits all four slots for a nonnegative flag, so the loop returns
     /// before the final line. For example, flag 0 with only lockgunc set checks 1 (locked) and
     /// then 2, returning 2.
     /// </summary>
     public static int getGunflag(int flag){

		int[] unlocked=new int[4];
		unlocked[0]=1;
		unlocked[1]=lockgunb;
		unlocked[2]=lockgunc;
		unlocked[3]=lockgund;
		for(int i=0;i<4;i++){

			if (unlocked [(i + flag+1)%4] == 1) {
				return (i + flag+1)%4;
			}
		}
		return 0;
	}
	/// <summary>
	/// Each touch block re-reads touch 0 on its own, so block order decides what one tap can
	/// trigger. Play on screen 2 is tested before the screen 1 play, which switches to screen 2,
	/// and the splash tap is tested last, so the same tap never also starts the game or opens
	/// weapon select.
	/// </summary>
	void Update()
	{

		// A drag may only start inside the left strip, 145 background px wide.
		if (Input.touchCount > 0)
		{
			if (lever == 2)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					if (Input.GetTouch(0).position.x < 145 * ScreenScaleX)
					{
						if (operate == 0)

						{
							operate = 1;
							TouchStartY = (int)Input.GetTouch(0).position.y;
						}

					}
				}

			}
		}

		if (Input.touchCount > 0)
		{
			if (lever == 2)
			{

				if (Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					if (Input.GetTouch(0).position.x < 145 * ScreenScaleX)
					{
						if (operate == 1)
						{
							// Height of one strip entry drawn 145 px wide, keeping the texture's
							// aspect ratio.
							float gunh = guna.height * 1f / guna.width * 145 * ScreenScaleX;
							// The delta is TouchStartY minus the current y, with y measured from
							// the bottom, so moving the finger up 20 px gives -20 and lowers
							// gundy. Negative deltas are applied only while 70 px plus gundy plus
							// six entry heights still reaches the screen height; positive deltas
							// are always applied.
							if ((70 * ScreenScaleX + gundy + 6 * gunh) >= Screen.height && (-Input.GetTouch(0).position.y + TouchStartY) < 0)
							{
								gundy += (int)(-Input.GetTouch(0).position.y + TouchStartY);
								TouchStartY = (int)Input.GetTouch(0).position.y;
							}
							else if ((-Input.GetTouch(0).position.y + TouchStartY) >= 0)
							{
								gundy += (int)(-Input.GetTouch(0).position.y + TouchStartY);
								TouchStartY = (int)Input.GetTouch(0).position.y;

							}
							// Keeps the strip from scrolling past its top.
							if (gundy > 0)
							{
								gundy = 0;
							}
						}
					}

				}
			}
		}

		if (Input.touchCount > 0)
		{
			if (lever == 2)
			{

				// The drag ends wherever the finger lifts, in the strip or not.
				if (Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					if (operate == 1)
					{
						operate = 0;
					}

				}
			}
		}


		// Left arrow zone: within 50 px of the left edge and 30 px of the vertical centre; going
		// below 0 wraps to 3.
		if (Input.touchCount > 0)
		{

			if (lever == 2)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					if (Input.GetTouch(0).position.x < 50 * ScreenScaleX)
					{
						if (Input.GetTouch(0).position.y > Screen.height / 2 - 30 * ScreenScaleX)
						{
							if (Input.GetTouch(0).position.y < Screen.height / 2 + 30 * ScreenScaleX)
							{
								
						         flaggun--;
								if (flaggun < 0) {
									flaggun = 3;
								}
							    sound.button=1; 
							}

						}


					}
				}
			}
		}


		// Right arrow zone, mirrored at the right edge; going past 3 wraps to 0.
		if (Input.touchCount > 0)
		{
			if (lever == 2)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					if (Input.GetTouch(0).position.x > Screen.width - 50 * ScreenScaleX)
					{
						if (Input.GetTouch(0).position.y > Screen.height / 2 - 30 * ScreenScaleX)
						{
							if (Input.GetTouch(0).position.y < Screen.height / 2 + 30 * ScreenScaleX)
							{
								flaggun++;
								if (flaggun > 3) {
									flaggun = 0;

								}
								sound.button=1; 
							}

						}


					}
				}
			}
		}

		// Play button on screen 2 at the top right. Screen.height minus the touch y converts the
		// touch to distance from the top, matching the GUI rectangles. Map 0 loads build index 1
		// and map 1 loads index 2.
		if (Input.touchCount > 0)
		{
			if (lever == 2)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					if (Input.GetTouch(0).position.x > Screen.width - back.width * ScreenScaleX - 10)
					{
						if ((Screen.height - Input.GetTouch(0).position.y) < back.height * ScreenScaleX + 10 * ScreenScaleX)
						{
							if (scenekind == 0) {
								EnemyCharacter.time = 0;
								EnemyCharacter.gamestart = 1;
								lookdis = 0;
				                  sound.button=1; 
								Application.LoadLevel(1);
								 sound.PlayGo	=1;	

							}else if (scenekind == 1) {
								
								EnemyCharacter.time = 0;
								EnemyCharacter.gamestart = 1;
								lookdis = 1;
				                 sound.button=1;
								Application.LoadLevel(2);
								 sound.PlayGo	=1;	


							} else {
								shownum = 1;
							     sound.button=1;  
								
							}
							// These statics are set on every play tap, including when only the
							// message is shown.
							control_look.aimflag = 0;
							control_look.life=16;
							// The pick carries into the game only once it is bought.
							if(islock(flaggun)==0){
								animations.gunflag=flaggun;
							}
							// Magazine size comes from animations.gunflag, which keeps its earlier
							// value when the current pick is locked. Index 0 gets 3, 1 gets 10, 2
							// gets 15 and anything else gets 20, the same table as the CLIPS row
							// in OnGUI.
							if(animations.gunflag==0){
								animations.bullets=3;
							}else if(animations.gunflag==1){
								animations.bullets=10;
							}else if(animations.gunflag==2){
								animations.bullets=15;
							}else{
								animations.bullets=20;
							}
						
						}
					}
				}
			}
		}

		// Play on screen 1 opens weapon select only while the exit dialog is closed.
		if (Input.touchCount > 0)
		{
			if (lever == 1 && isexit == 0)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					if (Input.GetTouch(0).position.x > Screen.width - back.width * ScreenScaleX - 10)
					{
						if ((Screen.height - Input.GetTouch(0).position.y) < back.height * ScreenScaleX + 10 * ScreenScaleX)
						{
						    lever = 2;
						    sound.button = 1;
						}

					}
				}
			}
		}

		// Any new touch on the splash moves to screen 1 and arms the noaction delay.
		if (lever == 0)
		{
			if (Input.touchCount > 0)
			{
				if (Input.GetTouch (0).phase == TouchPhase.Began) {
				    lever = 1;
					noaction = 1;
					sound.button=1;
				}
			}
		}

		if (noaction != 0) {
			noaction++;
		}



		// Yes half of the exit dialog. It is hit between 0.33 dialog widths left of centre and the
		// centre, and in the lower quarter of the dialog, from H/2 + h/4 to H/2 + h/2 below the
		// top. These tests use ExitScale without the dscal pulse.
		if (Input.touchCount > 0)
		{
			if (isexit == 1)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					if (Input.GetTouch(0).position.x > Screen.width / 2 - .66f * exit.width*ExitScale /2)
					{
						if (Input.GetTouch(0).position.x < Screen.width / 2)
						{
							if ((Screen.height - Input.GetTouch(0).position.y) < exit.height*ExitScale / 2 + Screen.height / 2)
							{
								  if ((Screen.height - Input.GetTouch(0).position.y) > Screen.height / 2 + exit.height*ExitScale / 4)
								  {
								    Application.Quit();
								  }
							}
						}
					}
				}
			}
		}

		// No half, mirrored right of centre; it only closes the dialog.
		if (Input.touchCount > 0)
		{
			if (isexit == 1)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					if (Input.GetTouch(0).position.x < Screen.width / 2 + .66 * exit.width*ExitScale /2)
					{
						if (Input.GetTouch(0).position.x > Screen.width / 2)
						{
							if ((Screen.height - Input.GetTouch(0).position.y) < exit.height*ExitScale/2 + Screen.height / 2)
							{
								 if ((Screen.height - Input.GetTouch(0).position.y) > Screen.height / 2 + exit.height*ExitScale / 4)
								 {
								    isexit = 0;
								 }
							}
						}
					}
				}
			}
		}

		// Escape toggles the dialog on screen 1 and steps back from screen 2. The screen 1 test
		// comes first, so the same Escape press that leaves screen 2 does not also open the
		// dialog.
		if (Input.GetKeyDown (KeyCode.Escape) && lever==1)
		{
			if (isexit == 0)
			{
				isexit = 1;
			}
			else {
				isexit = 0;
			}
		}
		if (Input.GetKeyDown(KeyCode.Escape) &&lever==2)
		{
			lever=1;
			sound.button=1;
		}



		// Back button on screen 1 at the top left toggles the exit dialog.
		if (Input.touchCount > 0)
		{
			if (lever == 1)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					if (Input.GetTouch(0).position.x < back.width * ScreenScaleX + 10)
					{
						if ((Screen.height - Input.GetTouch(0).position.y) < back.height * ScreenScaleX + 10 * ScreenScaleX)
						{
							sound.button=1;
							if (isexit == 0)
							{
								isexit = 1;
							}
							else {
								isexit = 0;
							}

						}

					}
				}
			}
		}

		// Back button on screen 2 returns to screen 1. It runs after the screen 1 test, so the
		// same tap does not also toggle the dialog.
		if (Input.touchCount > 0)
		{
			if (lever == 2) {
				if (Input.GetTouch(0).phase == TouchPhase.Began) {
					if (Input.GetTouch(0).position.x < back.width * ScreenScaleX + 10)
					{
						if ((Screen.height - Input.GetTouch(0).position.y) < back.height * ScreenScaleX + 10 * ScreenScaleX) {
							lever = 1;
							sound.button=1;
						}
					}
				}
			}
		}


		// Buy button. The bounds match the unlock texture OnGUI draws at x 386 px and at 125 px +
		// gunh/2 + 50 px from the top, with gunh the height of a 200-wide entry. Prices are 20, 40
		// and 80 gold for weapons 1, 2 and 3. Weapon 0 and already bought weapons have no branch,
		// so a tap on them does nothing.
		if (Input.touchCount > 0)
		{
			if (lever == 2)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					if (Input.GetTouch(0).position.x > 256 * ScreenScaleX + 130 * ScreenScaleX)
					{
						if (Input.GetTouch(0).position.x < 256 * ScreenScaleX + 130 * ScreenScaleX + unlock.width * ScreenScaleX * 0.8f)
						{
							if ((Screen.height - Input.GetTouch(0).position.y) > 125 * ScreenScaleX + guna.height * 1f / guna.width * 200 * ScreenScaleX / 2 + 50 * ScreenScaleX)
							{
								if ((Screen.height - Input.GetTouch(0).position.y) < 125 * ScreenScaleX + guna.height * 1f / guna.width * 200 * ScreenScaleX / 2 + 50 * ScreenScaleX + unlock.height * ScreenScaleX * 0.8f)
								{
									// With too little gold only the popup timer starts. Otherwise
									// the key and the balance are saved first, then mirrored in
									// the statics; 50 gold buying weapon 1 leaves 30.
									if (flaggun == 1 && lockgunb == 0)
									{
										if (golden < 20)
										{
											locknum = 1;
										}
										else

											{
												PlayerPrefs.SetInt("lockgunb", 1);
												PlayerPrefs.SetInt("golden", golden-20);

												golden -= 20;
												lockgunb = 1;
											}
										sound.button=1;
									}
									// With 50 gold, weapon 2 is bought and 10 gold remains.
									if (flaggun == 2 && lockgunc == 0)
									{
										if (golden < 40)
										{
											locknum = 1;
										}
										else

											{
												PlayerPrefs.SetInt("lockgunc", 1);
												PlayerPrefs.SetInt("golden", golden-40);

												golden -= 40;
												lockgunc = 1;
											}
										sound.button=1;
									}
									// The most expensive weapon: 80 gold, so 100 gold leaves 20.
									if (flaggun == 3 && lockgund == 0)
									{
										if (golden < 80)
										{
											locknum = 1;
										}
										else
										{
                                            PlayerPrefs.SetInt("lockgund", 1);
                                            PlayerPrefs.SetInt("golden", golden-80);
											golden -= 80;
										    lockgund = 1;
										}
										sound.button=1;
									}
									if (flaggun > 3) {
								        locknum = 1;
									}
								}


							}


						}


					}
				}
			}
		}







	}

	/// <summary>
	/// Draws the current screen. On screen 1 it also handles map and mode taps, and it advances the
	/// animation counters once per call.
	/// </summary>
	void OnGUI()
	{


		// Bounces dscal between 0.9 and 1.2 for the text and dialog pulse.
		if (fords == 0)
		{
			dscal += 0.003f;
			if (dscal >= 1.2)
			{
				fords = 1;

			}
		}
		else
		{
			dscal -= 0.003f;

			if (dscal <=0.9f )
			{
				fords = 0;
			}
		}

		// The splash uses bgac and screen 1 uses GameBackground; screen 2 draws no full-screen
		// texture here.
		if (lever <= 1)
		{
			if (lever==1)
			{
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), GameBackground,ScaleMode.StretchToFill);
			}
			else
			{
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bgac,ScaleMode.StretchToFill);
			}
		}
		time++;
		// Message for maps 2 and 3, kept for 200 calls.
		if (shownum != 0) {

			GUIStyle stylec = new GUIStyle ();
			stylec.normal.background = null;
			stylec.alignment = TextAnchor.MiddleCenter; 
			stylec.normal.textColor = new Color (1f, 1f, 1f);
			stylec.fontSize = (int)(30 * ScreenScaleX*dscal);
			stylec.font = font1;
			GUI.Button (new Rect (Screen.width / 2, Screen.height / 2, 40, 40), "Beat the front levers first!", stylec);
		    shownum	++;
			if (shownum >= 200) {
				shownum = 0;
			}
		}

		// Only screen 2 shows a weapon model.
		if (lever != 2) {
			gunaa.SetActive (false);
			gunbb.SetActive (false);
			guncc.SetActive (false);
			gundd.SetActive (false);

		}

		// Splash: pulsing start text plus a fixed-size title.
		if (lever==0)
		{

			GUIStyle stylef = new GUIStyle();
			stylef.normal.background = null;
			stylef.alignment = TextAnchor.MiddleCenter;
			stylef.normal.textColor = new Color(1f, 1f, 1f);
			LabelPulse++;
			stylef.fontSize = (int)(30 * ScreenScaleX*dscal);
			stylef.font = font;
			GUI.Button(new Rect(100*ScreenScaleX, Screen.height * 0.66f, 40, 40), "TAP TO START", stylef);

			stylef.normal.textColor = new Color(1f,1f, 0);
			stylef.alignment = TextAnchor.MiddleCenter;

			stylef.fontSize = (int)(35 * ScreenScaleX);
		
			stylef.font = font1;

			GUI.Button (new Rect (Screen.width / 2, Screen.height / 3, 60, 60), "ZOMBIES FIRE", stylef);


			}
		else {

			// Screen 1: play at the top right, back at the top left drawn at half size.
			if (lever == 1) {
				GUIStyle style = new GUIStyle ();
				style.normal.background = null;
				style.alignment = TextAnchor.MiddleCenter;
				style.normal.textColor = new Color (1f, 1f, 1f);
				style.fontSize = (int)(20 * ScreenScaleX);
				style.font = font;
				GUI.DrawTexture (new Rect (Screen.width - back.width * ScreenScaleX - 10, 10 * ScreenScaleX, back.width * ScreenScaleX, back.height * ScreenScaleX / 2),
					play, ScaleMode.StretchToFill);

				GUI.Button (new Rect (Screen.width - back.width * ScreenScaleX - 10, 10 * ScreenScaleX, back.width * ScreenScaleX, back.height * ScreenScaleX / 1.8f),
					"PLAY", style);

				GUI.DrawTexture (new Rect (10, 10 * ScreenScaleX, back.width * ScreenScaleX / 2, back.height * ScreenScaleX / 2), back, ScaleMode.StretchToFill);

				// Slot i is 120 px wide at x 4 + 128i. The selected slot is scaled by scals about
				// its centre: at scals 1.05 it is 126 px wide starting at x 1, and it moves down
				// by half the lost height when shrunk. Every slot uses scenea's aspect ratio.
				if (scenekind == 0) {
					GUI.DrawTexture (new Rect (64 * ScreenScaleX - 60 * ScreenScaleX * scals, back.height * ScreenScaleX + 20 * ScreenScaleX + (-scals + 1) * scenea.height * 1f / scenea.width * 120 * ScreenScaleX * 0.5f, 120 * ScreenScaleX * scals, scenea.height * 1f / scenea.width * 120 * ScreenScaleX * scals),
						scenea, ScaleMode.StretchToFill);
				} else {
					GUI.DrawTexture (new Rect (64 * ScreenScaleX - 60 * ScreenScaleX, back.height * ScreenScaleX + 20 * ScreenScaleX, 120 * ScreenScaleX, scenea.height * 1f / scenea.width * 120 * ScreenScaleX),
						scenea, ScaleMode.StretchToFill);
				}


				if (scenekind == 1) {
					GUI.DrawTexture (new Rect (64 * ScreenScaleX - 60 * ScreenScaleX * scals + 128 * ScreenScaleX, back.height * ScreenScaleX + 20 * ScreenScaleX + (-scals + 1) * scenea.height * 1f / scenea.width * 120 * ScreenScaleX * 0.5f, 120 * ScreenScaleX * scals, scenea.height * 1f / scenea.width * 120 * ScreenScaleX * scals),
						senb, ScaleMode.StretchToFill);
				} else {
					GUI.DrawTexture (new Rect (64 * ScreenScaleX - 60 * ScreenScaleX + 128 * ScreenScaleX, back.height * ScreenScaleX + 20 * ScreenScaleX, 120 * ScreenScaleX, scenea.height * 1f / scenea.width * 120 * ScreenScaleX),
						senb, ScaleMode.StretchToFill);
				}


				if (scenekind == 2) {
					GUI.DrawTexture (new Rect (64 * ScreenScaleX - 60 * ScreenScaleX * scals + 128 * ScreenScaleX * 2, back.height * ScreenScaleX + 20 * ScreenScaleX + (-scals + 1) * scenea.height * 1f / scenea.width * 120 * ScreenScaleX * 0.5f, 120 * ScreenScaleX * scals, scenea.height * 1f / scenea.width * 120 * ScreenScaleX * scals),
						sceneb, ScaleMode.StretchToFill);
				} else {
					GUI.DrawTexture (new Rect (64 * ScreenScaleX - 60 * ScreenScaleX + 128 * ScreenScaleX * 2, back.height * ScreenScaleX + 20 * ScreenScaleX, 120 * ScreenScaleX, scenea.height * 1f / scenea.width * 120 * ScreenScaleX),
						sceneb, ScaleMode.StretchToFill);
				}



				if (scenekind == 3) {
					GUI.DrawTexture (new Rect (64 * ScreenScaleX - 60 * ScreenScaleX * scals + 128 * ScreenScaleX * 3, back.height * ScreenScaleX + 20 * ScreenScaleX + (-scals + 1) * scenea.height * 1f / scenea.width * 120 * ScreenScaleX * 0.5f, 120 * ScreenScaleX * scals, scenea.height * 1f / scenea.width * 120 * ScreenScaleX * scals),
						send, ScaleMode.StretchToFill);
				} else {
					GUI.DrawTexture (new Rect (64 * ScreenScaleX - 60 * ScreenScaleX + 128 * ScreenScaleX * 3, back.height * ScreenScaleX + 20 * ScreenScaleX, 120 * ScreenScaleX, scenea.height * 1f / scenea.width * 120 * ScreenScaleX),
						send, ScaleMode.StretchToFill);
				}



				// The thumbnail pulse freezes while the exit dialog is open.
				if (isexit == 0) {
					if (ford == 0) {
						scals += 0.002f;
					}
					if (scals >= 1.05f) {
						ford = 1;

					}
					if (ford == 1) {
						scals -= 0.002f;
					}
					if (scals <= 0.95f) {
						ford = 0;
					}
				}

				// Top of the tap band. It follows the scaled selected thumbnail, and the same band
				// is used for all four slots.
				float scenel = back.height * ScreenScaleX + 20 * ScreenScaleX + (-scals + 1) * scenea.height * 1f / scenea.width * 120 * ScreenScaleX * 0.5f;


				// Map thumbnails are 120 px wide at a 128 px pitch starting at x 4, so the four
				// slots end at 124, 252, 380 and 508 background px. Each test checks from x 0 up
				// to a slot's end, so a tap in a gap between thumbnails counts as the next slot.
				if (noaction >=3){
					for (int i = 0; i < Input.touchCount; i++) {
						if (Input.GetTouch (i).phase == TouchPhase.Began) {
							if ((Screen.height - Input.GetTouch (i).position.y) > scenel) {
								if ((Screen.height - Input.GetTouch (i).position.y) < scenel + scenea.height * 1f / scenea.width * 120 * ScreenScaleX * scals) {
									if (Input.GetTouch (i).position.x < 64 * ScreenScaleX - 60 * ScreenScaleX + 120 * ScreenScaleX) {
										sound.button=1;
										scenekind = 0;

									} else if (Input.GetTouch (i).position.x < 64 * ScreenScaleX - 60 * ScreenScaleX + 128 * ScreenScaleX + 120 * ScreenScaleX) {
										scenekind = 1;
										sound.button=1;
									} else if (Input.GetTouch (i).position.x < 64 * ScreenScaleX - 60 * ScreenScaleX + 128 * ScreenScaleX * 2 + 120 * ScreenScaleX) {
										scenekind = 2;
										sound.button=1;
									} else if (Input.GetTouch (i).position.x < 64 * ScreenScaleX - 60 * ScreenScaleX + 128 * ScreenScaleX * 3 + 120 * ScreenScaleX) {
										scenekind = 3;
										sound.button=1;
									}
								}
							}
						}
					}
			}

				// Unlocked level count read from PlayerPrefs for map 0 or 1, with a separate key
				// per game mode; maps 2 and 3 leave it at 0.
				int flag=0;

				if (scenekind == 0) {
					if (EnemyCharacter.gamemode == 0) {
						flag = PlayerPrefs.GetInt ("lever");
					} else {
						flag = PlayerPrefs.GetInt ("leverz");
					}
				} else if (scenekind == 1) {
					if (EnemyCharacter.gamemode == 0) {
						flag = PlayerPrefs.GetInt ("lever1");
					} else {
						flag = PlayerPrefs.GetInt ("lever1z");
					}
				}
			   
				// Tiles are 48 px wide with a 52 px pitch from x 181, and their height comes from
				// the lock texture's aspect ratio.
				float lockheight= lockd.height*1f/lockd.width*48*ScreenScaleX;
				GUIStyle style1 = new GUIStyle ();
				style1.normal.background = null;
				style1.alignment = TextAnchor.LowerCenter;
				style1.normal.textColor = new Color (0f, 0f, 0f);
				style1.fontSize = (int)(30 * ScreenScaleX);
				style1.font = font;
				// Tile i shows its number when i is at most flag and a lock otherwise, so flag 2
				// numbers tiles 1 to 3. The second row repeats this for tiles 7 to 12 using i+6.
				for (int i = 0; i < 6; i++) {

					if (i > flag) {
						GUI.DrawTexture (new Rect (181*ScreenScaleX+i*52*ScreenScaleX, 160*ScreenScaleX,48*ScreenScaleX,lockheight), lockd, ScaleMode.StretchToFill);
					} else {
						GUI.DrawTexture (new Rect (181*ScreenScaleX+i*52*ScreenScaleX, 160*ScreenScaleX,48*ScreenScaleX,lockheight), num, ScaleMode.StretchToFill);
						GUI.Label (new Rect (181*ScreenScaleX+i*52*ScreenScaleX, 160*ScreenScaleX,48*ScreenScaleX,lockheight), string.Empty + (i + 1), style1);
					}

				}

				for (int i = 0; i < 6; i++) {

					if (i + 6 > flag) {
						GUI.DrawTexture (new Rect (181*ScreenScaleX+i*52*ScreenScaleX, 160*ScreenScaleX+lockheight+10*ScreenScaleX,48*ScreenScaleX,lockheight), lockd, ScaleMode.StretchToFill);
					} else {
						GUI.DrawTexture (new Rect (181*ScreenScaleX+i*52*ScreenScaleX, 160*ScreenScaleX+lockheight+10*ScreenScaleX,48*ScreenScaleX,lockheight), num, ScaleMode.StretchToFill);
						GUI.Label (new Rect (181*ScreenScaleX+i*52*ScreenScaleX, 160*ScreenScaleX+lockheight+10*ScreenScaleX,48*ScreenScaleX,lockheight), string.Empty + (i + 7), style1);
					}

				}

			    // Mode rows for gamemode 0 and 1; the chooses overlay blinks over the active one
			    // for 50 of every 100 calls.
			    GUI.DrawTexture (new Rect (10*ScreenScaleX, 166*ScreenScaleX ,120*ScreenScaleX,lockheight), counter, ScaleMode.StretchToFill);
			    GUI.DrawTexture (new Rect (10*ScreenScaleX, 160*ScreenScaleX+lockheight+10*ScreenScaleX ,120*ScreenScaleX,lockheight), zombie, ScaleMode.StretchToFill);
				if (EnemyCharacter.gamemode == 0 &&loops % 100 < 50  ) {
				
					    GUI.DrawTexture (new Rect (10*ScreenScaleX, 166*ScreenScaleX,120*ScreenScaleX,lockheight), chooses, ScaleMode.StretchToFill);
				} else if (EnemyCharacter.gamemode == 1 &&loops % 100 < 50) {
					GUI.DrawTexture (new Rect (10 * ScreenScaleX, 160 * ScreenScaleX + lockheight + 10 * ScreenScaleX, 120 * ScreenScaleX, lockheight), chooses, ScaleMode.StretchToFill);
				}
				loops++;

				// A tap in either row, within 130 px of the left edge, sets
				// EnemyCharacter.gamemode, which the next call uses to choose the progress key.
				for (int i = 0; i < Input.touchCount; i++) {
					if (Input.GetTouch (i).phase == TouchPhase.Began) {
						if (Input.GetTouch (i).position.x < 130 * ScreenScaleX) {
							if ((Screen.height - Input.GetTouch (i).position.y) > 160 * ScreenScaleX) {
								if ((Screen.height - Input.GetTouch (i).position.y) < 160 * ScreenScaleX + lockheight) {
									EnemyCharacter.gamemode = 0;
									sound.button=1;
								}
							}
						}
					}
					if (Input.GetTouch (i).phase == TouchPhase.Began) {
						if (Input.GetTouch (i).position.x < 130 * ScreenScaleX) {
							if ((Screen.height - Input.GetTouch (i).position.y) > 160 * ScreenScaleX + lockheight+ 10 * ScreenScaleX) {
								if ((Screen.height - Input.GetTouch (i).position.y) < 160 * ScreenScaleX + lockheight + 10 * ScreenScaleX+lockheight ) {
									EnemyCharacter.gamemode = 1;
									sound.button=1;
								}
							}
						}
					}
				}




				// The dialog is drawn with the dscal pulse; Update's hit areas do not pulse.
				if (isexit == 1) {
					float exitw = exit.width * ExitScale * dscal;
					float exith = exit.height * ExitScale * dscal;

					GUI.DrawTexture (new Rect (Screen.width / 2 - exitw / 2, Screen.height / 2 - exith / 2, exitw, exith), exit, ScaleMode.StretchToFill);
				}





			} else if (lever == 2) {


				// Screen 2: same play and back buttons, plus the weapon model, stats and buy
				// button.
				GUIStyle style = new GUIStyle ();
				style.normal.background = null;
				style.alignment = TextAnchor.MiddleCenter;
				style.normal.textColor = new Color (1f, 1f, 1f);
				style.fontSize = (int)(20 * ScreenScaleX);
				style.font = font;
				GUI.DrawTexture (new Rect (Screen.width - back.width * ScreenScaleX - 10, 10 * ScreenScaleX, back.width * ScreenScaleX, back.height * ScreenScaleX / 2),
					play, ScaleMode.StretchToFill);

				GUI.Button (new Rect (Screen.width - back.width * ScreenScaleX - 10, 10 * ScreenScaleX, back.width * ScreenScaleX, back.height * ScreenScaleX / 1.8f),
					"PLAY", style);

				GUI.DrawTexture (new Rect (10, 10 * ScreenScaleX, back.width * ScreenScaleX / 2, back.height * ScreenScaleX / 2), back, ScaleMode.StretchToFill);


		     	// Stat rows are placed against the 200-width entry height.
				float gunh=guna.height*1f/guna.width*200*ScreenScaleX;

				// The object mapping is not in list order: index 0 shows gundd and index 3 shows
				// gunaa.
				if (flaggun == 0) {
					gunaa.SetActive (false);
					gunbb.SetActive (false);
					guncc.SetActive (false);
					gundd.SetActive (true);
				} else if (flaggun == 1) {
					gunaa.SetActive (false);
					gunbb.SetActive (true);
					guncc.SetActive (false);
					gundd.SetActive (false);

				} else if (flaggun == 2) {
					gunaa.SetActive (false);
					gunbb.SetActive (false);
					guncc.SetActive (true);
					gundd.SetActive (false);
				} else if (flaggun == 3) {
					gunaa.SetActive (true);
					gunbb.SetActive (false);
					guncc.SetActive (false);
					gundd.SetActive (false);
				}





		    // Gold counter at x 256 px, with the value drawn to the right of the coin.
		    float goldheight = golde.height * 1f / golde.width * 42 *ScreenScaleX;
			GUI.DrawTexture (new Rect (256*ScreenScaleX, 10*ScreenScaleX, 42 * ScreenScaleX, goldheight), golde, ScaleMode.StretchToFill);
			GUIStyle styles = new GUIStyle();
			styles.normal.background = null;
			styles.alignment = TextAnchor.LowerLeft;
			styles.normal.textColor = new Color(1f, 1f, 1f);
			styles.fontSize = (int)(24 * ScreenScaleX);
			styles.font = font;
				GUI.Button (new Rect (256*ScreenScaleX+42*ScreenScaleX, 10*ScreenScaleX+goldheight/2, 40, 40), string.Empty + golden, styles);

				// Same magazine table as the play tap in Update.
				int clips = 3;
				if (flaggun == 0) {
					clips = 3;
				} else if (flaggun == 1) {
					clips = 10;
				} else if (flaggun == 2) {
					clips = 15;
				} else {
					clips = 20;
				}

				GUI.Button (new Rect (256*ScreenScaleX, 130*ScreenScaleX+gunh, 40, 40), "CLIPS   "+clips, styles);
				// Rate and force grow linearly with the index; index 2 shows FORCE 60.
				GUI.Button (new Rect (256*ScreenScaleX, 130*ScreenScaleX+gunh+30*ScreenScaleX, 40, 40), "RATE   "+0.1*(flaggun +1), styles);
				GUI.Button (new Rect (256*ScreenScaleX, 130*ScreenScaleX+gunh+60*ScreenScaleX, 40, 40), "FORCE   "+20*(flaggun +1), styles);


				// The unlock button is drawn only for a locked pick, at the rectangle Update
				// hit-tests.
				if (islock (flaggun) == 1) {
					GUI.DrawTexture (new Rect (256*ScreenScaleX+130*ScreenScaleX, 125*ScreenScaleX+gunh/2+50*ScreenScaleX, unlock.width * ScreenScaleX * 0.8f, unlock.height * ScreenScaleX * 0.8f), unlock, ScaleMode.StretchToFill);
				}

				styles.alignment = TextAnchor.MiddleCenter;
				GUI.DrawTexture (new Rect (10, Screen.height/2-next.height/2, next.width, next.height), prev, ScaleMode.StretchToFill);
				GUI.DrawTexture (new Rect (Screen.width-next.width, Screen.height/2-next.height/2, next.width, next.height), next, ScaleMode.StretchToFill);

				styles.alignment = TextAnchor.MiddleRight;

				// Display names by index; every index above 2 shows the last name.
				string name=string.Empty;
				if (flaggun == 0) {
					name = "RIFLE";
		
				} else if (flaggun == 1) {
					name = "AK47";
				} else if (flaggun == 2) {
					name = "S1897";
				} else {
					name = "VSS";
				}
				GUI.Button (new Rect (Screen.width/3, Screen.height/3, 40, 40),name, styles);
			}
		}


	    // Popup for a failed purchase, shown for about 60 calls.
	    if (locknum != 0) {
			GUI.DrawTexture (new Rect (Screen.width/2-160*ScreenScaleX, Screen.height/2-30*ScreenScaleX, 320*ScreenScaleX, 60*ScreenScaleX), mess, ScaleMode.StretchToFill);
			locknum++;

			if (locknum > 60) {
				locknum = 0;
			}
		}
	}


	/// <summary>
	/// Returns 0 for an unlocked weapon and 1 otherwise. Index 0 is always free, indexes 1 to 3
	/// follow their purchase flags, and indexes of 4 or more, like negatives, return 1.
	/// </summary>
	public int islock(int flaggun)
	{  
		if (flaggun >= 4) {
			return 1;
		}
		if (flaggun==0) {
			return 0;
		}
		if (flaggun==1) {

			if(lockgunb==1){
				return 0;
			}
			return 1;

		}
		if (flaggun==2) {
			if(lockgunc==1){
				return 0;
			}
			return 1;
		}

		if (flaggun==3) {
			if(lockgund==1){
				return 0;
			}
			return 1;

		}
		return 1;
	}
}
