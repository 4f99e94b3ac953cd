/*
 * Runs a scene that chains two handles and two fans. The first handle_1 press starts the shower
 * and waterFilling_1, which sets handle1Move2 and re-enables the handle. The second press stops
 * the shower and enables on_1. on_1 enables on_2, and on_2 runs both knobs for 18 seconds and
 * starts the smoke. When the knobs finish, enableMoveWater_3 enables handle_2. The first handle_2
 * press drains the water through waterFilling_2 and sets handle2Move2, and the second press calls
 * enableNextButton.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class scene11 : MonoBehaviour 
{

	public ParticleSystem waterShower;
	public ParticleSystem whiteSmoke;
	public GameObject indicator_1;
	public GameObject indicator_2;
	public GameObject indicator_3;
	public GameObject indicator_4;

	/// <summary>
	/// Each flag starts false and is set only by the coroutine that ends its handle's first phase.
	/// It picks which branch the next press of that handle runs.
	/// </summary>
	bool handle1Move2;
	bool handle2Move2;

	public AudioSource button_sound;
	public AudioSource scene_complt_sound;
	public AudioSource water_shower_sound;
	public AudioSource water_move_sound;
	public AudioSource fan_sound;
	public AudioSource time_up;
	public ParticleSystem scene_complt_Particle;

	//button particles
	public ParticleSystem button_particle_1;
	public ParticleSystem button_particle_2;
	public ParticleSystem button_particle_3;
	public ParticleSystem button_particle_4;

	// Use this for initialization
	void Start () 
	{
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BottomCenter);
		// The text drops to y 0.77, and move_text_back, invoked 2.5 seconds later, lifts it back
		// to 4.48.
		iTween.MoveTo (GameObject.Find ("text"), iTween.Hash ("y",0.77f, "easetype", iTween.EaseType.easeOutBounce));
		Invoke ("move_text_back", 2.5f);
		indicator_2.SetActive (false);
		indicator_3.SetActive (false);
		indicator_4.SetActive (false);
		// All four indicators bob between their start local y and the target, 0.5 seconds each
		// way. Only indicator_1 is visible at first.
		iTween.MoveTo (indicator_1, iTween.Hash ("y", 0.14f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear,"looptype",
			iTween.LoopType.pingPong));
		iTween.MoveTo (indicator_2, iTween.Hash ("y", 1.73f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear,"looptype",
			iTween.LoopType.pingPong));
		iTween.MoveTo (indicator_3, iTween.Hash ("y", 1.81f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear,"looptype",
			iTween.LoopType.pingPong));
		iTween.MoveTo (indicator_4, iTween.Hash ("y", 0.01f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear,"looptype",
			iTween.LoopType.pingPong));
		GameObject.Find ("green").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("red").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("handle_1").GetComponent<Animator> ().enabled = false;
		// handle_1's button is left on because it is the first step; handle_2 waits for
		// enableMoveWater_3.
		GameObject.Find ("handle_2").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("handle_2").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("fan_1").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("fan_2").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("on_1").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("on_2").GetComponent<tk2dButton> ().enabled = false;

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
	void handle_1_button()
	{
		button_sound.Play ();
		button_particle_1.Play ();
		// The first branch does not set handle1Move2, so a single press never runs both branches.
		if (!handle1Move2) {
			indicator_1.SetActive (false);
			GameObject.Find ("handle_1").GetComponent<Animator> ().enabled = true;
			GameObject.Find ("handle_1").GetComponent<tk2dButton> ().enabled = false;
			waterShower.Play ();
			water_shower_sound.Play ();
			GameObject.Find ("green").GetComponent<Animator> ().enabled = true;
			StartCoroutine (waterFilling_1 ());
		}
		if (handle1Move2) {
			indicator_1.SetActive (false);
			GameObject.Find ("handle_1").GetComponent<Animator> ().enabled = false;
			GameObject.Find ("handle_1").GetComponent<tk2dButton> ().enabled = false;
			// The red animator turned on by enableHanleOffButton is stopped here once the water is
			// shut off.
			GameObject.Find ("red").GetComponent<Animator> ().enabled = false;
			waterShower.Stop ();
			water_shower_sound.Stop ();
			indicator_2.SetActive (true);
			GameObject.Find ("on_1").GetComponent<tk2dButton> ().enabled = true;
		}
	}
	IEnumerator waterFilling_1()
	{
		yield return new WaitForSeconds (1.5f);
		// Fill rises from 0.01 by 0.001 per pass for 1000 passes, and each pass waits at least one
		// frame.
		float fill_amnt = 0.01f;
		for (int i = 0; i < 1000; i++) 
		{
			GameObject.Find ("water").gameObject.GetComponent <UnityEngine.UI.Image> ().fillAmount = fill_amnt;
			fill_amnt += 0.001f;
			yield return new WaitForSeconds (0.001f);
		}

		enableHanleOffButton ();
	}
	void enableHanleOffButton()
	{
		indicator_1.SetActive (true);
		GameObject.Find ("handle_1").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("green").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("red").GetComponent<Animator> ().enabled = true;
		handle1Move2 = true;
	}
	/// <summary>
	/// Enables the on_2 control and hides on_1 so the fans start in order.
	/// </summary>
	void fanOnButton1()
	{
		button_sound.Play ();
		button_particle_2.Play ();
		fan_sound.Play ();
		indicator_2.SetActive (false);
		indicator_3.SetActive (true);
		GameObject.Find ("on_2").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("fan_1").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("on_1").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("on_1").GetComponent<SpriteRenderer> ().enabled =  false;
	}
	void fanOnButton2()
	{
		button_sound.Play ();
		button_particle_3.Play ();
		indicator_3.SetActive (false);
		GameObject.Find ("on_2").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("fan_2").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("on_2").GetComponent<SpriteRenderer> ().enabled =  false;
		// Both knobs move over the same 18 seconds, and only nob_2's move calls enableMoveWater_3
		// when it completes.
		iTween.MoveTo (GameObject.Find ("nob_2"), iTween.Hash ("y", 1.7f, "islocal",true,"time", 18f, "easetype", iTween.EaseType.linear,"onComplete","enableMoveWater_3",
			"onCompleteTarget",this.gameObject));
		iTween.RotateTo (GameObject.Find ("nob_1"), iTween.Hash ("z", 52f, "islocal",true,"time", 18f, "easetype", iTween.EaseType.linear));
		// Smoke starts 2 seconds in; with the two 3-second waits, its emission rate rises by 1 at
		// about 5 and 8 seconds after this press.
		Invoke ("playSmoke", 2f);
	}
	void enableMoveWater_3()
	{
		// Runs when the nob_2 move completes; it signals time up and makes handle_2 usable.
		time_up.Play ();
		indicator_4.SetActive (true);
		GameObject.Find ("handle_2").GetComponent<tk2dButton> ().enabled = true;
	}
	void waterMove3()
	{
		button_sound.Play ();
		button_particle_4.Play ();
		// The flag is set only at the end of waterFilling_2, so a press during the drain cannot
		// reach the second branch.
		if (!handle2Move2) {
			indicator_4.SetActive (false);
			GameObject.Find ("handle_2").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("handle_2").GetComponent<Animator> ().enabled = true;
			water_move_sound.Play ();
			StartCoroutine (waterFilling_2 ());
		}
		if (handle2Move2) 
		{
			indicator_4.SetActive (false);
			GameObject.Find ("handle_2").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("handle_2").GetComponent<Animator> ().enabled = false;
			enableNextButton ();

		}
	}
	/// <summary>
	/// Waits 1.5 seconds, then steps the fill from 1 down by 0.01 every 0.1 seconds for 100 passes,
	/// about 10 seconds in all. The last value written is about 0.01.
	/// </summary>
	IEnumerator waterFilling_2()
	{
		yield return new WaitForSeconds (1.5f);
		float fill_amnt = 1f;
		for (int i = 0; i < 100; i++) 
		{
			GameObject.Find ("water").gameObject.GetComponent <UnityEngine.UI.Image> ().fillAmount = fill_amnt;
			fill_amnt -= 0.01f;
			yield return new WaitForSeconds (0.1f);
		}
		water_move_sound.Stop ();
		indicator_4.SetActive (true);
		handle2Move2 = true;
		GameObject.Find ("handle_2").GetComponent<tk2dButton> ().enabled = true;
	}
	void playSmoke()
	{
		whiteSmoke.Play ();
		StartCoroutine (increaseRate());
	}
	IEnumerator increaseRate()
	{
		yield return new WaitForSeconds (3f);
		// Adds 1 to the current rate; increaseRate2 adds one more 3 seconds later, and the rate is
		// not raised again after that.
		whiteSmoke.emissionRate = whiteSmoke.emissionRate + 1f;
		StartCoroutine(increaseRate2());
	}
	IEnumerator increaseRate2()
	{
		yield return new WaitForSeconds (3f);
		whiteSmoke.emissionRate = whiteSmoke.emissionRate + 1f;
	}
	void enableNextButton()
	{
		// Completion sound and particles play together as the next control bounces in to x 3.41.
		scene_complt_sound.Play ();
		scene_complt_Particle.Play ();
		iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 3.41f, "easetype", iTween.EaseType.easeInOutBounce));
	}
	void next_Button()
	{
		// LoadingScene reads SceneNumber, so it is set before the loading scene opens.
		LoadingScene.SceneNumber = 9;
		SceneManager.LoadScene ("LoadingScene");
	}
}
