/*
 * Runs one step-by-step scene where each control unlocks the next. Start moves the intro text in
 * and hides the later indicators. It also switches off the animators and tk2dButton components
 * that later steps turn back on. handleButton is pressed twice: the first press starts the shower
 * and the waterFilling_1 coroutine, which sets handle_move_2 and re-arms the handle, and the
 * second press stops the shower and opens ch_1. waterMoveOnButton drains the water through
 * waterFilling_2, which then enables the off control. offButton shows the completion effects, and
 * next_Button goes to the loading scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class scene10 : MonoBehaviour {

	public ParticleSystem waterShower;
	public GameObject indicator_1;
	public GameObject indicator_2;
	public GameObject indicator_3;
	/// <summary>
	/// Stays false until waterFilling_1 finishes and enableHandleOffButton sets it; handleButton
	/// reads it to choose between starting and stopping the shower.
	/// </summary>
	bool handle_move_2;
	public GameObject water_layer_1;
	public GameObject water_layer_2;
	public AudioSource button_sound;
 	public AudioSource water_shower_sound;
 	public AudioSource water_move_sound;
 	public AudioSource move_sound;
 	public AudioSource scene_complt_sound;
	public ParticleSystem scene_complt_Particle;
	public ParticleSystem button_particle_1;
	public ParticleSystem button_particle_2;
	public ParticleSystem button_particle_3;
	public ParticleSystem button_particle_4;
	public ParticleSystem button_particle_5;

	// Use this for initialization
	void Start () 
	{
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BottomCenter);
		// The text drops to y 0.77 with a bounce, and move_text_back, invoked 2.5 seconds later,
		// lifts it back to 4.48.
		iTween.MoveTo (GameObject.Find ("text"), iTween.Hash ("y",0.77f, "easetype", iTween.EaseType.easeOutBounce));
		Invoke ("move_text_back", 2.5f);
		water_layer_2.SetActive (false);
		indicator_2.SetActive (false);
		// Each indicator ping-pongs between its starting local position and the target, taking 0.5
		// seconds each way, so it keeps bobbing until it is hidden.
		iTween.MoveTo (indicator_1, iTween.Hash ("y", 0.37f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear,"looptype",
			iTween.LoopType.pingPong));
		iTween.MoveTo (indicator_2, iTween.Hash ("y", -0.23f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear,"looptype",
			iTween.LoopType.pingPong));
		indicator_3.SetActive (false);
		iTween.MoveTo (indicator_3, iTween.Hash ("y", 2.22f,"x",-0.76f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear,"looptype",
			iTween.LoopType.pingPong));
		// These objects are looked up by name here and in every later step. GameObject.Find
		// returns only active objects, so renaming or deactivating one makes its GetComponent call
		// fail.
		GameObject.Find ("green").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("red").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("handle").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("ch_1").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("ch_2").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("ch_3").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("ch_1").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("ch_2").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("ch_3").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("on").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("off").GetComponent<tk2dButton> ().enabled = false;
	}

	 void move_text_back()
	{
		iTween.MoveTo (GameObject.Find ("text"), iTween.Hash ("y",4.48f, "easetype", iTween.EaseType.easeOutBounce));
	}

	// Update is called once per frame
	void Update () 
	{
		// Escape loads the scene whose build index is one below the current one.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel (Application.loadedLevel - 1);
		}
		
	}
	/// <summary>
	/// Only one branch runs per call, because the first branch does not change handle_move_2; it is
	/// set later by the coroutine.
	/// </summary>
	void handleButton()
	{
		if (!handle_move_2) {
			button_sound.Play ();
			button_particle_1.Play ();
			water_shower_sound.Play ();
			indicator_1.SetActive (false);
			GameObject.Find ("green").GetComponent<Animator> ().enabled = true;
			// The handle's button stays off while the tank fills, so it cannot be pressed again
			// before enableHandleOffButton re-enables it.
			GameObject.Find ("handle").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("handle").GetComponent<Animator> ().enabled = true;
			waterShower.Play ();
			StartCoroutine (waterFilling_1 ());

		}
		if (handle_move_2) {
			button_sound.Play ();
			button_particle_1.Play ();
			water_shower_sound.Stop ();
			waterShower.Stop ();
			GameObject.Find ("handle").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("handle").GetComponent<Animator> ().enabled = false;
			GameObject.Find ("red").GetComponent<Animator> ().enabled = true;
			indicator_1.SetActive (false);
			GameObject.Find ("ch_1").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("ch_1").GetComponent<Animator> ().enabled = true;
			// The door turns to z -42 over 2 seconds, and iTween then sends playShower to this
			// object.
			iTween.RotateTo (GameObject.Find ("DOOR"), iTween.Hash ("Z", -42f, "time", 2f, "easetype", iTween.EaseType.linear,"onComplete","playShower",
				"onCompleteTarget", this.gameObject));
		}
	}
	/// <summary>
	/// Waits 1.5 seconds, then writes 1000 fill values starting at 0.01 and rising by 0.001, so the
	/// last value written is 1.009.
	/// </summary>
	IEnumerator waterFilling_1()
	{
		yield return new WaitForSeconds (1.5f);
		float fill_amnt = 0.01f;
		for (int i = 0; i < 1000; i++) 
		{
			GameObject.Find ("water").gameObject.GetComponent <Image> ().fillAmount = fill_amnt;
			fill_amnt += 0.001f;
			// A wait this short still resumes no sooner than the next frame, so the loop spans
			// about 1000 frames rather than one second.
			yield return new WaitForSeconds (0.001f);
		}

		enableHandleOffButton ();

	}
	/// <summary>
	/// Called only at the end of waterFilling_1; it arms the second handle press and shows
	/// indicator_1 again.
	/// </summary>
	void enableHandleOffButton()
	{
		indicator_1.SetActive (true);
		handle_move_2 = true;
		GameObject.Find ("green").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("red").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("handle").GetComponent<tk2dButton> ().enabled = true;
	}
	/// <summary>
	/// Slides alc to local x -3.27 over 0.5 seconds, then shuts off ch_1 so this step runs once.
	/// </summary>
	void alcButton()
	{
		button_sound.Play ();
		button_particle_2.Play ();
		indicator_3.SetActive (true);
		move_sound.Play ();
		iTween.MoveTo (GameObject.Find ("alc"), iTween.Hash ("x", -3.27f, "islocal",true,"time", 0.5f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("ch_1").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("ch_1").GetComponent<Animator> ().enabled = false;
	}
	void tggaButton()
	{
		button_sound.Play ();
		button_particle_3.Play ();
		move_sound.Play ();
		iTween.MoveTo (GameObject.Find ("tgga"), iTween.Hash ("x", -3.27f, "islocal",true,"time", 0.5f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("ch_2").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("ch_2").GetComponent<Animator> ().enabled = false;
	}
	void saltButton()
	{
		button_sound.Play ();
		button_particle_4.Play ();
		move_sound.Play ();
		iTween.MoveTo (GameObject.Find ("salt"), iTween.Hash ("x", -3.27f, "islocal",true,"time", 0.5f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("ch_3").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("ch_3").GetComponent<Animator> ().enabled = false;
	}
	/// <summary>
	/// Hides and disables the on control, including its collider, so it cannot be pressed again
	/// while the water moves.
	/// </summary>
	void waterMoveOnButton()
	{
		button_sound.Play ();
		button_particle_5.Play ();
		water_move_sound.Play ();
		indicator_2.SetActive (false);
		GameObject.Find ("on").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("on").GetComponent<BoxCollider> ().enabled = false;
		GameObject.Find ("on").GetComponent<SpriteRenderer> ().enabled = false;
		// The water_layer object grows to local y scale 1 over 3 seconds while the fill image
		// drains.
		iTween.ScaleTo (GameObject.Find ("water_layer"), iTween.Hash ("y", 1f, "islocal", true, "time", 3f, "easetype", iTween.EaseType.linear));
		StartCoroutine (waterFilling_2 ());
	}
	/// <summary>
	/// Counts the fill down from 1 by 0.001 over 1000 iterations, so the last value written is
	/// 0.001.
	/// </summary>
	IEnumerator waterFilling_2()
	{
		yield return new WaitForSeconds (1.5f);
		float fill_amnt = 1f;
		for (int i = 0; i < 1000; i++) 
		{
			GameObject.Find ("water").gameObject.GetComponent <Image> ().fillAmount = fill_amnt;
			fill_amnt -= 0.001f;
			yield return new WaitForSeconds (0.001f);
		}
		water_move_sound.Stop ();
		enableOffButton ();
	}
	void enableOffButton()
	{
		// Swaps water_layer_1 for water_layer_2, which offButton later shrinks to y 0.
		water_layer_2.SetActive (true);
		water_layer_1.SetActive (false);
		indicator_2.SetActive (true);
		GameObject.Find ("off").GetComponent<tk2dButton> ().enabled = true;
	}
	void offButton()
	{
		button_sound.Play ();
		button_particle_5.Play ();
		indicator_2.SetActive (false);
		// Bounces the next control in to x 3.41; next_Button is the last step.
		iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 3.41f, "easetype", iTween.EaseType.easeInOutBounce));
		scene_complt_sound.Play();
		scene_complt_Particle.Play ();
		iTween.ScaleTo (water_layer_2, iTween.Hash ("y", 0f, "islocal", true, "time", 3f, "easetype", iTween.EaseType.linear));
	}
	void next_Button()
	{
		// LoadingScene reads SceneNumber, so it is set before the loading scene opens.
		LoadingScene.SceneNumber = 8;
		SceneManager.LoadScene ("LoadingScene");
	}
}
