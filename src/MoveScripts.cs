/*
 * Drives the lion character each frame from the static joystick handle position and from UI button
 * callbacks. Start turns on a different set of civilian objects depending on the loaded scene
 * name. Update first sets at most one of four exclusive direction flags from the stick. It then
 * picks a single action in priority order: walk or turn, attack the first nearby civilian, a held
 * claw attack, roar, or idle. The AudioSource is switched on for attacks and roar and off at idle,
 * and the button methods only set flags that Update reads on later frames.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class MoveScripts : MonoBehaviour{
	public static MoveScripts Moveinstance;
	public virtualJoystrick joystick;
	public bool ismale1dead,ismale2dead,ismale3dead,ismale4dead,ismale5dead,ismale6dead,isfmale1dead,isfmale2dead;
	/// <summary>
	/// move is the forward and back speed in units per second; moveRotate is the forward speed used
	/// while turning, and running doubles either one.
	/// </summary>
	public float move,moveRotate;
	/// <summary>
	/// Static, so every instance shares the Animation assigned by the most recent Start.
	/// </summary>
	public static Animation anim;
	/// <summary>
	/// Radius within which Update automatically turns toward a civilian and plays the attack.
	/// </summary>
	public float distance;
	public Transform MaleCivilian1,MaleCivilian2,MaleCivilian3,MaleCivilian4,MaleCivilian5,MaleCivilian6,femaleCivilian1,femaleCivilian2;
	public MaleCivilian01 objmale;
	/// <summary>
	/// isJoystick is false while a UI button is held, which stops a centred stick from clearing the
	/// direction flags.
	/// </summary>
	bool moveahead,moveback,moveright,moveleft,run,pause,clawsAttack,isJoystick,roarBool;
	kh_joystic_Handle handle;

	public GameObject male1,male2,male3,male4,male5,male6,Fmale1,Fmale2;
	public AudioClip LionAttackSound;
	bool isPlaySound = true;

	void Start(){
		moveahead=false;
		moveback=false;
		moveright=false;
		moveleft=false;
		run=false;
		pause=false;
		roarBool=false;
		clawsAttack=false;
		isJoystick = true;
		anim=GetComponent<Animation>();
		// Each level name enables its own set of civilians; any other scene leaves them in their
		// saved active state.
		if (Application.loadedLevelName == "AngryLionLevel01") {
			male1.SetActive (true);
			male2.SetActive (true);
		}	
		if (Application.loadedLevelName == "AngryLionLevel02") {
			male1.SetActive (true);
			male3.SetActive (true);
			male4.SetActive (true);
			male5.SetActive (true);
		}
		if (Application.loadedLevelName == "AngryLionLevel03") {
			male1.SetActive (true);
			male2.SetActive (true);
			male3.SetActive (true);
			male4.SetActive (true);
			Fmale1.SetActive (true);
		}
		if (Application.loadedLevelName == "AngryLionLevel04") {
			male3.SetActive (true);
			male4.SetActive (true);
			male5.SetActive (true);
			male6.SetActive (true);
			Fmale1.SetActive(true);
			Fmale2.SetActive(true);
		}
		if (Application.loadedLevelName == "AngryLionLevel05") {
			male1.SetActive (true);
			male2.SetActive (true);
			male3.SetActive (true);
			male4.SetActive (true);
			male5.SetActive (true);
			male6.SetActive (true);
			Fmale1.SetActive (true);
			Fmale2.SetActive (true);
		}
	}


	public void OnButtonDown(){
		isJoystick = false;
	}

	public void OnButtonUp(){
		isJoystick = true;
	}
	
	void Update(){
		// The dead zone is 0.2 and x is tested before y, so a diagonal such as (0.5, 0.9) turns
		// right instead of moving forward.
		if(kh_joystic_Handle.position.x > 0.2f){
			Debug.Log("right  ");
			moveRight();
		}else if(kh_joystic_Handle.position.x < -0.2f){
			Debug.Log("left ");
			moveLeft();
		}else if(kh_joystic_Handle.position.y > 0.2f){
			Debug.Log("moving to forward ");
			moveforward();
		}else if(kh_joystic_Handle.position.y < -0.2f){
			Debug.Log("back ");
			backmove();
		}else if(isJoystick){
			moveahead=false;
			moveback=false;
			moveleft=false;
			moveright=false;
		}

		// Only one branch runs each frame, so moving always takes priority over auto attack,
		// manual attack and roar.
		if(moveahead){
			if(run){
				anim.CrossFade("run");
				// Running doubles the speed, so with move = 3 the lion covers 6 units per second.
				transform.Translate(Vector3.forward * move *2 * Time.deltaTime);
			}
			else{
				anim.CrossFade("walk");
				transform.Translate(Vector3.forward * move * Time.deltaTime);
			}
		}else if(moveback){
			anim.CrossFade("walk");
			transform.Translate(Vector3.back * move* Time.deltaTime);
		}else if(moveright){
			if(run){
				anim.CrossFade("run");
				// Turning adds 60 degrees per second of yaw, about 1.2 degrees per frame at
				// deltaTime 0.02, while moving forward at moveRotate.
				transform.Rotate(transform.rotation.x, 60f * Time.deltaTime, transform.rotation.z);
				transform.Translate(Vector3.forward * moveRotate *2 * Time.deltaTime);
			}
			else{
				anim.CrossFade("walk");
				transform.Rotate(transform.rotation.x, 60f * Time.deltaTime, transform.rotation.z);
				transform.Translate(Vector3.forward * moveRotate * Time.deltaTime);
			}
		}else if(moveleft){
			if(run){
				anim.CrossFade("run");
				transform.Rotate(transform.rotation.x, -60f * Time.deltaTime, transform.rotation.z);
				transform.Translate(Vector3.forward * moveRotate*2 * Time.deltaTime);
			}
			else{
				anim.CrossFade("walk");
				transform.Rotate(transform.rotation.x, -60f * Time.deltaTime, transform.rotation.z);
				transform.Translate(Vector3.forward * moveRotate* Time.deltaTime);
			}
		}else if(Vector3.Distance(transform.position,MaleCivilian1.position)<distance && MaleCivilian1.GetComponent<BoxCollider>().enabled)
		{
			transform.LookAt(MaleCivilian1);
			// Sound is controlled by toggling the AudioSource component on and off instead of
			// calling Play.
			gameObject.GetComponent<AudioSource> ().playOnAwake = true;
			gameObject.GetComponent<AudioSource> ().enabled = true;
			anim.CrossFade("clawsAttackCombo");
		}
		else if(Vector3.Distance(transform.position,MaleCivilian2.position)<distance && MaleCivilian2.GetComponent<BoxCollider>().enabled)
		{
			transform.LookAt(MaleCivilian2);
			gameObject.GetComponent<AudioSource> ().playOnAwake = true;
			gameObject.GetComponent<AudioSource> ().enabled = true;
			anim.CrossFade("clawsAttackCombo");
		}
		else if(Vector3.Distance(transform.position,MaleCivilian3.position)<distance && MaleCivilian3.GetComponent<BoxCollider>().enabled)
		{
			transform.LookAt(MaleCivilian3);
			gameObject.GetComponent<AudioSource> ().playOnAwake = true;
			gameObject.GetComponent<AudioSource> ().enabled = true;
			anim.CrossFade("clawsAttackCombo");
		}
		else if(Vector3.Distance(transform.position,MaleCivilian4.position)<distance && MaleCivilian4.GetComponent<BoxCollider>().enabled)
		{
			transform.LookAt(MaleCivilian4);
			gameObject.GetComponent<AudioSource> ().playOnAwake = true;
			gameObject.GetComponent<AudioSource> ().enabled = true;
			anim.CrossFade("clawsAttackCombo");
		}
		else if(Vector3.Distance(transform.position,MaleCivilian5.position)<distance && MaleCivilian5.GetComponent<BoxCollider>().enabled)
		{
			transform.LookAt(MaleCivilian5);
			gameObject.GetComponent<AudioSource> ().playOnAwake = true;
			gameObject.GetComponent<AudioSource> ().enabled = true;
			anim.CrossFade("clawsAttackCombo");
		}
		else if(Vector3.Distance(transform.position,MaleCivilian6.position)<distance && MaleCivilian6.GetComponent<BoxCollider>().enabled)
		{
			transform.LookAt(MaleCivilian6);
			gameObject.GetComponent<AudioSource> ().playOnAwake = true;
			gameObject.GetComponent<AudioSource> ().enabled = true;
			anim.CrossFade("clawsAttackCombo");
		}
		else if(Vector3.Distance(transform.position,femaleCivilian1.position)<distance && femaleCivilian1.GetComponent<BoxCollider>().enabled)
		{
			transform.LookAt(femaleCivilian1);
			gameObject.GetComponent<AudioSource> ().playOnAwake = true;
			gameObject.GetComponent<AudioSource> ().enabled = true;
			anim.CrossFade("clawsAttackCombo");
		}
		else if(Vector3.Distance(transform.position,femaleCivilian2.position)<distance && femaleCivilian2.GetComponent<BoxCollider>().enabled)
		{
			transform.LookAt(femaleCivilian2);
			gameObject.GetComponent<AudioSource> ().playOnAwake = true;
			gameObject.GetComponent<AudioSource> ().enabled = true;
			anim.CrossFade("clawsAttackCombo");
		}

		else if(clawsAttack){
			anim.Play("clawsAttackCombo");
		}
		else if(roarBool){
			anim.Play("roar");
				gameObject.GetComponent<AudioSource> ().playOnAwake = true;
				gameObject.GetComponent<AudioSource> ().enabled = true;
		}
		else{
			// Idle turns the AudioSource off, cutting any attack or roar sound.
			anim.CrossFade("idle");
			gameObject.GetComponent<AudioSource> ().playOnAwake = false;
			gameObject.GetComponent<AudioSource> ().enabled = false;
		}
		// Keeps only the yaw every frame, so a LookAt toward a civilian at a different height
		// cannot tilt the lion.
		transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, 0f);
	}

	/// <summary>
	/// Each direction setter clears the other three, so at most one direction is active at a time.
	/// </summary>
	public void moveforward(){
		moveahead=true;
		moveback=false;
		moveleft=false;
		moveright=false;
	}
	public void startrun(){
		// Each call toggles running; walking backwards ignores it.
		run=!run;
	}
	/// <summary>
	/// The stop methods clear only their own flag, so stopping one direction leaves any other that
	/// has since been set.
	/// </summary>
	public void movefstop(){
		moveahead=false;
	}
	public void backmove(){
		moveback=true;
		moveahead=false;
		moveleft=false;
		moveright=false;
	}
	public void backstop(){
		moveback=false;
	}
	public void moveRight(){
		moveright=true;
		moveahead=false;
		moveback=false;
		moveleft=false;
	}
	public void moveRightStop(){
		moveright=false;
	}
	public void moveLeft(){
		moveleft=true;
		moveahead=false;
		moveback=false;
		moveright=false;
	}
	public void moveleftstop(){
		moveleft=false;
	}
	public void exit(){
		Application.Quit();
	}
	public void clawsattackPress(){
		clawsAttack=true;
	}
	public void clawsattackStop(){
		clawsAttack=false;
	}
	public void roarStart(){
		roarBool=true;
	}
	public void roarStop(){
		roarBool=false;
	}
}
