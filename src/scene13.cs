/*
 * Runs a three-round bottle-filling sequence in which the controls must be pressed in a fixed
 * order: belt on, belt off, filler on, filler off. The beltMove field counts rounds. OffButton
 * raises it, and beltOnButton and enableOffButton branch on it to pick how far the conveyor lines
 * slide and which filled-water layers appear. iTween onComplete callbacks and the waterFilling_1
 * coroutine re-enable the next control only when the previous motion ends. In round three the
 * slide ends in enableNextButton instead, which reveals the next button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class scene13 : MonoBehaviour
{
	/// <summary>
	/// indicator_1 is shown while a belt button is the next to press, and indicator_2 while the
	/// filler on or off button is.
	/// </summary>
	public GameObject indicator_1;
	public GameObject indicator_2;
	public ParticleSystem waterShower_1;
	public ParticleSystem waterShower_2;
	public ParticleSystem waterShower_3;
	/// <summary>
	/// Round one activates elements 0–2 and round two activates elements 3–5, so this array needs
	/// at least six entries.
	/// </summary>
	public GameObject[] water_layer_11;
	/// <summary>
	/// Three entries, each with an Image whose fillAmount is animated, then reset in OffButton.
	/// </summary>
	public GameObject[] water_layer_22;

	public AudioSource button_sound;
	public AudioSource scene_complt_sound;
	public AudioSource bottle_fillling_sound;
	public AudioSource belt_sound;
	public ParticleSystem scene_complt_Particle;
	public ParticleSystem button_particle_1;
	public ParticleSystem button_particle_2;
	/// <summary>
	/// Round counter starting at 1 and raised only by OffButton; beltOnButton acts on values 1 to
	/// 3.
	/// </summary>
	int beltMove=1;
	// Use this for initialization
	void Start () 
	{
		DorbeVan.HideAddBanner ();
		indicator_2.SetActive (false);
		// The pingPong loop moves the indicator between its start and local y -2.08, taking 0.5 s
		// each way, until it is deactivated.
		iTween.MoveTo(indicator_1,iTween.Hash("y",-2.08f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		iTween.MoveTo(indicator_2,iTween.Hash("x",-0.01f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));

		iTween.MoveTo(GameObject.Find("text"),iTween.Hash("y",0.77f,"easetype",iTween.EaseType.easeOutBounce));
		// The text drops to y 0.77 and is lifted back to 4.48 after 2.5 s.
		Invoke ("move_text_back", 2.5f);
		// Every control except belt_on starts disabled, so starting the belt is the only possible
		// first step.
		GameObject.Find ("on").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("off").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("belt_off").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("handle_1").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("handle_2").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("green").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("red").GetComponent<Animator> ().enabled = false;
		// GameObject.Find returns null for a missing name, so wheels belt_wheel_1 to belt_wheel_16
		// and circles circle_1 to circle_7 must all exist.
		for(int i=1;i<17;i++)
		{
			GameObject.Find ("belt_wheel_" + i.ToString ()).GetComponent<Animator> ().enabled = false;
		}
		for(int i=1;i<8;i++)
		{
			GameObject.Find ("circle_" + i.ToString ()).GetComponent<Animator> ().enabled = false;
		}
	}
	void move_text_back()
	{
		iTween.MoveTo(GameObject.Find("text"),iTween.Hash("y",4.48f,"easetype",iTween.EaseType.easeOutBounce));
	}
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			Application.LoadLevel (Application.loadedLevel - 1);
		}
	}
	void beltOnButton()
	{
		button_sound.Play ();
		button_particle_1.Play ();
		belt_sound.Play();
		// Hiding belt_on and turning off its collider stops a second press while the belt is
		// running.
		indicator_1.SetActive (false);
		GameObject.Find ("belt_on").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("belt_on").GetComponent<BoxCollider> ().enabled = false;
		GameObject.Find ("belt_on").GetComponent<SpriteRenderer> ().enabled = false;
		for(int i=1;i<17;i++)
		{
			GameObject.Find ("belt_wheel_" + i.ToString ()).GetComponent<Animator> ().enabled = true;
		}
		// Round one spins only circles 1–4 and slides the lines to local x 0. Round two slides
		// them to 8, and round three to 16, each over 4 s. onComplete names the method iTween
		// calls on this gameObject when the slide ends.
		if(beltMove == 1)
		{
			for(int i=1;i<5;i++)
			{
				GameObject.Find ("circle_" + i.ToString ()).GetComponent<Animator> ().enabled = true;
			}

			iTween.MoveTo(GameObject.Find("lines_parent"),iTween.Hash("x",(float)0,"islocal",true,"time",4f,"easetype",iTween.EaseType.linear,"onComplete","enableBeltOffButton","onCompleteTarget",this.gameObject));
		}
		if(beltMove == 2)
		{
			GameObject.Find ("green").GetComponent<Animator> ().enabled = true;
			GameObject.Find ("red").GetComponent<Animator> ().enabled = true;
			for(int i=1;i<8;i++)
			{
				GameObject.Find ("circle_" + i.ToString ()).GetComponent<Animator> ().enabled = true;
			}
			iTween.MoveTo(GameObject.Find("lines_parent"),iTween.Hash("x",(float)8,"islocal",true,"time",4f,"easetype",iTween.EaseType.linear,"onComplete","enableBeltOffButton","onCompleteTarget",this.gameObject));
		}
		if(beltMove == 3)
		{
		GameObject.Find ("green").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("red").GetComponent<Animator> ().enabled = true;
			for(int i=1;i<8;i++)
			{
				GameObject.Find ("circle_" + i.ToString ()).GetComponent<Animator> ().enabled = true;
			}
			iTween.MoveTo(GameObject.Find("lines_parent"),iTween.Hash("x",(float)16,"islocal",true,"time",4f,"easetype",iTween.EaseType.linear,"onComplete","enableNextButton","onCompleteTarget",this.gameObject));
		}
	}
	/// <summary>
	/// Runs at the end of round one and two slides; the wheels keep animating until beltOffButton.
	/// </summary>
	void enableBeltOffButton()
	{
		belt_sound.Stop ();
		indicator_1.SetActive (true);
		GameObject.Find ("belt_off").GetComponent<tk2dButton> ().enabled = true;
	}
	void beltOffButton()
	{
		button_sound.Play ();
		button_particle_1.Play ();
		indicator_1.SetActive (false);
		indicator_2.SetActive (true);
		// belt_on becomes visible again, but its tk2dButton stays disabled until OffButton, so the
		// filler round must be finished first.
		GameObject.Find ("belt_on").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("belt_on").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("belt_off").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("on").GetComponent<tk2dButton> ().enabled = true;
		for(int i=1;i<17;i++)
		{
			GameObject.Find ("belt_wheel_" + i.ToString ()).GetComponent<Animator> ().enabled = false;
		}
		for(int i=1;i<8;i++)
		{
			GameObject.Find ("circle_" + i.ToString ()).GetComponent<Animator> ().enabled = false;
		}
		GameObject.Find ("green").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("red").GetComponent<Animator> ().enabled = false;
	}
	void onButton()
	{
		button_sound.Play ();
		button_particle_2.Play ();
		bottle_fillling_sound.Play ();
		indicator_2.SetActive (false);
		GameObject.Find ("on").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("on").GetComponent<BoxCollider> ().enabled = false;
		GameObject.Find ("on").GetComponent<SpriteRenderer> ().enabled = false;
		waterShower_1.Play ();
		waterShower_2.Play ();
		waterShower_3.Play ();
		GameObject.Find ("handle_1").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("handle_2").GetComponent<Animator> ().enabled = true;
		// The showers and handles run while the coroutine fills the layers; enableOffButton is
		// reached only after the fill completes.
		StartCoroutine (waterFilling_1 ());
	}
	IEnumerator waterFilling_1()
	{
		// After a 1.5 s delay, each step raises the fill by 0.001 from 0.01. The value reaches 1.0
		// at step 990, and the last value written is 1.009.
		yield return new WaitForSeconds (1.5f);
		float fill_amnt=0.01f;
		for(int i=0;i<1000;i++)
		{
			water_layer_22 [0].gameObject.GetComponent<Image> ().fillAmount = fill_amnt;
			water_layer_22 [1].gameObject.GetComponent<Image> ().fillAmount = fill_amnt;
			water_layer_22 [2].gameObject.GetComponent<Image> ().fillAmount = fill_amnt;
			fill_amnt += 0.001f;
			// The tiny wait resumes no earlier than the next frame, so the fill takes about 1000
			// frames.
			yield return new WaitForSeconds (1e-40f);
		}

		enableOffButton();
	}
	/// <summary>
	/// Swaps the animated layers for the static full layers of the current round. Only rounds one
	/// and two reach it, because the round-three slide ends in enableNextButton.
	/// </summary>
	void enableOffButton()
	{
		bottle_fillling_sound.Stop ();
		GameObject.Find ("off").GetComponent<tk2dButton> ().enabled = true;
		indicator_2.SetActive (true);
		if(beltMove == 1)
		{
			for(int i=0;i<=2;i++)
			{
				water_layer_11 [i].SetActive (true);
				water_layer_22 [i].SetActive (false);
			}
		}
		if(beltMove == 2)
		{
			for(int i=3;i<=5;i++)
			{
				water_layer_11 [i].SetActive (true);
			}
			for(int i=0;i<=2;i++)
			{
				water_layer_22 [i].SetActive (false);
			}
		}
	}
	void OffButton()
	{
		button_sound.Play ();
		button_particle_1.Play ();
		// Advancing the round here decides the next slide distance and which full layers the next
		// fill reveals.
		beltMove++;
		GameObject.Find ("off").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("on").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("on").GetComponent<BoxCollider> ().enabled = true;
		indicator_2.SetActive (false);
		indicator_1.SetActive (true);
		waterShower_1.Stop ();
		waterShower_2.Stop ();
		waterShower_3.Stop ();
		GameObject.Find ("handle_1").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("handle_2").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("belt_on").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("belt_on").GetComponent<tk2dButton> ().enabled = true;
		// Resetting fill to 0 and reactivating the layers makes the next round start with empty
		// bottles.
		water_layer_22 [0].gameObject.GetComponent<Image> ().fillAmount = 0f;
		water_layer_22 [1].gameObject.GetComponent<Image> ().fillAmount = 0f;
		water_layer_22 [2].gameObject.GetComponent<Image> ().fillAmount = 0f;
		for(int i=0;i<=2;i++)
		{
			water_layer_22 [i].SetActive (true);
		}
	}
	void enableNextButton()
	{
		scene_complt_sound.Play ();
		scene_complt_Particle.Play ();
		belt_sound.Stop();
		// Slides the hidden next button onscreen to x 3.41.
		iTween.MoveTo(GameObject.Find ("next"),iTween.Hash("x",3.41f,"easetype",iTween.EaseType.easeInOutBounce));
	}
	void next_Button()
	{
		// The number is stored before the scene switch, so it is already set when LoadingScene
		// starts.
		LoadingScene.SceneNumber = 10;
		SceneManager.LoadScene ("LoadingScene");
	}
}
