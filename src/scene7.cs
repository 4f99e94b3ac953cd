/*
 * Runs a tank scene in two phases. Tapping on swings the door open; when that tween ends, a shower
 * plays while a coroutine fills an Image bar, and the off button then stops the shower, closes the
 * door and enables on_2. Tapping on_2 grows the water layer while a second coroutine drains the
 * bar, swaps waterlayer1 for waterlayer2 and enables off_2. Pressing off_2 shrinks waterlayer2,
 * and when that ends the next button slides in. Each step enables the next tk2dButton, and the
 * green and red animators mark which phase is active.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class scene7 : MonoBehaviour
{
    public ParticleSystem waterShower;
	
	public GameObject indicator_1;
	public GameObject indicator_2;
	public GameObject waterlayer1;
	public GameObject waterlayer2;
	
	public AudioSource button_sound;
	public AudioSource scene_complt_sound;
	public AudioSource water_shower_sound;
	public AudioSource water_move_sound;
	public ParticleSystem scene_complt_Particle;
	
	public  ParticleSystem button_particle_1;
	public  ParticleSystem button_particle_2;

	// Use this for initialization
	void Start ()
	{
		iTween.MoveTo(GameObject.Find ("text"), iTween.Hash ("y", 0.77f, "easetype", iTween.EaseType.easeOutBounce));
        Invoke("move_text_back", 2.5f);

		// Every button except on starts disabled, and both light animators start off.
		GameObject.Find ("green").GetComponent<Animator>().enabled = false;
		GameObject.Find ("red").GetComponent<Animator>().enabled = false;
		GameObject.Find ("off").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("on_2").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("off_2").GetComponent<tk2dButton>().enabled = false;
		
		indicator_2.SetActive (false);
 
        iTween.MoveTo(indicator_1, iTween.Hash ("y", 2.51f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        iTween.MoveTo(indicator_2, iTween.Hash ("y", -0.47f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
	
	void move_text_back ()
	{
		iTween.MoveTo (GameObject.Find ("text"), iTween.Hash ("y", 4.48f, "easetype", iTween.EaseType.easeOutBounce));
	}

	void Update ()
	{
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(Application.loadedLevel - 1);
        }
    }
	
	void tankOnButton ()
	{
		indicator_1.SetActive (false);
		button_sound.Play ();
		button_particle_1.Play ();
		GameObject.Find ("on").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("on").GetComponent<BoxCollider>().enabled = false;
		// The door swings over 2 seconds, and iTween calls playShower by name on this gameObject
		// when it ends.
		iTween.RotateTo (GameObject.Find ("DOOR"), iTween.Hash ("Z", -42f, "time", 2.0f,  "easetype", iTween.EaseType.linear, "onComplete", "playShower", "onCompleteTarget", this.gameObject));
	}
	
	void playShower ()
	{
		waterShower.Play ();
		water_shower_sound.Play ();
		GameObject.Find ("green").GetComponent<Animator>().enabled = true;
		
		StartCoroutine (waterFilling());
	}
	
	IEnumerator waterFilling ()
	{
		yield return new WaitForSeconds (1.5f);
		float fill_amnt = 0.01f;
		
		// Fill starts at 0.01 and rises by 0.001 per step, reaching 1 near step 990; the last step
		// sets about 1.009, which Image.fillAmount clamps to 1. Each wait lasts at least one
		// frame, so the 1000 steps take about 1000 frames, roughly 17 seconds at 60 frames per
		// second.
		for (int i = 0; i < 1000; i ++)
		{
			GameObject.Find("Image").gameObject.GetComponent<Image>().fillAmount = fill_amnt;
			fill_amnt= fill_amnt + 0.001f;
			yield return new WaitForSeconds (0.001f);
		}
		
		enableTankOffButton ();
	}
	
	void enableTankOffButton ()
	{
		indicator_1.SetActive (true);
		// The on sprite is made fully transparent rather than disabled.
		GameObject.Find ("on").GetComponent<SpriteRenderer>().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("off").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find ("green").GetComponent<Animator>().enabled = false;
		GameObject.Find ("red").GetComponent<Animator>().enabled = true;
	}
	
	void tankOffButton ()
	{
		button_particle_1.Play ();
		button_sound.Play ();
		waterShower.Stop ();
		water_shower_sound.Stop ();
		indicator_1.SetActive (false);
		indicator_2.SetActive (true);
		// The door closes over 2 seconds with no callback, and on_2 is enabled at once.
		iTween.RotateTo (GameObject.Find ("DOOR"), iTween.Hash ("Z", 0f, "time", 2.0f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("red").GetComponent<Animator>().enabled = false;
		GameObject.Find ("off").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("on_2").GetComponent<tk2dButton>().enabled = true;
	}
	
	void on2Button ()
	{
		button_sound.Play ();
		button_particle_2.Play ();
		
		GameObject.Find ("on_2").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("on_2").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find ("on_2").GetComponent<SpriteRenderer>().enabled = false;
		indicator_2.SetActive (false);
		// The 8-second scale of water_layer runs alongside waterFilling2, and neither waits for
		// the other.
		iTween.ScaleTo (GameObject.Find("water_layer"), iTween.Hash ("y", 1.0f, "time", 8.0f, "easetype", iTween.EaseType.linear));
		
		water_move_sound.Play ();
		
		StartCoroutine (waterFilling2());
	}
	
	IEnumerator waterFilling2 ()
	{
		yield return new WaitForSeconds (1.5f);
		// The bar drains from 1 by 0.001 per step; after 1000 steps the last value set is about
		// 0.001, so it ends near empty rather than exactly at 0.
		float fill_amnt = 1f;
		
		for (int i = 0; i < 1000; i ++)
		{
			GameObject.Find("Image").gameObject.GetComponent<Image>().fillAmount = fill_amnt;
			fill_amnt= fill_amnt - 0.001f;
			yield return new WaitForSeconds (0.001f);
		}
		
		indicator_2.SetActive (true);
		// The drained layer is swapped for waterlayer2, which offButton2 later shrinks to zero
		// height.
		waterlayer1.SetActive (false);
		waterlayer2.SetActive (true);
		water_move_sound.Stop ();

		GameObject.Find ("on_2").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("on_2").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find ("off_2").GetComponent<tk2dButton>().enabled = true;
	}
	
	void offButton2 ()
	{
		button_sound.Play ();
		button_particle_2.Play ();
		// enableNextButton runs only after the 8-second shrink finishes.
		iTween.ScaleTo (waterlayer2, iTween.Hash ("y", 0.0f, "time", 8.0f, "easetype", iTween.EaseType.linear, "onComplete", "enableNextButton", "onCompleteTarget", this.gameObject));
		indicator_2.SetActive (false);
		GameObject.Find ("off_2").GetComponent<tk2dButton>().enabled = false;
	}
	
	void enableNextButton ()
	{
		scene_complt_sound.Play ();
		scene_complt_Particle.Play ();
		
		iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 3.41f, "easetype", iTween.EaseType.easeInOutBounce));
	}
	
	void next_Button ()
	{
		// Scene number 5 is assigned before LoadScene replaces the current scene.
		LoadingScene.SceneNumber = 5;
		SceneManager.LoadScene ("LoadingScene", LoadSceneMode.Single);
	}
}
