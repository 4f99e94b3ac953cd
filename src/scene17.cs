/*
 * Drives a step-by-step scene in which each tap unlocks the next control. The belt is run and
 * stopped twice to release two sets of draggable bottles. The camera then pans to a truck, whose
 * front is lowered and raised around a box-dragging step, and the truck drives off before the next
 * scene loads. Progress is carried by beltMove and truckFrontMove2, and by which tk2dButton
 * components, colliders and indicators are enabled at the time. Each tween's onComplete names a
 * method of this class, which iTween calls on this gameObject when the move ends, so a step opens
 * the next one only once its motion is done.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class scene17 : MonoBehaviour
{
	/// <summary>
	/// Indicator objects pulse through ping-pong tweens started in Start; turning one on or off
	/// shows or hides the hint for the step currently allowed.
	/// </summary>
	public GameObject indicator_1;
	public GameObject indicator_2;
	public GameObject indicator_3;
	public GameObject indicator_5;
	public GameObject indicator_4;
	public GameObject indicator_6;
	
	/// <summary>
	/// False until the first lowering of the truck front finishes in enbelBoxDrag; TruckFrontButton
	/// reads it to choose between lowering and raising the front.
	/// </summary>
	private bool truckFrontMove2;
	
	public AudioSource button_sound;
	public AudioSource scene_complt_sound;
	public AudioSource move_sound;
	public AudioSource belt_sound;
	public AudioSource truck_start_sound;
	public AudioSource truck_move_sound;
	public ParticleSystem scene_complt_Particle;
	public ParticleSystem scene_complt_Particle_2;
	public  ParticleSystem button_particle_1;
	public  ParticleSystem button_particle_2;
	public  ParticleSystem button_particle_3;
	/// <summary>
	/// Counts belt runs, starting at 1. Value 1 sends lines_parent to x 0.13 and frees bottles 1 to
	/// 4, and value 2 sends it to x 9.0 and frees bottles 5 to 8. At 3 or more, neither branch in
	/// the belt methods runs.
	/// </summary>
	int beltMove = 1;

	// Use this for initialization
	void Start ()
	{
		// The text bounces in, and move_text_back, called by name 2.5 seconds later, bounces it
		// back out.
		iTween.MoveTo(GameObject.Find ("text"), iTween.Hash ("y", 0.77f, "easetype", iTween.EaseType.easeOutBounce));
		Invoke ("move_text_back", 2.5f);
		
		// These indicators start hidden and are shown only when their step opens; their ping-pong
		// tweens below are still set up now.
		indicator_2.SetActive (false);
		indicator_3.SetActive (false);
		indicator_5.SetActive (false);
		
		iTween.MoveTo (indicator_1, iTween.Hash ("y", -0.8f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		iTween.MoveTo (indicator_5, iTween.Hash ("y", 0.46f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));	
		iTween.MoveTo (indicator_6, iTween.Hash ("y", -1.57f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		iTween.MoveTo (indicator_2, iTween.Hash ("x", 2.02f, "y", -1.43f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		iTween.MoveTo (indicator_3, iTween.Hash ("x", 4.14f, "y", -0.95f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		
		// Controls for later steps start disabled, so the belt-on button is the first control that
		// can be used.
		GameObject.Find ("close_1").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find ("belt_off").GetComponent<tk2dButton>().enabled = false;		
		GameObject.Find ("front").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("front_collider_2").GetComponent<BoxCollider>().enabled = false;
		
		// Sixteen belt wheels (indices 1 to 16) and four circles (1 to 4) stay still until the
		// belt runs; the loop bounds must match the object names in the scene, or Find returns
		// null and GetComponent throws.
		for (int i = 1; i < 17; i++)
			GameObject.Find ("belt_wheel_" + i).GetComponent<Animator>().enabled = false;
		
		for (int i = 1; i < 5; i++)
			GameObject.Find ("circle_" + i).GetComponent<Animator>().enabled = false;
	}
	
	void move_text_back ()
	{
		iTween.MoveTo (GameObject.Find ("text"), iTween.Hash ("y", 4.48f, "easetype", iTween.EaseType.easeOutBounce));
	}
	
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			// Escape loads the scene one below the current one in build order, through the older
			// Application API.
			Application.LoadLevel (Application.loadedLevel - 1);
		}
	}
	
	void beltOnButton ()
	{
		button_sound.Play ();
		button_particle_1.Play ();
		belt_sound.Play ();
		
		// The belt-on button is disabled, hidden and made unclickable, so the belt cannot be
		// restarted while it is moving.
		indicator_1.SetActive (false);
		GameObject.Find ("belt_on").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("belt_on").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find ("belt_on").GetComponent<SpriteRenderer>().enabled = false;
		
		for (int i = 1; i < 17; i++)
			GameObject.Find ("belt_wheel_" + i).GetComponent<Animator>().enabled = true;
		
		for (int i = 1; i < 5; i++)
			GameObject.Find ("circle_" + i).GetComponent<Animator>().enabled = true;
			
		// Speed rather than time is given, so travel time depends on the distance from the current
		// x; on arrival iTween calls enableBeltOffButton.
		if (beltMove == 1)
			iTween.MoveTo (GameObject.Find ("lines_parent"), iTween.Hash ("x", 0.13f, "islocal", true, "speed", 1.2f, "easetype", iTween.EaseType.linear, 
			"onComplete", "enableBeltOffButton", "onCompleteTarget", this.gameObject));
			
		if (beltMove == 2)
			iTween.MoveTo (GameObject.Find ("lines_parent"), iTween.Hash ("x", 9.0f, "islocal", true, "speed", 1.2f, "easetype", iTween.EaseType.linear, 
			"onComplete", "enableBeltOffButton", "onCompleteTarget", this.gameObject));
	}
	
	void enableBeltOffButton ()
	{
		// The belt can be stopped only after it has arrived, because the off button is enabled
		// here and not before.
		belt_sound.Stop ();
		
		indicator_1.SetActive (true);
		GameObject.Find ("belt_off").GetComponent<tk2dButton>().enabled = true;
	}
	
	void beltOffButton ()
	{
		button_sound.Play ();
		button_particle_1.Play ();
		
		// The bottles become draggable only when the belt stops, and which set is freed depends on
		// the run that just ended.
		if (beltMove == 1)
		{
			GameObject.Find ("bottle_1").AddComponent <Drag>();
			GameObject.Find ("bottle_2").AddComponent <Drag>();
			GameObject.Find ("bottle_3").AddComponent <Drag>();
			GameObject.Find ("bottle_4").AddComponent <Drag>();
			
			indicator_2.SetActive (true);
		}
		
		if (beltMove == 2)
		{
			GameObject.Find ("bottle_5").AddComponent <Drag>();
			GameObject.Find ("bottle_6").AddComponent <Drag>();
			GameObject.Find ("bottle_7").AddComponent <Drag>();
			GameObject.Find ("bottle_8").AddComponent <Drag>();
			
			indicator_3.SetActive (true);
		}
		
		
		indicator_1.SetActive (false);
		// The belt-on collider and sprite come back for the next run, while the off button is
		// closed again.
		GameObject.Find ("belt_on").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find ("belt_on").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find ("belt_off").GetComponent<tk2dButton>().enabled = false;
		
		for (int i = 1; i < 17; i++)
			GameObject.Find ("belt_wheel_" + i).GetComponent<Animator>().enabled = false;
		
		for (int i = 1; i < 5; i++)
			GameObject.Find ("circle_" + i).GetComponent<Animator>().enabled = false;
			
		// Incremented last so that both branches above see the run that just ended, not the next
		// one.
		beltMove ++;
	}
	
	void next_Button ()
	{
		button_sound.Play ();
		iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("y", 5.0f, "easetype", iTween.EaseType.easeInOutBounce));
		// The camera pans over 2 seconds, and the truck front button is enabled only when the pan
		// ends.
		iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", 5.5f, "easetype", iTween.EaseType.linear, "time", 2.0f, 
		"onComplete", "enableTruckFront", "onCompleteTarget", this.gameObject));
	}
	
	void enableTruckFront ()
	{
		indicator_5.SetActive (true);
		GameObject.Find ("front").GetComponent<tk2dButton>().enabled = true;
	}
	
	void TruckFrontButton ()
	{
		button_sound.Play ();
		move_sound.Play ();
		
		GameObject.Find ("front_collider_2").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find ("front").GetComponent<tk2dButton>().enabled = false;
		
		// The flag changes only in the tween callback, never during this call, so only one of the
		// two branches runs per press: the first press lowers the front and a later press raises
		// it.
		if (!truckFrontMove2)
		{
			button_particle_2.Play ();
			indicator_5.SetActive (false);
			iTween.MoveTo (GameObject.Find ("front"), iTween.Hash ("y", -1.75f, "easetype", iTween.EaseType.easeOutBounce, "time", 2.0f, "onComplete", "enbelBoxDrag", "onCompleteTarget", this.gameObject));	
		}
		
		if (truckFrontMove2)
		{
		button_particle_3.Play ();
		indicator_6.SetActive (false);
			iTween.MoveTo (GameObject.Find ("front"), iTween.Hash ("y", 0.35f, "easetype", iTween.EaseType.easeOutBounce, "time", 2.0f, 
			"onComplete", "enableNext2Button", "onCompleteTarget", this.gameObject));	
		}
	}
	
	void enbelBoxDrag ()
	{
		GameObject.Find ("box_1").AddComponent <Drag>();
		GameObject.Find ("box_2").AddComponent <Drag>();
		// Set here, after the lowering finishes, so the next press of front takes the raising
		// branch.
		truckFrontMove2 = true;
		indicator_4.SetActive (true);
	}
	
	void enableNext2Button ()
	{
		scene_complt_sound.Play ();
		scene_complt_Particle_2.Play ();
		// Both boxes are parented to the truck so they travel with it to x 8 instead of staying
		// behind.
		GameObject.Find ("box_1").transform.parent = GameObject.Find ("truck").transform;
		GameObject.Find ("box_2").transform.parent = GameObject.Find ("truck").transform;
		truck_start_sound.Play ();
		truck_move_sound.Play ();
		iTween.MoveTo (GameObject.Find ("truck"), iTween.Hash ("x", 8.0f, "easetype", iTween.EaseType.linear, "time", 2.0f));
		
		// The tyres rotate in an endless loop while the truck moves; nothing in this class stops
		// them.
		iTween.RotateBy(GameObject.Find("tyre_1"), iTween.Hash ("z", -90f, "speed", 150.0f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		iTween.RotateBy(GameObject.Find("tyre_2"), iTween.Hash ("z", -90f, "speed", 150.0f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		
		iTween.MoveTo (GameObject.Find ("next_2"), iTween.Hash ("y", 2.16f, "easetype", iTween.EaseType.easeInOutBounce));
	}
	
	void next_2_Button ()
	{
		// The scene number is assigned before LoadScene, and Single mode unloads every currently
		// loaded scene.
		LoadingScene.SceneNumber = 14;
		SceneManager.LoadScene ("LoadingScene", LoadSceneMode.Single);
	}
}
