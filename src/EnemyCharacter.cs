/*
 * Runs one enemy soldier per object and, through static fields that all soldiers share, the round
 * itself: level, waves, clock, score and the pass screen. Each frame Update casts a ray from the
 * soldier to the camera to decide whether its shots reach the player, then runs detecthitnpc for
 * the player's center-screen shot. Next playanimator steps the clip state and calls relife, which
 * counts dead frames and respawns soldiers through intalnpc. OnGUI draws the wave banner, clock
 * and pass screen, handles the pass screen's touch buttons and ends in drawhud. The clock, the
 * dead-frame count and the wave only advance in the instance named Charactera.
 */
using UnityEngine;

public class EnemyCharacter : MonoBehaviour
{

/// <summary>
/// Mode 0 runs the waves; mode 1 parks each soldier out of play in Start and makes intalnpc do
/// nothing.
/// </summary>
public static int gamemode=1;

public static int levergolden;
public static int headhot;
public static int kill;
public static int time;
public static int gamestart;
public static Vector3 hits;
public static Vector3 temp;

public Font font;

public Texture2D buts;

private float d;

public static int hited;

/// <summary>
/// Level read from PlayerPrefs: 0 removes Characterc and Characterd, 1 removes only Characterd, and
/// PLAY raises it to at most 11.
/// </summary>
public static int lever;

public npcman[] npcarry=new npcman[1];

public static int cameranum;

private GameObject muzzle;


public static int wave;
/// <summary>
/// Set by PLAY so the respawn that follows does not count as a new wave; cleared once any soldier
/// is alive in mode 0.
/// </summary>
public static  int passflag;

public static int hadpass;
public static int wavenum;
 
private GameObject blood;

public static int dead_amery;

/// <summary>
/// Damage latch for the current shot: 0 idle, 1 shot reaching the player this frame, 2 damage
/// already taken.
/// </summary>
public int headhit;

private LineRenderer tracer;
private string hitname = "";
private RaycastHit hit;
private Ray ray;
public static float scal;
private int showtime;
private int ishit=0;
private float ty;

public Animator currentAnimator;

public static int fired;

private CharacterController characterController;
private Vector3 offset;
public static new Camera camera;
public static Camera camera1;

private string hitnames;

private float length = 1.0f;
private float speed = 7.0f;

private Vector3[] per = new Vector3[] {
new Vector3(-21,-2,35.4f),
new Vector3(31,1.2f,52.6f),
new Vector3(36,-2,-23),
new Vector3(4,-4,-32.7f),
new Vector3(-44,-1.9f,7.4f),
				  };
				  
private Vector3[] per_ocean = new Vector3[] {
new Vector3(20,-2.5f,38),
new Vector3(0,-2.5f,38),
new Vector3(2,0.3f,5.5f),
new Vector3(-13.8f,-1,5.5f),
new Vector3(-13.8f,-1,-11),
				  };
				  
				  
void Start() {

buts=(Texture2D)Resources.Load("buts");

currentAnimator=GetComponent<Animator>();
camera=GameObject.Find("Camera").GetComponent<Camera>();
camera1=GameObject.Find("Camera/Camera1").GetComponent<Camera>();
camera1.enabled=false;
blood=GameObject.Find("Blood_Explosion");

muzzle=GameObject.Find(transform.name+"/Root/Hips/Spine/Spine1/RightShoulder/RightArm/RightForeArm/RightHand/RifleBase/MuzzleFlash");

characterController=GetComponent<CharacterController>();

npcarry[0]=new npcman();

npcarry[0].name=transform.name;
npcarry[0].initialPosition=transform.position;

npcarry[0].attack_per=Random.Range(0,2);

tracer=GetComponent<LineRenderer>();
tracer.SetVertexCount(2);
tracer.SetWidth(0.3f,0.3f);

tracer.SetColors(Color.red,Color.yellow);
tracer.SetPosition(0,transform.position);

// The key is lever or lever1 by scene kind, with a z suffix in mode 1; PLAY saves a higher level
// to the same key.
if(MainMenu.scenekind==0){

if(gamemode==0){
lever=PlayerPrefs.GetInt("lever");
}else{
lever=PlayerPrefs.GetInt("leverz");
}

}else if(MainMenu.scenekind==1){
if(gamemode==0){
lever=PlayerPrefs.GetInt("lever1");
}else{
lever=PlayerPrefs.GetInt("lever1z");
}
}

if(gamemode==1){
npcarry[0].life=-1;
transform.position=new Vector3(1000,1000,1000);
}
}

void Update () {

// 36000 frames show as 10:00 on the clock; at that point the player's life is set to 0.
if(time>=36000){
control_look.life=0;
}

// gamestart is shared, so each soldier's Update advances it and respawns through intalnpc until it
// reaches 5 and is cleared.
if(gamestart!=0){
gamestart++;
intalnpc();
}
if(gamestart>=5){
gamestart=0;
}

// A life of -1 marks the removed soldier dead, so it never resets the dead-frame count in relife.
if(transform.name.Equals("Characterc")&&lever<1){
transform.position=new Vector3(-1000,-1000,-1000);

npcarry[0].life=-1;
}

if(transform.name.Equals("Characterd")&&lever<=1){
transform.position=new Vector3(-1000,-1000,-1000);

npcarry[0].life=-1;
}


Vector3 origin=transform.position;
offset=(camera.transform.position-origin);

DectRact(origin,offset.normalized);

if(npcarry[0].life>=0){
transform.LookAt(camera.transform.position);

}
detecthitnpc();
playanimator();
tracer.SetPosition(0,transform.position+new Vector3(0,2.5f,0));

// attack_per 0 aims the tracer 80 px above the bottom center of the screen, 1 at 90% of the width
// and 130 px up, both 10 units in front of the camera.
Vector3 local_source= camera.ScreenToWorldPoint(new Vector3(Screen.width*(0.5f+0.4f*npcarry[0].attack_per),80+50*npcarry[0].attack_per,10));

tracer.SetPosition(1,local_source);

// A shot costs the player one life: on its first frame with sight held, headhit goes from 0 to 1,
// the block below takes a life and sets 2, and it stays 2 until the shot ends or sight is lost,
// which clears it.
if(headhit==0){
headhit=1;
}
if((npcarry[0].attack==0||npcarry[0].life<0||ishit==0||control_look.life<=0)){
tracer.SetPosition(0,new Vector3(1000,1000,1000));
tracer.SetPosition(1,new Vector3(1000,1000,1000));
headhit=0;
}

if(headhit==1){
if(control_look.life>=0){
control_look.life--;
 sound.hited=1;
 if(control_look.hitlab==0){
  control_look.hitlab=1;
 }
 
 if(control_look.life<=0){
 sound.deadsound=1;
 }
}
 headhit=2;
}

showtime++;

// With no shot under way there is a 1 in 70 chance per frame to fire; from 2 bullets, three shots
// go before bullets reaches -1 and playanimator starts the reload clip that refills them.
if(npcarry[0].attack==0){
int ran=Random.Range(0,70);
if(ran==10&&npcarry[0].bullets>=0){
npcarry[0].attack=1;
muzzle.GetComponent<ParticleSystem>().Play();
npcarry[0].bullets--;
}
}else{
npcarry[0].attack++;
if(npcarry[0].attack>=20){
npcarry[0].attack=0;
}
}

cameranum++;

Vector3 toHit=hits-camera.transform.position;

int px=10;
if(MainMenu.lookdis==1){
px=20;
}

// d = 5 + movedd/(95*scal)*px, so movedd 95*scal with px 10 gives 15; it is then capped at 70% of
// the distance to hits, so camera1 stays short of the aimed point.
d=5+control_look.movedd/(130*scal-35*scal)*px;
if(d>=(hits-camera.transform.position).magnitude*0.7f){
d=(hits-camera.transform.position).magnitude*0.7f;
}

camera1.transform.position=camera.transform.position+toHit.normalized*d;
if(control_look.aimflag==1){
camera.enabled=false;
 camera1.enabled=true;
}
if(control_look.aimflag==0){
camera1.enabled=false;
 camera.enabled=true;
}
}

void playanimator(){
if(npcarry[0].state==0||npcarry[0].state==3||npcarry[0].state==4||npcarry[0].state==5){

if(npcarry[0].state==0){
currentAnimator.Play("New State 1");
}else if(npcarry[0].state==3){
currentAnimator.Play("New State 0");
}else if(npcarry[0].state==4){
currentAnimator.Play("New State 3");
}else if(npcarry[0].state==5){
currentAnimator.Play("New State 4");
}

}else if(npcarry[0].state==1){

currentAnimator.Play("New State 2");
}else if(npcarry[0].state==2){

currentAnimator.Play("New State");
}

if(npcarry[0].life<0){
npcarry[0].state=2;
}

int ran;
// Once the clip played after a hit has run through (normalizedTime at least 1), a living soldier
// picks state 0, 3 or 4 at random.
if(currentAnimator.GetCurrentAnimatorStateInfo(0).IsName("New State 2")){
if(currentAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
if(npcarry[0].life>=0){
ran=Random.Range(0,3);
if(ran==0){
npcarry[0].state=0;
}else if(ran==1){
npcarry[0].state=3;
}else{
npcarry[0].state=4;
}
}else{
npcarry[0].state=2;
}
}
}
// Running out of bullets switches to state 5, whose clip refills bullets to 2 when it completes.
if(npcarry[0].bullets<0){
npcarry[0].state=5;
}
if(currentAnimator.GetCurrentAnimatorStateInfo(0).IsName("New State 4")){
if(currentAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime>=1){
   ran=Random.Range(0,3);
   if(ran==0){
   npcarry[0].state=3;
   }else if(ran==1){
   npcarry[0].state=4;
   }else{
   npcarry[0].state=0;
   }
   npcarry[0].bullets=2;
}
}

relife();
}

/// <summary>
/// ishit is set only when the first collider on the ray carries one of the three checked names; a
/// living soldier more than 10 units away (|dx|+|dz|) also steps toward it, and the direction goes
/// to control_look.
/// </summary>
void DectRact(Vector3 origin,Vector3 direction){
ishit=0;
RaycastHit hit;
if(Physics.Raycast(origin,direction,out hit)){
hitnames=hit.transform.name;
float tx=Mathf.Abs(hit.transform.position.x-transform.position.x);
float tz=Mathf.Abs(hit.transform.position.z-transform.position.z);
if(hit.transform.name.Contains("Camera")||hit.transform.name.Equals("man")||hit.transform.name.Equals("gewehr43")){
if(npcarry[0].life>=0&&tx+tz>10){
characterController.SimpleMove(direction.normalized*2);
characterController.SimpleMove(direction.normalized);
}
ishit=1;



hitnames=hit.transform.name;

control_look.local=direction.normalized;
control_look.flag++;
}
}

}

void OnGUI(){
GUIStyle TConfig=new GUIStyle();
TConfig.normal.background= null;
TConfig.alignment = TextAnchor.LowerLeft;
TConfig.normal.textColor = new Color(1,1,1);
TConfig.fontSize=(int)(35*MainMenu.ScreenScaleX);
TConfig.font=font;

// The banner slides right as wavenum grows: x is wavenum/8 in integer division times the screen
// scale, so 0 to 149 before the reset at 1200.
if(wavenum!=0&&transform.name.Equals("Charactera")){
GUI.Button (new Rect (wavenum/8*MainMenu.ScreenScaleX, 200*MainMenu.ScreenScaleX, 40, 40),"WAVE "+(wave+1),TConfig);
}
if(wavenum!=0){
wavenum=wavenum+2;
}
if(wavenum>=1200){
wavenum=0;
}
TConfig.fontSize=(int)(32*MainMenu.ScreenScaleX);

int minutes;
int seconds;

string minutepad = string.Empty;
string secondpad = string.Empty;
minutes=time/60/60;
seconds=time/60%60;
if(minutes<=9){
minutepad = "0";
}
if(seconds<=9){
secondpad = "0";
}
TConfig.alignment = TextAnchor.MiddleLeft;

if(transform.name.Equals("Charactera")){

GUI.DrawTexture(new Rect(Screen.width/2-90*MainMenu.ScreenScaleX,20*MainMenu.ScreenScaleX-30*MainMenu.ScreenScaleX+20,200*MainMenu.ScreenScaleX,60*MainMenu.ScreenScaleX),control_look.times,ScaleMode.ScaleToFit);

}
GUI.Button (new Rect (Screen.width/2,20*MainMenu.ScreenScaleX,40,40),minutepad+minutes+":"+secondpad+seconds,TConfig);

if(dead_amery>310){
if(wave>=2){
// && binds tighter than ||, so this holds for Charactera in mode 0 or for any soldier in mode 1.
if(transform.name.Equals("Charactera")&&gamemode==0||gamemode==1){
hadpass=1;
GUI.DrawTexture(new Rect(Screen.width/2-180*scal,Screen.height/2-100*scal,360*scal,200*scal),control_look.passed,ScaleMode.StretchToFill);

// Touch y counts from the bottom and is flipped to GUI space; the PLAY area reaches 40 px left and
// 20 px right of its 40 px label, and 20 px above and below it.
for(int ll=0;ll<Input.touchCount;ll++){
if(Input.GetTouch(ll).position.x<Screen.width/2+90*scal+60){
if(Input.GetTouch(ll).position.x>Screen.width/2+90*scal-40){
if(Screen.height-Input.GetTouch(ll).position.y>Screen.height/2+100*scal-40*scal-20){
if(Screen.height-Input.GetTouch(ll).position.y<Screen.height/2+100*scal-40*scal+60){
// Only Charactera applies PLAY; other soldiers skip to the next touch.
if(transform.name.Equals("Charactera")){
if(lever<11){
lever++;
}
wave=0;

int lever1=PlayerPrefs.GetInt("lever");
 if(gamemode==1){
       lever1=PlayerPrefs.GetInt("leverz");
       }
       
      if(MainMenu.scenekind==1){
      if(gamemode==0){
       lever1=PlayerPrefs.GetInt("lever1");
       }else{
       lever1=PlayerPrefs.GetInt("lever1z");
       }
      }
      
      if(lever>lever1){
      if(MainMenu.scenekind==0){
       if(gamemode==0){
       PlayerPrefs.SetInt("lever",lever);
       }else{
       PlayerPrefs.SetInt("leverz",lever);
       }
      }else if(MainMenu.scenekind==1){
        if(gamemode==0){
        PlayerPrefs.SetInt("lever1",lever);
        }else{
        PlayerPrefs.SetInt("lever1z",lever);
        }
      }
      }


// dead_amery is still above 300 and wave is 0, so relife respawns everyone next; passflag keeps
// that respawn from advancing the wave.
passflag=1;
time=0;
headhot=0;
kill=0;
levergolden=0;
hadpass=0;
break;
}
continue;
}
}
}
}

// MENU uses the same area around the left label and answers in any soldier drawing the pass
// screen.
if(Input.GetTouch(ll).position.x<Screen.width/2-90*scal+60){
if(Input.GetTouch(ll).position.x>Screen.width/2-90*scal-40){
if(Screen.height-Input.GetTouch(ll).position.y>Screen.height/2+100*scal-40*scal-20){
if(Screen.height-Input.GetTouch(ll).position.y<Screen.height/2+100*scal-40*scal+60){
hadpass=0;
wave=0;
Application.LoadLevel(0);
}
}
}
}
}



TConfig=new GUIStyle();
TConfig.normal.background= null;
TConfig.alignment = TextAnchor.MiddleRight;
TConfig.normal.textColor = new Color(1,1,1);
TConfig.fontSize=(int)(20*MainMenu.ScreenScaleX);
TConfig.font=font;
GUI.Button (new Rect (Screen.width/2-40,Screen.height/2,40,40), "HEADSHOTS:",TConfig);
TConfig.alignment = TextAnchor.MiddleLeft;
TConfig.fontSize=(int)(35*MainMenu.ScreenScaleX);
GUI.Button (new Rect (Screen.width/2,Screen.height/2,40,40), ""+headhot,TConfig);

TConfig.alignment = TextAnchor.MiddleRight;
TConfig.fontSize=(int)(20*MainMenu.ScreenScaleX);
GUI.Button (new Rect (Screen.width/2-40,Screen.height/2-20*MainMenu.ScreenScaleX,40,40), "TIME:",TConfig);
TConfig.alignment = TextAnchor.MiddleLeft;
TConfig.fontSize=(int)(35*MainMenu.ScreenScaleX);
GUI.Button (new Rect (Screen.width/2,Screen.height/2-20*MainMenu.ScreenScaleX,40,40), ""+time/60,TConfig);

TConfig.alignment = TextAnchor.MiddleRight;
TConfig.fontSize=(int)(20*MainMenu.ScreenScaleX);
GUI.Button (new Rect (Screen.width/2-40,Screen.height/2-40*MainMenu.ScreenScaleX,40,40), "KILLED:",TConfig);
TConfig.alignment = TextAnchor.MiddleLeft;
TConfig.fontSize=(int)(35*MainMenu.ScreenScaleX);
GUI.Button (new Rect (Screen.width/2,Screen.height/2-40*MainMenu.ScreenScaleX,40,40), ""+kill,TConfig);

TConfig.alignment = TextAnchor.MiddleRight;
TConfig.fontSize=(int)(20*MainMenu.ScreenScaleX);
GUI.Button (new Rect (Screen.width/2-40,Screen.height/2+20*MainMenu.ScreenScaleX,40,40), "GOLDENS:",TConfig);
TConfig.alignment = TextAnchor.MiddleLeft;
TConfig.fontSize=(int)(35*MainMenu.ScreenScaleX);
GUI.Button (new Rect (Screen.width/2,Screen.height/2+20*MainMenu.ScreenScaleX,40,40), ""+levergolden,TConfig);

TConfig.alignment = TextAnchor.MiddleCenter;
TConfig.fontSize=(int)(30*MainMenu.ScreenScaleX);
GUI.Button (new Rect (Screen.width/2-20,Screen.height/2-70*MainMenu.ScreenScaleX,40,40), "PASS!",TConfig);

TConfig.fontSize=(int)(25*MainMenu.ScreenScaleX);
GUI.Button (new Rect (Screen.width/2-90*scal,Screen.height/2+100*scal-40*scal,40,40), "MENU",TConfig);
GUI.Button (new Rect (Screen.width/2+90*scal,Screen.height/2+100*scal-40*scal,40,40), "PLAY",TConfig);
}
}
}
drawhud();
}

void detecthitnpc(){
RaycastHit shot;
Vector2 pos=new Vector2(Screen.width/2,Screen.height/2);
Camera camera_a;
if(camera.isActiveAndEnabled){
camera_a=camera;
}else{
camera_a=camera1;
}

// The active camera is moved to the main camera's position for the cast, so the ray starts there
// even when scoped, and is restored afterwards.
Vector3 saved=camera_a.transform.position;
camera_a.transform.position=camera.transform.position;
if(Physics.Raycast(camera_a.ScreenPointToRay(pos),out shot,5000,(1<<8)|(1<<9))){

hitname=shot.transform.name;
hits=shot.point;
// fired is shared, so every soldier tests the same shot and only the one named by the hit takes
// damage.
if(hitname.Equals(npcarry[0].name)&&fired==1&&npcarry[0].life>=0){

Vector3 target = shot.normal; 
float step = speed * Time.deltaTime; 

Vector3 rotatTowards=Vector3.RotateTowards(blood.transform.forward,target,step,0);

blood.transform.rotation=Quaternion.LookRotation(rotatTowards);

blood.transform.position=shot.point;
HitParticleEffect.havedhit=1;

if(npcarry[0].life>=0){
sound.enemy=1;
 ty=shot.point.y;
  // A hit less than 2 units above the soldier's origin is a body hit: life -2 and 4 gold; higher
  // is a headshot that sets life to -2 for 2 gold. From life 4, body hits go 4, 2, 0, -2, so the
  // third kills, as 0 still counts as alive.
  if(shot.point.y-transform.position.y<2){
  npcarry[0].state=1;
   npcarry[0].life-=2;
   MainMenu.golden=MainMenu.golden+4;
   levergolden=levergolden+4;
  }else{
   npcarry[0].state=1;
   npcarry[0].life=-2;
    MainMenu.golden=MainMenu.golden+2;
    levergolden=levergolden+2;
    sound.headsound=1;
   headhot++;
  }
  if(npcarry[0].life<0){
     kill++;
   }
}
}
}
camera_a.transform.position=saved;
if(npcarry[0].life<0){
npcarry[0].state=2;
characterController.radius=0;
}
}

void drawhud(){
// 20 world units map to 16*scal on the map, clamped to ±16*scal, with x negated: a soldier 10
// units along +x from the camera gives a = -8*scal.
float a=-(transform.position.x-camera.transform.position.x)/20*16*scal;
float b=(transform.position.z-camera.transform.position.z)/20*16*scal;
if(a>16*scal){
a=16*scal;
}
if(a<-16*scal){
a=-16*scal;
}
if(b>16*scal){
b=16*scal;
}
if(b<-16*scal){
b=-16*scal;
}

if(transform.name.Equals("Charactera")&&control_look.life>0&&hadpass==0){

if(control_look.aimflag==1){
GUI.color=new Color(1,1,1,1);
// The scope overlay needs gunflag 3; with any other gun, aiming is switched off.
if(animations.gunflag==3){
GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),control_look.aims,ScaleMode.StretchToFill);
}else{
control_look.aimflag=0;
}
}
GUI.DrawTexture(new Rect(60*scal-40*scal,80*scal-40*scal,80*scal,80*scal),control_look.map,ScaleMode.ScaleToFit);
GUIStyle TConfig=new GUIStyle();
TConfig.normal.background= null;
TConfig.alignment = TextAnchor.MiddleRight;
TConfig.normal.textColor = new Color(1,1,1);
TConfig.fontSize=(int)(25*MainMenu.ScreenScaleX);
TConfig.font=font;
int clips=3;

if(animations.gunflag==0){
clips=3;
}else if(animations.gunflag==1){
clips=10;
}else if(animations.gunflag==2){
clips=15;
}else{
clips=20;
}

GUI.Button (new Rect (Screen.width-44,Screen.height-44,40,40),"" +animations.bullets+ "/"  +clips,TConfig);
}
if(npcarry[0].life>=0&&control_look.life>0&&hadpass==0){
GUI.DrawTexture(new Rect(60*scal-5*scal+a,80*scal-5*scal+b,10*scal,10*scal),control_look.obj,ScaleMode.ScaleToFit);
}
if(control_look.life>0&&hadpass==0){
GUIUtility.RotateAroundPivot(control_look.rotationX,new Vector2(60*scal,80*scal));

GUI.DrawTexture(new Rect(60*scal-7*scal,80*scal-7*scal,14*scal,14*scal),control_look.me,ScaleMode.ScaleToFit);

GUIUtility.RotateAroundPivot(-control_look.rotationX,new Vector2(60*scal,80*scal));
}

if(transform.name.Equals("Charactera")&&control_look.aimflag==1){
GUI.DrawTexture(new Rect(16,Screen.height/2-65*scal,12*scal,130*scal),control_look.scals,ScaleMode.StretchToFill);

// The knob sits movedd below the top of the 130*scal bar, the same offset Update turns into scope
// distance.
GUI.DrawTexture(new Rect(16+6*scal-15*scal,Screen.height/2-65*scal+control_look.movedd,30*scal,20*scal),control_look.sbutton,ScaleMode.StretchToFill);
}
}

/// <summary>
/// Advances the timer once a frame, counts how long all soldiers stay dead, and starts the next
/// wave.
/// </summary>
void relife(){

if(dead_amery<=320){
if(wave<=2){
// Every soldier calls this each frame; only Charactera counts, so the timer keeps to the frames.
if(control_look.life>0&&transform.name.Equals("Charactera")){
time=time+1;
}
hadpass=0;
}
}


// Only Charactera counts and any living soldier resets the counter, so dead_amery counts the
// frames in which every soldier is dead.
if(npcarry[0].life<0&&gamemode==0){
if(transform.name.Equals("Charactera")){
dead_amery=dead_amery+1;
}
}else if(gamemode==0){
dead_amery=0;
passflag=0;
}
if(dead_amery>400){
dead_amery=400;
}

// The pass sound is flagged when the final stretch reaches 6 frames; after wave 2 no respawn
// follows, so the count runs on to the pass screen above 310.
if(wave>=2&&dead_amery==6){
sound.passsound=1;
}
if(wave>=2){
return;
}
// Each soldier revives itself here with life 4, its radius back and its children on layer 9,
// inside the aim ray's mask, then gets a spawn point from intalnpc; gold is saved too.
if(dead_amery>300&&gamemode==0){
foreach(Transform child in gameObject.transform){
child.gameObject.layer=9;
}
characterController.radius=0.5f;
npcarry[0].life=4;
intalnpc();

PlayerPrefs.SetInt("golden",MainMenu.golden);
if(passflag==0){
if(transform.name.Equals("Charactera")){
wave++;
}
				if(wave<3){
				wavenum=1;
				}
}
}
}

/// <summary>
/// Picks state 0 or 3 and, for scene kind 0 or 1, one of five spawn points that replaces
/// initialPosition; on scene kind 0 it also zeroes a player view angle.
/// </summary>
void intalnpc() {
if(gamemode==1){
return;
}
if(Random.Range(0,2)==0){
npcarry[0].state=0;
}else{
npcarry[0].state=3;
}
transform.position=npcarry[0].initialPosition;

if(MainMenu.scenekind==0){
  transform.position=per[Random.Range(0,5)];
 }else if(MainMenu.scenekind==1){
  transform.position=per_ocean[Random.Range(0,5)];
 }

if(MainMenu.scenekind==0){
if(gamestart!=0){
control_look.rotationX=0;
}else{
control_look.rotationY=0;
}
}
}

/// <summary>
/// Per-soldier record: state picks the clip in playanimator, life below 0 means dead, attack counts
/// the frames of a shot, and bullets, starting at 2, falls below 0 before a reload.
/// </summary>
public class npcman{
public int state;
public int life=4;
public string name=string.Empty;
public Vector3 initialPosition=Vector3.zero;
public int attack;
public int attack_per;
public int bullets=2;
}
}
