/*
 * Drives a four-stage scripted construction scene: a device is steered with virtual arrow buttons,
 * then a stone-breaking machine, a boring machine and a mud carrier are each driven in, switched
 * on and off, and driven out. GameManager.Instance.canvasButtonsSeqNo selects which stage the
 * shared left and right button handlers act on, and each next-button handler advances it by one.
 * Most steps are chained through iTween onComplete callbacks, which iTween sends by method name to
 * this object, along with Invoke timers and one coroutine, so each stage's methods run in a fixed
 * order. Private bools and GameManager flags record progress within a stage and decide what a
 * button press does. Scene objects are looked up by name with GameObject.Find, which only finds
 * active objects.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Every tween target, button and animator is found by its exact scene name each time it is used,
/// so renaming an object in the scene makes that Find return null and the step that uses it fail.
/// </summary>
public class scene1 : MonoBehaviour {

	public GameObject LeftButton;//virtual left button

	/// <summary>
	/// Second virtual left button; it is hidden in Start and shown by enableLeft2Button once the
	/// Left panel has slid in during stage 2.
	/// </summary>
	public GameObject LeftButton_2;


	/// <summary>
	/// Sets the starting state: each machine's controls stay switched off until its stage reaches
	/// them, and the hint indicators start bobbing.
	/// </summary>
	void Start () {

		// The title text drops to y 0.77 with a bounce, and move_text_back lifts it back to 4.48
		// after 2.5 seconds.
		iTween.MoveTo(GameObject.Find ("text"), iTween.Hash ("y",0.77f, "easetype", iTween.EaseType.easeOutBounce));
		Invoke ("move_text_back",2.5f);

		LeftButton_2.SetActive(false);//virtual button on first canvas

		deviceText.gameObject.SetActive (false);
		textImage.gameObject.SetActive (false);
		offButton.gameObject.SetActive (false);

		carryMud_2.SetActive (false);

		// indicatorPos needs at least two entries; index 1 is the start spot, and pingPong moves
		// the marker between there and y 1.18 every 0.5 seconds.
		indicator.transform.position=indicatorPos[1];
		iTween.MoveTo(indicator,iTween.Hash("y",1.18f,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));

		iTween.ScaleTo (GameObject.Find ("sun"), iTween.Hash ("y", 0.90, "x", 0.90, "time", 1, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

		

		// indicator3Pos, indicator4Pos and indicator5Pos start at index 0; later steps read index
		// 1 of all three and index 2 of the first two, so the inspector arrays must be at least
		// that long.
		indicator_3.transform.position=indicator3Pos[0];
		iTween.MoveTo(indicator_3,iTween.Hash("y",3f,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));

		indicator_4.transform.position=indicator4Pos[0];
		iTween.MoveTo(indicator_4,iTween.Hash("y",3.5f,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));

		indicator_5.transform.position=indicator5Pos[0];
		iTween.MoveTo(indicator_5,iTween.Hash("y",3.56f,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));

		// All three machines' on and off buttons start disabled, and each off button is also made
		// fully transparent (alpha 0), which is how this class hides and shows sprites throughout.
		GameObject.Find ("stone_on_button").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find ("stone_off_button").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find ("stone_off_button").GetComponent<SpriteRenderer> ().color = new Color(1, 1, 1, 0);

		// Animators are disabled so the nob, drill, mud and signal animations stay still until
		// their step enables them.
		GameObject.Find ("nob").GetComponent<Animator>().enabled=false;

		GameObject.Find ("drill_on_button").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find ("drill_off_button").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find ("drill_off_button").GetComponent<SpriteRenderer> ().color = new Color(1, 1, 1, 0);

		GameObject.Find ("boring_mud").GetComponent<Animator>().enabled=false;

		GameObject.Find ("dril").GetComponent<Animator>().enabled=false;

		GameObject.Find ("carry_on_button").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find ("carry_off_button").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find ("carry_off_button").GetComponent<SpriteRenderer> ().color = new Color(1, 1, 1, 0);

		GameObject.Find ("green_signal").GetComponent<Animator>().enabled=false;
		GameObject.Find ("red_signal").GetComponent<Animator>().enabled=false;

		// The wheels are named wheel (0) to wheel (4); the same five names are looped over
		// wherever the boring machine moves.
		for(int i=0;i<=4;i++)
		GameObject.Find ("wheel ("+i+")").GetComponent<Animator>().enabled=false;
	}

	void move_text_back(){
		
		iTween.MoveTo(GameObject.Find ("text"),iTween.Hash("y",4.48f,"easetype",iTween.EaseType.easeOutBounce));
	}

	/// <summary>
	/// Starts true and is not changed in this class, so every stage 3 left press enables the wheel
	/// animators.
	/// </summary>
	private bool BoringMchineWheels=true;

	/// <summary>
	/// Cleared when the carrier reaches its on-button spot, so later stage 4 left presses move it
	/// without spinning tyre_3 and tyre_4.
	/// </summary>
	private bool CarryMchineWheels=true;

	void Update(){
		
		// Escape loads the level whose build index is one below the current one.
		if (Input.GetKeyDown (KeyCode.Escape)) {

			Application.LoadLevel (Application.loadedLevel-1);
		}
	}

	/* Canvas sequence 1*/
	public void machineOnButton(){

		// Setting device_move_1 is what lets the arrow handlers move Device; the first indicator
		// is replaced by indicator2, which bobs toward y -0.77.
		button_sound.Play ();
		GameManager.Instance.device_move_1 = true;

		offButton.gameObject.SetActive (true);

		textImage.gameObject.SetActive (true);
		deviceText.gameObject.SetActive (true);

		indicator.SetActive(false);

		indicator2.gameObject.SetActive(true);
		iTween.MoveTo(indicator2,iTween.Hash("y",-0.77f,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}

	/// <summary>
	/// Shared handler for pressing the left virtual button. The branch it takes depends on
	/// canvasButtonsSeqNo, and the matching left_button_release stops what it starts.
	/// </summary>
	public void left_button_press(){
		
		button_sound.Play ();
		if (GameManager.Instance.canvasButtonsSeqNo == 1  && GameManager.Instance.device_move_1) {
			iTween.Resume (GameObject.Find ("Device"));
			// Device is tweened toward x -4.5 at 2 units per second, so the longer the button is
			// held, the further it moves.
			iTween.MoveTo (GameObject.Find ("Device"), iTween.Hash ("x", -4.5, "easetype", iTween.EaseType.linear, "speed", 2));
		} 

		if (GameManager.Instance.canvasButtonsSeqNo == 2) {
			
			truck_sound.Play ();
			iTween.MoveTo (GameObject.Find ("stone_break_machine"), iTween.Hash ("x", 0.43, "easetype", iTween.EaseType.linear, "speed", 2));
			// The camera pans back to x 0 alongside the machine. Both move at speed 2, so from the
			// stage start (camera at 9.45, machine at 10) the camera covers 9.45 units in about
			// 4.7 s and the machine covers 9.57 in about 4.8 s. The camera's arrival fires
			// enableStoneMachineOnButton.
			iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x",0f, "easetype", iTween.EaseType.linear, "speed", 2,"onComplete","enableStoneMachineOnButton","onCompleteTarget",this.gameObject));
			// MoveStoneMachine is cleared by enableStoneMachineOnButton and set again by
			// stoneMachineOffButton, so the tyres spin only while approaching and while leaving.
			if (GameManager.Instance.MoveStoneMachine) {
				iTween.RotateBy (GameObject.Find ("tyre_1"), iTween.Hash ("z", 90, "easetype", iTween.EaseType.linear, "speed", 150, "looptype", iTween.LoopType.loop));
				iTween.RotateBy (GameObject.Find ("tyre_2"), iTween.Hash ("z", 90, "easetype", iTween.EaseType.linear, "speed", 150, "looptype", iTween.LoopType.loop));	
			}

			// Set only by stoneMachineOffButton; after that, the press drives the machine left to
			// x -9.19, and its arrival calls enableNext2Button.
			if (stoneMachineMove_2) {
				
				truck_sound_2.Play ();
				indicator_3.SetActive(false);

				iTween.MoveTo (GameObject.Find ("stone_break_machine"), iTween.Hash ("x", -9.19, "easetype", iTween.EaseType.linear, "speed", 2,"oncomplete","enableNext2Button","onCompleteTarget",this.gameObject));//-9.19
				iTween.RotateBy (GameObject.Find ("tyre_1"), iTween.Hash ("z", 90, "easetype", iTween.EaseType.linear, "speed", 150, "looptype", iTween.LoopType.loop));
				iTween.RotateBy (GameObject.Find ("tyre_2"), iTween.Hash ("z", 90, "easetype", iTween.EaseType.linear, "speed", 150, "looptype", iTween.LoopType.loop));
				
			}
		}

		if (GameManager.Instance.canvasButtonsSeqNo == 3) {

			truck_sound.Play ();
			iTween.MoveTo (GameObject.Find ("BoringMachine"), iTween.Hash ("x", -8.29, "easetype", iTween.EaseType.linear, "speed", 2));
			iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x",0f, "easetype", iTween.EaseType.linear, "speed", 2,"onComplete","enableBoringMachineOnButton","onCompleteTarget",this.gameObject));

			if(BoringMchineWheels){
				for(int i=0;i<=4;i++)
					GameObject.Find ("wheel ("+i+")").GetComponent<Animator>().enabled=true;
			}

			// Set only by drillOffButton; after drilling, the press drives the boring machine out
			// to x -16.4 and enableNext3Button runs on arrival, with the wheels spun by iTween
			// instead of their animators.
			if (BorinfMachineMove2) {
				truck_sound_2.Play();
				iTween.MoveTo (GameObject.Find ("BoringMachine"), iTween.Hash ("x", -16.4, "easetype", iTween.EaseType.linear, "speed", 2,"oncomplete","enableNext3Button","onCompleteTarget",this.gameObject));
				for(int i=0;i<=4;i++)
					iTween.RotateBy (GameObject.Find ("wheel ("+i+")"), iTween.Hash ("z",90, "easetype", iTween.EaseType.linear, "speed", 150, "looptype", iTween.LoopType.loop));

				indicator_4.SetActive(false);

			}
		}

		if (GameManager.Instance.canvasButtonsSeqNo == 4) {

			truck_sound.Play ();
			iTween.MoveTo (GameObject.Find ("carry_machine"), iTween.Hash ("x", 2.83f, "easetype", iTween.EaseType.linear, "speed", 2f));
			iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x",0f, "easetype", iTween.EaseType.linear, "speed", 2f,"onComplete","enableCarryMachineOnButton","onCompleteTarget",this.gameObject));

			if (CarryMchineWheels) {
				iTween.RotateBy (GameObject.Find ("tyre_3"), iTween.Hash ("z", 90, "easetype", iTween.EaseType.linear, "speed", 150, "looptype", iTween.LoopType.loop));
				iTween.RotateBy (GameObject.Find ("tyre_4"), iTween.Hash ("z", 90, "easetype", iTween.EaseType.linear, "speed", 150, "looptype", iTween.LoopType.loop));
			}
		}
	}

	/// <summary>
	/// Releasing stops the tweens and sounds the matching press started for the current stage, so
	/// holding the button is what keeps a machine moving; the next press starts a new speed-based
	/// MoveTo from wherever it stopped.
	/// </summary>
	public void left_button_release(){

		if (GameManager.Instance.canvasButtonsSeqNo == 1) {
			iTween.Stop (GameObject.Find ("Device"));
		}

		if (GameManager.Instance.canvasButtonsSeqNo == 2) {

			truck_sound.Stop ();
			truck_sound_2.Stop ();

			iTween.Stop (GameObject.Find ("stone_break_machine"));
			iTween.Stop (GameObject.Find ("tyre_1"));
			iTween.Stop (GameObject.Find ("tyre_2"));
			iTween.Stop (GameObject.Find ("tk2dCamera"));
		} if (GameManager.Instance.canvasButtonsSeqNo == 3) {

			truck_sound.Stop ();
			truck_sound_2.Stop ();
			iTween.Stop (GameObject.Find ("BoringMachine"));
			iTween.Stop (GameObject.Find ("tk2dCamera"));

			// Both the wheel animators from the approach and the iTween rotations from the exit
			// move are stopped, since either may be running.
			for (int i = 0; i <= 4; i++)
				GameObject.Find ("wheel (" + i + ")").GetComponent<Animator> ().enabled = false;
			for (int i = 0; i <= 4; i++)
				iTween.Stop (GameObject.Find ("wheel (" + i + ")"));
		}
		if (GameManager.Instance.canvasButtonsSeqNo == 4) {

			truck_sound.Stop ();
			truck_sound_2.Stop ();

			iTween.Stop (GameObject.Find ("carry_machine"));
			iTween.Stop (GameObject.Find ("tyre_3"));
			iTween.Stop (GameObject.Find ("tyre_4"));
			iTween.Stop (GameObject.Find ("tk2dCamera"));
		}
	}


	/// <summary>
	/// Until carryMachine is set, this moves Device right to x 4.5 in stage 1. Once
	/// enableCarryMachineMoveBack sets it, the press instead drives the carrier to x 12 with the
	/// camera following to 9.45, and enableNextButton4 runs when the carrier arrives.
	/// </summary>
	public void right_button_press(){
		
		button_sound.Play ();
		if (!carryMachine  && GameManager.Instance.canvasButtonsSeqNo == 1 && GameManager.Instance.device_move_1) {
			iTween.Resume (GameObject.Find ("Device"));
			iTween.MoveTo (GameObject.Find ("Device"), iTween.Hash ("x", 4.5, "easetype", iTween.EaseType.linear, "speed", 2));
		}


		if (carryMachine) {

			truck_sound.Play ();
			iTween.MoveTo (GameObject.Find ("carry_machine"), iTween.Hash ("x", 12, "easetype", iTween.EaseType.linear, "speed", 2,"oncomplete","enableNextButton4","onCompleteTarget",this.gameObject));
			iTween.RotateBy (GameObject.Find ("tyre_3"), iTween.Hash ("z", -90, "easetype", iTween.EaseType.linear, "speed", 150, "looptype", iTween.LoopType.loop));
			iTween.RotateBy (GameObject.Find ("tyre_4"), iTween.Hash ("z", -90, "easetype", iTween.EaseType.linear, "speed", 150, "looptype", iTween.LoopType.loop));
			iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", 9.45, "easetype", iTween.EaseType.linear, "speed",2,"onComplete","abc","onCompleteTarget",this.gameObject));

		}
	}

	/// <summary>
	/// Mirrors right_button_press; truck_sound is the only sound it stops.
	/// </summary>
	public void right_button_release(){

		if (!carryMachine && GameManager.Instance.canvasButtonsSeqNo == 1) {
			iTween.Stop (GameObject.Find ("Device"));
		}

		if (carryMachine) {

			truck_sound.Stop ();

			iTween.Stop (GameObject.Find ("carry_machine"));
			iTween.Stop (GameObject.Find ("tyre_3"));
			iTween.Stop (GameObject.Find ("tyre_4"));
			iTween.Stop (GameObject.Find ("tk2dCamera"));
		}
	}

	/// <summary>
	/// Up and down act only after machineOnButton; y 2.4 and y -0.35 are Device's vertical targets.
	/// </summary>
	public void up_button_press(){

		button_sound.Play ();
		if (GameManager.Instance.device_move_1) {
			iTween.Resume (GameObject.Find ("Device"));
			iTween.MoveTo (GameObject.Find ("Device"), iTween.Hash ("y", 2.4, "easetype", iTween.EaseType.linear, "speed", 2));
		}
	}

	/// <summary>
	/// Stops Device's tweens whether or not the press moved it.
	/// </summary>
	public void up_button_release(){
		iTween.Stop (GameObject.Find ("Device"));
	}

	public void down_button_press(){

		button_sound.Play ();
		if (GameManager.Instance.device_move_1) {
			iTween.Resume (GameObject.Find ("Device"));
			iTween.MoveTo (GameObject.Find ("Device"), iTween.Hash ("y", -0.35, "easetype", iTween.EaseType.linear, "speed", 2));
		}
	}

	public void down_button_release(){
		iTween.Stop (GameObject.Find ("Device"));
	}

	/// <summary>
	/// Ends stage 1: hides Device, sets the stage to 2, slides next_1 away to x -7.57 and pans the
	/// camera over 2 seconds to x 9.45, where moveStoneMachineInScene brings in the next machine.
	/// </summary>
	private void nextButton(){

		GameObject.Find ("Device").SetActive (false);

		GameManager.Instance.canvasButtonsSeqNo = 2;
		iTween.MoveTo(GameObject.Find ("next_1"),iTween.Hash("x",-7.57,"easetype",iTween.EaseType.easeInBounce));
		iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x",9.45f,"easetype",iTween.EaseType.linear,"time",2,"oncomplete","moveStoneMachineInScene","onCompleteTarget",this.gameObject));

	}

	/// <summary>
	/// Shows text_2 with its narration sound, drives the stone machine to x 10, and spins both
	/// tyres with looping RotateTo until stopeTyreAnim stops them on arrival.
	/// </summary>
	private void moveStoneMachineInScene(){

		iTween.MoveTo(GameObject.Find ("text_2"), iTween.Hash ("y",0.77f, "easetype", iTween.EaseType.easeOutBounce));
		digging_sound_TEXT.Play();
		Invoke ("move_text_back_2",2.5f);
		truck_sound.Play();
		iTween.MoveTo(GameObject.Find ("stone_break_machine"), iTween.Hash ("x", 10f, "easetype", iTween.EaseType.linear, "speed", 2,"oncomplete","stopeTyreAnim","onCompleteTarget",this.gameObject));
		iTween.RotateTo (GameObject.Find ("tyre_1"), iTween.Hash ("z", 180, "easetype", iTween.EaseType.linear, "time", 2, "looptype", iTween.LoopType.loop));
		iTween.RotateTo (GameObject.Find ("tyre_2"), iTween.Hash ("z", 180, "easetype", iTween.EaseType.linear, "time", 2, "looptype", iTween.LoopType.loop));

	}

	void move_text_back_2(){

		iTween.MoveTo(GameObject.Find ("text_2"),iTween.Hash("y",4.48f,"easetype",iTween.EaseType.easeOutBounce));
	}

	/// <summary>
	/// Once the machine has arrived, the Left panel slides to local x 2.02, and enableLeft2Button
	/// then reveals the second left button so stage 2 driving can begin.
	/// </summary>
	void stopeTyreAnim(){
		truck_sound.Stop();
		iTween.Stop (GameObject.Find ("tyre_1"));
		iTween.Stop (GameObject.Find ("tyre_2"));


		iTween.MoveTo (GameObject.Find ("Left"), iTween.Hash ("x",2.02f,"islocal",true,"easetype",iTween.EaseType.easeInBounce,"oncomplete","enableLeft2Button","onCompleteTarget",this.gameObject));

	}

	void enableLeft2Button(){
		LeftButton_2.SetActive (true);
	}

	/// <summary>
	/// Runs when the camera reaches x 0 in stage 2; indicator_3 moves to position 1 over the on
	/// button, and that button's tk2dButton is enabled here for the first time.
	/// </summary>
	void enableStoneMachineOnButton(){

		truck_sound.Stop();

		GameManager.Instance.MoveStoneMachine = false;

		indicator_3.transform.position=indicator3Pos[1];
		iTween.MoveTo (indicator_3, iTween.Hash ("y", 2.21f, "time", 0.5, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

		GameObject.Find ("stone_on_button").GetComponent<tk2dButton>().enabled=true;
	}

	/// <summary>
	/// Hides the left button so the machine can't be driven while it works, swaps the on and off
	/// sprites by alpha, and disables the on button's tk2dButton and collider so it can't fire
	/// twice. It then rotates machine_top to z 0 over 2 seconds before startStoneDiging.
	/// </summary>
	void StoneMachineOnButton(){

		button_sound.Play();

		LeftButton.SetActive (false);//virtual left button

		indicator_3.transform.position=indicator3Pos[0];
		iTween.MoveTo (indicator_3, iTween.Hash ("y", 3.1f, "time", 0.5, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

		GameObject.Find ("stone_off_button").GetComponent<SpriteRenderer> ().color = new Color(1, 1, 1, 1);
		GameObject.Find ("stone_on_button").GetComponent<SpriteRenderer> ().color = new Color(1, 1, 1, 0);

		GameObject.Find ("stone_on_button").GetComponent<tk2dButton>().enabled=false;

		GameObject.Find ("stone_on_button").GetComponent<BoxCollider> ().enabled = false;

		iTween.RotateTo (GameObject.Find ("machine_top"), iTween.Hash ("z", 0, "easetype", iTween.EaseType.linear, "time", 2,"onComplete","startStoneDiging","onCompleteTarget",this.gameObject));
	}

	/// <summary>
	/// Digging lasts 5 seconds: stone_mud scales up to 1 over the same 5 seconds that the Invoke
	/// waits before calling stopeDiging.
	/// </summary>
	void startStoneDiging(){
		digging_sound.Play();
		Dust_Particle.Play();
		GameObject.Find ("nob").GetComponent<Animator> ().enabled=true;

		iTween.ScaleTo (GameObject.Find ("stone_mud"), iTween.Hash ("x", 1, "y",1, "easetype", iTween.EaseType.linear, "time", 5));

		Invoke ("stopeDiging", 5);
	}

	/// <summary>
	/// Ends digging, enables the off button and points indicator_3 at it.
	/// </summary>
	void stopeDiging(){
		digging_sound.Stop();
		Dust_Particle.Stop();
		GameObject.Find ("nob").GetComponent<Animator> ().enabled=false;

		GameObject.Find ("stone_off_button").GetComponent<tk2dButton>().enabled=true;

		indicator_3.transform.position=indicator3Pos[1];
		iTween.MoveTo (indicator_3, iTween.Hash ("y", 2.22f, "time", 0.5, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}

	/// <summary>
	/// Lifts machine_top back to z -20.22, restores the left button, and sets both
	/// stoneMachineMove_2 and MoveStoneMachine, so the next left press drives the machine out with
	/// spinning tyres; indicator_3 moves to position 2.
	/// </summary>
	void stoneMachineOffButton(){

		button_sound.Play();

		LeftButton.SetActive (true);//virtual left button

		iTween.RotateTo (GameObject.Find ("machine_top"), iTween.Hash ("z", -20.22f, "easetype", iTween.EaseType.linear, "time", 2));

		stoneMachineMove_2 = true;

		GameManager.Instance.MoveStoneMachine = true;

		indicator_3.transform.position=indicator3Pos[2];
		iTween.MoveTo (indicator_3, iTween.Hash ("y", -0.78f, "time", 0.5, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}

	/// <summary>
	/// Reached when the stone machine arrives at x -9.19; it hides the machine with alpha 0 and
	/// slides next_2 in to x -3.41.
	/// </summary>
	void enableNext2Button(){

		scene_complt_sound.Play();
		scene_complt_Particle.Play();
		truck_sound_2.Stop();
		GameObject.Find ("stone_break_machine").GetComponent<SpriteRenderer> ().color = new Color(1, 1, 1, 0);
		iTween.MoveTo(GameObject.Find ("next_2"), iTween.Hash ("x", -3.41f, "easetype", iTween.EaseType.easeInBounce));
	}

	/// <summary>
	/// Same pattern as nextButton, for stage 3; the left button stays hidden until stopeWheelAnim
	/// shows it again after the boring machine has driven in.
	/// </summary>
	private void next2Button(){

		truck_smoke_1.Stop();

		GameManager.Instance.canvasButtonsSeqNo = 3;
		LeftButton.SetActive (false);
		iTween.MoveTo(GameObject.Find ("next_2"),iTween.Hash("x",-7.57,"easetype",iTween.EaseType.easeInBounce));
		iTween.MoveTo(GameObject.Find ("tk2dCamera"),iTween.Hash("x",9.45,"easetype",iTween.EaseType.linear,"time",2f,"onComplete","moveBoringMachineInScene","onCompleteTarget",this.gameObject));//x=9.45
	}

	/// <summary>
	/// The boring machine's five wheels are turned by their animators, not by iTween, while it
	/// drives to x 1.15.
	/// </summary>
	void moveBoringMachineInScene(){

		iTween.MoveTo(GameObject.Find ("text_3"), iTween.Hash ("y",0.77f, "easetype", iTween.EaseType.easeOutBounce));
		drill_sound_TEXT.Play();
		Invoke ("move_text_back_3",2.5f);

		truck_sound.Play();

		iTween.MoveTo(GameObject.Find ("BoringMachine"), iTween.Hash ("x", 1.15f, "easetype", iTween.EaseType.linear, "speed", 2,"oncomplete","stopeWheelAnim","onCompleteTarget",this.gameObject));

		for(int i=0;i<=4;i++)
			GameObject.Find ("wheel ("+i+")").GetComponent<Animator>().enabled=true;

	}



	void move_text_back_3(){

		iTween.MoveTo(GameObject.Find ("text_3"),iTween.Hash("y",4.48f,"easetype",iTween.EaseType.easeOutBounce));
	}

	void stopeWheelAnim(){

		truck_sound.Stop();

		LeftButton.SetActive (true);//virtual left button

		for(int i=0;i<=4;i++)
			GameObject.Find ("wheel ("+i+")").GetComponent<Animator>().enabled=false;
	}

	/// <summary>
	/// Runs when the camera reaches x 0 in stage 3: it enables the drill on button, points
	/// indicator_4 at it, and switches off the wheel animators that the stage 3 left press started.
	/// </summary>
	void enableBoringMachineOnButton(){

		truck_sound.Stop();

		indicator_4.transform.position=indicator4Pos[1];
		iTween.MoveTo (indicator_4, iTween.Hash ("y", 1.93f, "time", 0.5, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));


		GameObject.Find ("drill_on_button").GetComponent<tk2dButton>().enabled=true;

		for(int i=0;i<=4;i++)
			GameObject.Find ("wheel ("+i+")").GetComponent<Animator>().enabled=false;
	}

	/// <summary>
	/// Works like StoneMachineOnButton: it hides the left button, swaps the sprites and disables
	/// the on button, then lowers dril to local y -2.53 over 2 seconds before startDrilAnim.
	/// </summary>
	void drillOnButton(){

		button_sound.Play();

		LeftButton.SetActive (false);//virtual left button

		indicator_4.transform.position=indicator4Pos[0];
		iTween.MoveTo (indicator_4, iTween.Hash ("y", 3.55f, "time", 0.5, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

		GameObject.Find ("drill_on_button").GetComponent<tk2dButton>().enabled=false;

		GameObject.Find ("drill_on_button").GetComponent<BoxCollider> ().enabled = false;

		GameObject.Find ("drill_on_button").GetComponent<SpriteRenderer> ().color = new Color(1, 1, 1, 0);
		GameObject.Find ("drill_off_button").GetComponent<SpriteRenderer> ().color = new Color(1, 1, 1, 1);

		iTween.MoveTo (GameObject.Find ("dril"), iTween.Hash ("y", -2.53f,"islocal",true, "easetype", iTween.EaseType.linear, "time", 2,"onComplete","startDrilAnim","onCompleteTarget",this.gameObject));
	}

	/// <summary>
	/// The drill bounces between local y -2.53 and -2.14 at speed 0.5, and FILL, started here,
	/// decides when drilling ends.
	/// </summary>
	void startDrilAnim(){
		
		Dust_Particle_2.Play();
		drill_sound.Play();
		GameObject.Find ("dril").GetComponent<Animator> ().enabled=true;

		GameObject.Find ("boring_mud").GetComponent<Animator> ().enabled=true;

		iTween.MoveTo (GameObject.Find ("dril"), iTween.Hash ("y",-2.14f,"islocal",true,"easetype", iTween.EaseType.linear,"speed",0.5f, "looptype", iTween.LoopType.pingPong));
		StartCoroutine (FILL ());

	}

	/// <summary>
	/// Called only at the end of FILL; it stops the drill sound and enables and shows the drill off
	/// button.
	/// </summary>
	void stopDrilAnim(){

		drill_sound.Stop();

		indicator_4.transform.position=indicator4Pos[1];
		iTween.MoveTo (indicator_4, iTween.Hash ("y", 1.94f, "time", 0.5, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

		GameObject.Find ("drill_off_button").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find ("drill_off_button").GetComponent<SpriteRenderer> ().color = new Color(1, 1, 1, 1);
	}


	/// <summary>
	/// Fills carry_mud's Image one step per frame, since WaitForSeconds(0) yields for about a
	/// frame. Starting at 0.01 and adding 0.001 per step, the value reaches 1.0 at about step 990,
	/// and Image clamps fillAmount to 1, so the bar is full for the last few frames. After all 1000
	/// steps stopDrilAnim runs, so how long drilling takes depends on frame rate.
	/// </summary>
	IEnumerator FILL(){
		
		float fill_amnt=0.01f;

		for (int i = 0; i < 1000; i++) {


			GameObject.Find ("carry_mud").GetComponent<Image> ().fillAmount = fill_amnt;
			fill_amnt += 0.001f;
			yield return new WaitForSeconds (0f);
		}

		stopDrilAnim ();
	}

	/// <summary>
	/// Swaps carryMud_1 for carryMud_2 and sets BorinfMachineMove2 so the next left press drives
	/// the boring machine out. It stops the dust and the drill animator and raises dril back to
	/// local y -2.14.
	/// </summary>
	void drillOffButton(){

		button_sound.Play();

		LeftButton.SetActive (true);//virtual left button

		carryMud_2.SetActive (true);
		carryMud_1.SetActive (false);

		BorinfMachineMove2 = true;
		Dust_Particle_2.Stop();
		GameObject.Find ("dril").GetComponent<Animator> ().enabled=false;

		indicator_4.transform.position=indicator4Pos[2];
		iTween.MoveTo (indicator_4, iTween.Hash ("y", -0.82f, "time", 0.5, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

		GameObject.Find ("drill_off_button").GetComponent<tk2dButton>().enabled=false;

		GameObject.Find ("drill_on_button").GetComponent<SpriteRenderer> ().color = new Color(1, 1, 1, 1);
		GameObject.Find ("drill_off_button").GetComponent<SpriteRenderer> ().color = new Color(1, 1, 1, 0);

		iTween.MoveTo (GameObject.Find ("dril"), iTween.Hash ("y", -2.14f,"islocal",true, "easetype", iTween.EaseType.linear, "time", 2,"onComplete","abc","onCompleteTarget",this.gameObject));

	}

	/// <summary>
	/// Reached when the boring machine arrives at x -16.4; it slides next_3 in.
	/// </summary>
	void enableNext3Button(){
		scene_complt_sound.Play();
		scene_complt_Particle.Play();
		truck_sound_2.Stop();
		iTween.MoveTo(GameObject.Find ("next_3"), iTween.Hash ("x", -3.41f, "easetype", iTween.EaseType.easeInBounce));
	}

	/// <summary>
	/// Starts stage 4 the same way: it sets the stage to 4, hides the left button, and pans the
	/// camera to x 9.45, after which moveCarryMachineInScene runs.
	/// </summary>
	private void next3Button(){

		truck_smoke_2.Stop();

		GameManager.Instance.canvasButtonsSeqNo = 4;

		LeftButton.SetActive (false);
		iTween.MoveTo(GameObject.Find ("next_3"),iTween.Hash("x",-7.57,"easetype",iTween.EaseType.easeInBounce));

		iTween.MoveTo(GameObject.Find ("tk2dCamera"),iTween.Hash("x",9.45,"easetype",iTween.EaseType.linear,"time",2,"onComplete","moveCarryMachineInScene","onCompleteTarget",this.gameObject));//x=9.45
	}

	/// <summary>
	/// Drives the carrier to x 12.32 with looping tyre rotations, which stopeTyreAnim2 stops on
	/// arrival.
	/// </summary>
	void moveCarryMachineInScene(){

		iTween.MoveTo(GameObject.Find ("text_4"), iTween.Hash ("y",0.77f, "easetype", iTween.EaseType.easeOutBounce));
		carry_sound_TEXT.Play();
		Invoke ("move_text_back_4",2.5f);

		truck_sound.Play();

		iTween.MoveTo(GameObject.Find ("carry_machine"), iTween.Hash ("x", 12.32, "easetype", iTween.EaseType.linear, "speed", 2,"oncomplete","stopeTyreAnim2","onCompleteTarget",this.gameObject));

		iTween.RotateTo (GameObject.Find ("tyre_3"), iTween.Hash ("z", 180, "easetype", iTween.EaseType.linear,"time",2,"looptype",iTween.LoopType.loop));
		iTween.RotateTo (GameObject.Find ("tyre_4"), iTween.Hash ("z", 180, "easetype", iTween.EaseType.linear,"time",2,"looptype",iTween.LoopType.loop));
	}

	void move_text_back_4(){
		iTween.MoveTo(GameObject.Find ("text_4"),iTween.Hash("y",4.48f,"easetype",iTween.EaseType.easeOutBounce));
	}

	void stopeTyreAnim2(){
		
		truck_sound.Stop();
		iTween.Stop (GameObject.Find ("tyre_3"));
		iTween.Stop (GameObject.Find ("tyre_4"));
		LeftButton.SetActive (true);//virtual left button

	}

	/// <summary>
	/// Runs when the camera reaches x 0 in stage 4; it enables the carrier's on button and clears
	/// CarryMchineWheels.
	/// </summary>
	void enableCarryMachineOnButton(){
		
		truck_sound.Stop();

		indicator_5.transform.position=indicator5Pos[1];
		iTween.MoveTo (indicator_5, iTween.Hash ("y", 1.42f, "time", 0.5, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

		GameObject.Find ("carry_on_button").GetComponent<tk2dButton>().enabled=true;

		CarryMchineWheels = false;
	}

	/// <summary>
	/// Starts the loading chain: this method, then moveCarriageDown, CarryMachineMoveFront,
	/// moveCarriageBack and enableCarryMachineMoveBack, each called by the previous tween's
	/// onComplete. The carrier first rolls to x 3.67 over 1.5 seconds.
	/// </summary>
	void CarryMachineOnButton(){

		button_sound.Play();

		LeftButton.SetActive (false);//virtual left button

		indicator_5.transform.position=indicator5Pos[0];
		iTween.MoveTo (indicator_5, iTween.Hash ("y", 3.56f, "time", 0.5, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

		GameObject.Find ("carry_on_button").GetComponent<tk2dButton>().enabled=false;

		GameObject.Find ("carry_on_button").GetComponent<BoxCollider> ().enabled = false;


		GameObject.Find ("carry_on_button").GetComponent<SpriteRenderer> ().color = new Color(1, 1, 1, 0);
		GameObject.Find ("carry_off_button").GetComponent<SpriteRenderer> ().color = new Color(1, 1, 1, 1);



		CarryMchineWheels = false;

		iTween.MoveTo (GameObject.Find ("carry_machine"), iTween.Hash ("x", 3.67, "easetype", iTween.EaseType.linear, "time", 1.5f,"onComplete","moveCarriageDown","onCompleteTarget",this.gameObject));

		iTween.RotateTo (GameObject.Find ("tyre_3"), iTween.Hash ("z", -180, "easetype", iTween.EaseType.linear, "speed", 150,"looptype",iTween.LoopType.loop));
		iTween.RotateTo (GameObject.Find ("tyre_4"), iTween.Hash ("z", -180, "easetype", iTween.EaseType.linear, "speed", 150,"looptype",iTween.LoopType.loop));


	}

	/// <summary>
	/// Stops the tyres and lowers mud_carriage to local y -0.8.
	/// </summary>
	void moveCarriageDown(){

		iTween.Stop (GameObject.Find ("tyre_3"));
		iTween.Stop (GameObject.Find ("tyre_4"));

		//call function to CarryMachineMoveFront
		iTween.MoveTo (GameObject.Find ("mud_carriage"), iTween.Hash ("y", -0.8f, "islocal", true, "easetype", iTween.EaseType.linear, "time", 1.5f, "onComplete", "CarryMachineMoveFront", "onCompleteTarget", this.gameObject));
	}

	/// <summary>
	/// Drives the carrier back to x 1.53 with the tyres spinning.
	/// </summary>
	void CarryMachineMoveFront(){

		iTween.RotateTo (GameObject.Find ("tyre_3"), iTween.Hash ("z", 180, "easetype", iTween.EaseType.linear, "speed", 150,"looptype",iTween.LoopType.loop));
		iTween.RotateTo (GameObject.Find ("tyre_4"), iTween.Hash ("z", 180, "easetype", iTween.EaseType.linear, "speed", 150,"looptype",iTween.LoopType.loop));

		//call function to moveCarriageBack
		iTween.MoveTo (GameObject.Find ("carry_machine"), iTween.Hash ("x", 1.53f, "easetype", iTween.EaseType.linear, "time", 1.5f, "onComplete", "moveCarriageBack", "onCompleteTarget", this.gameObject));

	}

	/// <summary>
	/// carry_mud_2 is reparented to mud_carriage before the carriage rises to local y 0.36, so the
	/// mud rises with it; reparenting after the move would leave the mud behind.
	/// </summary>
	void moveCarriageBack(){

		iTween.Stop (GameObject.Find ("tyre_3"));
		iTween.Stop (GameObject.Find ("tyre_4"));

		GameObject.Find ("carry_mud_2").transform.parent = GameObject.Find ("mud_carriage").transform;

		carry_sound.Play();
		//call function to enableCarryMachineMoveBack
		iTween.MoveTo (GameObject.Find ("mud_carriage"), iTween.Hash ("y", 0.36f, "islocal", true, "easetype", iTween.EaseType.linear, "time", 1.5f, "onComplete", "enableCarryMachineMoveBack", "onCompleteTarget", this.gameObject));
	}

	/// <summary>
	/// Slides the Right panel in and sets carryMachine, which switches right_button_press from
	/// moving Device to driving the carrier out.
	/// </summary>
	void enableCarryMachineMoveBack(){

		iTween.MoveTo (GameObject.Find ("Right"), iTween.Hash ("x", 2.7f, "islocal", true, "easetype", iTween.EaseType.easeInBounce));

		carryMachine = true;
	}

	/// <summary>
	/// Moves the carrier to x 18.6 over 1.5 seconds and then runs enableNextButton4.
	/// </summary>
	void moveCarryMachineOutScene(){

		iTween.MoveTo (GameObject.Find ("carry_machine"), iTween.Hash ("x", 18.6, "easetype", iTween.EaseType.linear, "time", 1.5f,"oncomplete","enableNextButton4","onCompleteTarget",this.gameObject));
	}

	/// <summary>
	/// Runs when the carrier has been driven out; it slides the Right panel out to local x 10 and
	/// next_4 in to x 6.
	/// </summary>
	void enableNextButton4(){
		truck_smoke_3.Stop();
		scene_complt_sound.Play();
		scene_complt_Particle.Play();
		truck_sound_2.Stop();
		iTween.MoveTo (GameObject.Find ("Right"), iTween.Hash ("x", 10f,"islocal", true, "easetype", iTween.EaseType.easeInBounce));

		iTween.MoveTo(GameObject.Find ("next_4"), iTween.Hash ("x", 6f, "easetype", iTween.EaseType.easeInBounce));
	}

	/// <summary>
	/// Sets LoadingScene.SceneNumber to 2, then loads the scene named LoadingScene.
	/// </summary>
	void NextButton4(){

		LoadingScene.SceneNumber = 2;
		SceneManager.LoadScene ("LoadingScene");
	}

	public UnityEngine.UI.Text deviceText;//left canvas text(will be shown and hidden when needed)

	public UnityEngine.UI.Image textImage;//left canvas text image

	public UnityEngine.UI.Button offButton;//left text image button off on triggered

	/// <summary>
	/// Bobbing hint markers; each moves between positions in its matching Vector3 array as steps
	/// complete.
	/// </summary>
	public GameObject indicator;
	public Vector3[] indicatorPos;

	public GameObject indicator2;

	public GameObject indicator_3;

	public Vector3[] indicator3Pos;

	/// <summary>
	/// Set by stoneMachineOffButton; it lets the stage 2 left press drive the machine out.
	/// </summary>
	private bool stoneMachineMove_2;

	private bool BorinfMachineMove2;

	public GameObject indicator_4;

	public Vector3[] indicator4Pos;

	public GameObject indicator_5;

	public Vector3[] indicator5Pos;


	/// <summary>
	/// carryMud_2 starts hidden and replaces carryMud_1 when the drill is switched off; it is later
	/// reparented to mud_carriage.
	/// </summary>
	public GameObject carryMud_1;
	public GameObject carryMud_2;

	/// <summary>
	/// Set once loading ends; from then on the right button drives the carrier instead of Device.
	/// </summary>
	private bool carryMachine;

	public ParticleSystem Dust_Particle;//digging dust particle
	public ParticleSystem Dust_Particle_2;//digging dust particle

	public ParticleSystem truck_smoke_1;
	public ParticleSystem truck_smoke_2;
	public ParticleSystem truck_smoke_3;


	/// <summary>
	/// truck_sound plays during approaches and truck_sound_2 during exit moves; the release
	/// handlers and arrival callbacks stop them.
	/// </summary>
	public AudioSource button_sound;
	public AudioSource truck_sound;
	public AudioSource truck_sound_2;
	public AudioSource digging_sound;
	public AudioSource drill_sound;
	public AudioSource carry_sound;

	public AudioSource digging_sound_TEXT;
	public AudioSource drill_sound_TEXT;
	public AudioSource carry_sound_TEXT;

	public AudioSource scene_complt_sound;

	public ParticleSystem scene_complt_Particle;

}
