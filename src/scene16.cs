/*
 * Runs a conveyor-and-stamping level in which belt runs alternate with a press cycle of
 * top_machine, driven by button handlers and iTween completion messages. Start disables the on,
 * off and belt_off buttons and freezes the belt animators, which leaves belt_on as the first
 * control. Each handler then enables the next control and shows its bouncing indicator. The
 * beltMove counter chooses each run's belt target and the label sprite that a press reveals, and
 * OffButton advances it. Runs 1 to 6 end at enableBeltOffButton, while run 7 ends the level by
 * sliding in the next button.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GoogleMobileAds;
using tk2dRuntime.TileMap;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class scene16 : MonoBehaviour
{
	public GameObject indicator_1;
	public GameObject indicator_2;
	public GameObject indicator_3;
	public AudioSource button_sound;
	public AudioSource scene_complt_sound;
	public AudioSource stamp_sound;
	public AudioSource belt_sound;
	public AudioSource machinary_sound;
	public ParticleSystem scene_complt_Particle;
	public ParticleSystem button_particle_1;
	public ParticleSystem button_particle_2;
	public ParticleSystem button_particle_3;
	/// <summary>
	/// Counts runs from 1. Values 1 to 7 choose belt targets, and 1 to 6 also pick lable_N. It
	/// rises once per press cycle, in OffButton.
	/// </summary>
	int beltMove=1;
	void Start()
	{		
		
		TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.TopRight);

		iTween.MoveTo(GameObject.Find("text"),iTween.Hash("y",0.77f,"easetype",iTween.EaseType.easeOutBounce));
		Invoke("move_text_back",2.5f);
		
		indicator_2.SetActive(false);
		indicator_3.SetActive(false);
		// All three indicators bounce linearly on local y, each over 0.5 s.
		iTween.MoveTo(indicator_1,iTween.Hash("y",-2.08f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		iTween.MoveTo(indicator_2,iTween.Hash("y",2.61f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		iTween.MoveTo(indicator_3,iTween.Hash("y",0.49f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		// on and off stay locked until beltOffButton enables on.
		GameObject.Find("on").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("off").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("belt_off").GetComponent<tk2dButton>().enabled = false;
		for (int i = 1; i<17; ++i) 
		{
			GameObject.Find("belt_wheel_" + i).GetComponent<Animator>().enabled = false;
		}

		for (int i = 1; i<8; ++i) 
		{
			GameObject.Find("circle_" + i).GetComponent<Animator>().enabled = false;
		}

	}
	void move_text_back()
	{
		iTween.MoveTo(GameObject.Find("text"),iTween.Hash("y",4.48f,"easetype",iTween.EaseType.easeOutBounce));
		
	}
	void Update ()
    {		
        if(Input.GetKeyDown(KeyCode.Escape))
        {			    
		   Application.LoadLevel(Application.loadedLevel-1);			
        }
    }
	/// <summary>
	/// Every run starts the wheels and all seven circles. beltMove then selects an absolute local x
	/// target. Run 1 reaches 0.54 in 3 s. Runs 2 to 6 each advance about 1.8 units in 1 s, for
	/// example 2.35 to 4.17. Run 7 goes to 14.8 in 3 s.
	/// </summary>
	void beltOnButton()
	{
		button_sound.Play();
		button_particle_1.Play();
		belt_sound.Play();
		indicator_1.SetActive(false);
		GameObject.Find("belt_on").GetComponent<tk2dButton>().enabled = false;	
		GameObject.Find("belt_on").GetComponent<BoxCollider>().enabled = false;			
		GameObject.Find("belt_on").GetComponent<SpriteRenderer>().enabled = false;		
		
		for (int i = 1; i<17; ++i) 
		{
			GameObject.Find("belt_wheel_" + i).GetComponent<Animator>().enabled = true;
		}

		for (int i = 1; i<8; ++i) 
		{
			GameObject.Find("circle_" + i).GetComponent<Animator>().enabled = true;
		}
		

		if(beltMove==1)
		{
			iTween.MoveTo(GameObject.Find("lines_parent"),iTween.Hash("x",0.54f,"islocal",true,"time",3.0f,"easetype",iTween.EaseType.linear,"onComplete","enableBeltOffButton","onCompleteTarget",gameObject));
		}
		if(beltMove==2)
		{
			iTween.MoveTo(GameObject.Find("lines_parent"),iTween.Hash("x",2.35f,"islocal",true,"time",1f,"easetype",iTween.EaseType.linear,"onComplete","enableBeltOffButton","onCompleteTarget",gameObject));
		}
		if(beltMove==3)
		{
			iTween.MoveTo(GameObject.Find("lines_parent"),iTween.Hash("x",4.17f,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.linear,"onComplete","enableBeltOffButton","onCompleteTarget",gameObject));
		}
		if(beltMove==4)
		{
			iTween.MoveTo(GameObject.Find("lines_parent"),iTween.Hash("x",6.04f,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.linear,"onComplete","enableBeltOffButton","onCompleteTarget",gameObject));
		}
		if(beltMove==5)
		{
			iTween.MoveTo(GameObject.Find("lines_parent"),iTween.Hash("x",7.84f,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.linear,"onComplete","enableBeltOffButton","onCompleteTarget",gameObject));
		}
		if(beltMove==6)
		{
			iTween.MoveTo(GameObject.Find("lines_parent"),iTween.Hash("x",9.65f,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.linear,"onComplete","enableBeltOffButton","onCompleteTarget",gameObject));
		}
		// Run 7 completes into enableNextButton instead of enableBeltOffButton. After six stamps,
		// therefore, no further belt_off or press cycle is offered.
		if(beltMove==7)
		{
			iTween.MoveTo(GameObject.Find("lines_parent"),iTween.Hash("x",14.8f,"islocal",true,"time",3f,"easetype",iTween.EaseType.linear,"onComplete","enableNextButton","onCompleteTarget",gameObject));
		}

		
	}
	void enableBeltOffButton()
	{
		belt_sound.Stop();
		indicator_1.SetActive(true);
		GameObject.Find("belt_off").GetComponent<tk2dButton>().enabled = true;		
	}
	
	/// <summary>
	/// Stops the belt animators and unlocks on. belt_on becomes visible and clickable again, but
	/// its tk2dButton returns only in OffButton, after the press.
	/// </summary>
	void beltOffButton()
	{
		button_sound.Play();
		button_particle_1.Play();
		indicator_1.SetActive(false);
		indicator_2.SetActive(true);
		GameObject.Find("belt_on").GetComponent<BoxCollider>().enabled = true;			
		GameObject.Find("belt_on").GetComponent<SpriteRenderer>().enabled = true;	
		GameObject.Find("belt_off").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("on").GetComponent<tk2dButton>().enabled = true;
		
		

		for (int i = 1; i<17; ++i) 
		{
			GameObject.Find("belt_wheel_" + i).GetComponent<Animator>().enabled = false;
		}

		for (int i = 1; i<8; ++i) 
		{
			GameObject.Find("circle_" + i).GetComponent<Animator>().enabled = false;
		}
	}

	


	/// <summary>
	/// Hides and disables on for the whole press. top_machine lowers to local y -1.46 over 1.5 s
	/// with the machinery sound, and enableOffButton runs when the move finishes.
	/// </summary>
	void onButton()
	{	
		button_sound.Play();
		button_particle_2.Play();
		indicator_2.SetActive(false);
		GameObject.Find("on").GetComponent<tk2dButton>().enabled = false;	
		GameObject.Find("on").GetComponent<BoxCollider>().enabled = false;			
		GameObject.Find("on").GetComponent<SpriteRenderer>().enabled = false;	
		iTween.MoveTo(GameObject.Find("top_machine"), iTween.Hash("y", -1.46f, "islocal", true, "time", 1.50f, "easetype", iTween.EaseType.linear, "onComplete", "enableOffButton", "onCompleteTarget", gameObject));
		machinary_sound.Play();
	}
	/// <summary>
	/// Replaces the machinery sound with the stamp sound, arms off, and reveals the label for the
	/// current run, so during run 3 lable_3 appears. beltMove is 1 to 6 whenever this runs, because
	/// on is enabled only after a belt_off press and run 7 never offers belt_off.
	/// </summary>
	void enableOffButton()
	{
		machinary_sound.Stop();
		stamp_sound.Play();
		GameObject.Find("off").GetComponent<tk2dButton>().enabled = true;
		indicator_3.SetActive(true);
		if(beltMove==1)
		{
			GameObject.Find("lable_1").GetComponent<SpriteRenderer>().enabled = true;
		}
		if(beltMove==2)
		{
			GameObject.Find("lable_2").GetComponent<SpriteRenderer>().enabled = true;
		}
		if(beltMove==3)
		{
			GameObject.Find("lable_3").GetComponent<SpriteRenderer>().enabled = true;
		}
		if(beltMove==4)
		{
			GameObject.Find("lable_4").GetComponent<SpriteRenderer>().enabled = true;
		}
		if(beltMove==5)
		{
			GameObject.Find("lable_5").GetComponent<SpriteRenderer>().enabled = true;
		}
		if(beltMove==6)
		{
			GameObject.Find("lable_6").GetComponent<SpriteRenderer>().enabled = true;
		}
		
	}
	/// <summary>
	/// Advances beltMove at once, so the next belt press and the next label use the next run
	/// number. on becomes visible and clickable again, but its tk2dButton waits for beltOffButton.
	/// belt_on is re-armed while top_machine rises back to y 0.65, and stopSound ends the machinery
	/// sound when the rise finishes.
	/// </summary>
	void OffButton()
	{
		machinary_sound.Play();
		button_sound.Play();
		button_particle_3.Play();
		beltMove++;
		GameObject.Find("off").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("on").GetComponent<SpriteRenderer>().enabled = true;	
		GameObject.Find("on").GetComponent<BoxCollider>().enabled = true;	
		indicator_3.SetActive(false);	
		indicator_1.SetActive(true);	
		GameObject.Find("belt_on").GetComponent<BoxCollider>().enabled = true;	
		GameObject.Find("belt_on").GetComponent<tk2dButton>().enabled = true;	
		iTween.MoveTo(GameObject.Find("top_machine"), iTween.Hash("y", 0.65f, "islocal", true, "time", 1.50f, "easetype", iTween.EaseType.linear, "onComplete", "stopSound", "onCompleteTarget", gameObject));

	}
	void stopSound()
	{
		machinary_sound.Stop();
	}
    /// <summary>
    /// belt_sound is stopped here because run 7 bypasses enableBeltOffButton, where the other runs
    /// stop it.
    /// </summary>
    void enableNextButton()
    {
		scene_complt_sound.Play();
		scene_complt_Particle.Play();
		belt_sound.Stop();
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.41f, "easetype", iTween.EaseType.easeInOutBounce));
    }
	 /// <summary>
	 /// Passes 13 through the static LoadingScene.SceneNumber, then switches to the scene named
	 /// LoadingScene.
	 /// </summary>
	 void next_Button()
    {
		LoadingScene.SceneNumber=13;
		SceneManager.LoadScene("LoadingScene");
    }
}
