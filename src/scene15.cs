/*
 * Runs a conveyor-and-sealer level made of three belt runs, driven by button handlers and iTween
 * completion messages. Start freezes the belt, handle and light animators and disables the
 * belt_off and handle buttons, which leaves belt_on as the first control. Each handler enables
 * only the next control and shows its bouncing indicator, so the player follows a fixed order:
 * belt on, belt off, then handles 1 to 3 twice. Two fields hold the shared state: beltMove selects
 * the belt target and the seal sprites, and handleMove1 selects which sealer pass runs. The third
 * belt run slides in the next button.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GoogleMobileAds;
using tk2dRuntime.TileMap;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class scene15 : MonoBehaviour
{
	public GameObject indicator_1;
	public GameObject indicator_2;
	public GameObject indicator_3;
	public GameObject indicator_4;
	public AudioSource button_sound;
	public AudioSource scene_complt_sound;
	public AudioSource seal_sound;
	public AudioSource belt_sound;
	public ParticleSystem scene_complt_Particle;
	public ParticleSystem button_particle_1;
	public ParticleSystem button_particle_2;
	public ParticleSystem button_particle_3;
	public ParticleSystem button_particle_4;
	/// <summary>
	/// True during the first handle pass, when the sealers move to local y 1.49, and false during
	/// the second pass, when they move to 1.921. enable_Handle_1_Move_2 clears it and
	/// enableBeltOnButton sets it again.
	/// </summary>
	bool handleMove1=true;
	/// <summary>
	/// Counts belt runs from 1. beltOnButton branches on 1, 2 and 3, and the seal callbacks branch
	/// on 1 and 2. It rises only in enableBeltOnButton, after both handle passes.
	/// </summary>
	int beltMove=1;
	void Start()
	{		
		
		TeldetixAli.HideAddBanner();

		// Invoke calls move_text_back by name 2.5 s after "text" drops to y 0.77. The string must
		// match the method name.
		iTween.MoveTo(GameObject.Find("text"),iTween.Hash("y",0.77f,"easetype",iTween.EaseType.easeOutBounce));
		Invoke("move_text_back",2.5f);
		
		indicator_2.SetActive(false);
		indicator_3.SetActive(false);
		indicator_4.SetActive(false);
		// Each indicator tweens linearly back and forth over 0.5 s between its local position and
		// the target. indicator_1 moves on y and the others move on x.
		iTween.MoveTo(indicator_1,iTween.Hash("y",-2.08f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		iTween.MoveTo(indicator_2,iTween.Hash("x",0.50f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		iTween.MoveTo(indicator_3,iTween.Hash("x",-1.110f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		iTween.MoveTo(indicator_4,iTween.Hash("x",-2.830f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		// belt_off stays unusable until enableBeltOffButton runs at the end of a belt run.
		GameObject.Find("belt_off").GetComponent<tk2dButton>().enabled = false;

		GameObject.Find("handle_1").GetComponent<Animator>().enabled=false;
		GameObject.Find("handle_2").GetComponent<Animator>().enabled=false;
		GameObject.Find("handle_3").GetComponent<Animator>().enabled=false;

		// The handles stay locked until beltOffButton enables handle_1.
		GameObject.Find("handle_1").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("handle_2").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("handle_3").GetComponent<tk2dButton>().enabled = false;

		GameObject.Find("green").GetComponent<Animator>().enabled = false;
		GameObject.Find("red").GetComponent<Animator>().enabled = false;
		// GameObject.Find returns null for a missing or inactive object. belt_wheel_1 to
		// belt_wheel_16 and circle_1 to circle_7 must therefore all exist and be active, or
		// GetComponent throws.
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
        // Escape loads the build index one below this scene's index through the legacy
        // Application.LoadLevel API.
        if(Input.GetKeyDown(KeyCode.Escape))
        {			    
		   Application.LoadLevel(Application.loadedLevel-1);			
        }
    }
	/// <summary>
	/// Hides and disables belt_on so the run cannot be restarted while it plays. It then starts the
	/// wheel animators and lets beltMove choose the effects and the target. The x targets are
	/// absolute local positions, so each run continues from where the last one stopped. Run 2 goes
	/// from -1 to 7, 8 units in 4 s, and run 3 goes from 7 to 16. iTween sends the onComplete name
	/// to this gameObject when the move ends.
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
		

		// Run 1 animates only circle_1 to circle_4 and leaves green and red still. Runs 2 and 3
		// add green, red and all seven circles.
		if(beltMove==1)
		{
			for (int i = 1; i<5; ++i) 
			{
				GameObject.Find("circle_" + i).GetComponent<Animator>().enabled = true;
			}
			iTween.MoveTo(GameObject.Find("lines_parent"),iTween.Hash("x",-1.0f,"islocal",true,"time",4.0f,"easetype",iTween.EaseType.linear,"onComplete","enableBeltOffButton","onCompleteTarget",gameObject));
		}
		if(beltMove==2)
		{
			GameObject.Find("green").GetComponent<Animator>().enabled = true;
			GameObject.Find("red").GetComponent<Animator>().enabled = true;
			for (int i = 1; i<8; ++i) 
			{
				GameObject.Find("circle_" + i).GetComponent<Animator>().enabled = true;
			}
			iTween.MoveTo(GameObject.Find("lines_parent"),iTween.Hash("x",7.0f,"islocal",true,"time",4.0f,"easetype",iTween.EaseType.linear,"onComplete","enableBeltOffButton","onCompleteTarget",gameObject));
		}
		if(beltMove==3)
		{
			GameObject.Find("green").GetComponent<Animator>().enabled = true;
			GameObject.Find("red").GetComponent<Animator>().enabled = true;
			for (int i = 1; i<8; ++i) 
			{
				GameObject.Find("circle_" + i).GetComponent<Animator>().enabled = true;
			}
			// The third run ends the level. Its completion calls enableNextButton instead of
			// enableBeltOffButton, so belt_off and the handles are never offered again.
			iTween.MoveTo(GameObject.Find("lines_parent"),iTween.Hash("x",16.0f,"islocal",true,"time",4.0f,"easetype",iTween.EaseType.linear,"onComplete","enableNextButton","onCompleteTarget",gameObject));
		}
	

		
	}
	/// <summary>
	/// Runs when the belt tween of run 1 or run 2 completes.
	/// </summary>
	void enableBeltOffButton()
	{
		belt_sound.Stop();
		indicator_1.SetActive(true);
		GameObject.Find("belt_off").GetComponent<tk2dButton>().enabled = true;		
	}
	
	/// <summary>
	/// Stops every belt animator and unlocks handle_1. belt_on becomes visible and its collider
	/// returns here, but its tk2dButton is re-enabled only in enableBeltOnButton, after both handle
	/// passes.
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
		GameObject.Find("handle_1").GetComponent<tk2dButton>().enabled = true;
		

		for (int i = 1; i<17; ++i) 
		{
			GameObject.Find("belt_wheel_" + i).GetComponent<Animator>().enabled = false;
		}
		for (int i = 1; i<8; ++i) 
		{
			GameObject.Find("circle_" + i).GetComponent<Animator>().enabled = false;
		}

		GameObject.Find("green").GetComponent<Animator>().enabled = false;
		GameObject.Find("red").GetComponent<Animator>().enabled = false;
	}




	/// <summary>
	/// handleMove1 picks the pass. Nothing between the two ifs changes handleMove1, so exactly one
	/// branch runs. Both branches lock the button and start the handle animation until the sealer
	/// tween completes.
	/// </summary>
	void handle_1_Button()
	{
		button_sound.Play();
		button_particle_2.Play();
		if(handleMove1==true)
		{
			indicator_2.SetActive(false);
			GameObject.Find("handle_1").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("handle_1").GetComponent<Animator>().enabled=true;
			// The first pass chains to enable_Handle_2_Button and the second pass, to y 1.921,
			// chains to enable_Handle_2_Move_2.
			iTween.MoveTo(GameObject.Find("sealer_1"),iTween.Hash("y",1.49f,"islocal",true,"time",1.5f,"easetype",iTween.EaseType.linear,"onComplete","enable_Handle_2_Button","onCompleteTarget",gameObject));
		}
		if(handleMove1==false)
		{
			indicator_2.SetActive(false);
			GameObject.Find("handle_1").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("handle_1").GetComponent<Animator>().enabled=true;
			iTween.MoveTo(GameObject.Find("sealer_1"),iTween.Hash("y",1.921f,"islocal",true,"time",1.5f,"easetype",iTween.EaseType.linear,"onComplete","enable_Handle_2_Move_2","onCompleteTarget",gameObject));
		}
		
		
	}
	/// <summary>
	/// Runs when sealer_1 finishes its first pass. It stops the handle_1 animation and passes the
	/// turn to handle_2.
	/// </summary>
	void enable_Handle_2_Button()
	{
		indicator_3.SetActive(true);
		seal_sound.Play();
		
		GameObject.Find("handle_1").GetComponent<Animator>().enabled=false;
		GameObject.Find("handle_2").GetComponent<tk2dButton>().enabled = true;
	}
	/// <summary>
	/// Works like handle_1_Button but for sealer_2. It chains to enable_Handle_3_Button or
	/// enable_Handle_3_Move_2.
	/// </summary>
	void handle_2_Button()
	{
		button_sound.Play();
		button_particle_3.Play();
		if(handleMove1==true)
		{	
			indicator_3.SetActive(false);	
			GameObject.Find("handle_2").GetComponent<tk2dButton>().enabled = false;	
			GameObject.Find("handle_2").GetComponent<Animator>().enabled=true;
			iTween.MoveTo(GameObject.Find("sealer_2"),iTween.Hash("y",1.49f,"islocal",true,"time",1.5f,"easetype",iTween.EaseType.linear,"onComplete","enable_Handle_3_Button","onCompleteTarget",gameObject));
		}
		if(handleMove1==false)
		{	
			indicator_3.SetActive(false);	
			GameObject.Find("handle_2").GetComponent<tk2dButton>().enabled = false;	
			GameObject.Find("handle_2").GetComponent<Animator>().enabled=true;
			iTween.MoveTo(GameObject.Find("sealer_2"),iTween.Hash("y",1.921f,"islocal",true,"time",1.5f,"easetype",iTween.EaseType.linear,"onComplete","enable_Handle_3_Move_2","onCompleteTarget",gameObject));
		}		
		

	}
	void enable_Handle_3_Button()
	{
		seal_sound.Play();
		indicator_4.SetActive(true);
		GameObject.Find("handle_2").GetComponent<Animator>().enabled=false;
		GameObject.Find("handle_3").GetComponent<tk2dButton>().enabled = true;
	}
	/// <summary>
	/// The first pass of sealer_3 chains to enable_Handle_1_Move_2, which starts the second pass
	/// back at handle_1. The second pass chains to enableBeltOnButton, which ends the handle cycle.
	/// </summary>
	void handle_3_Button()
	{
		button_sound.Play();
		button_particle_4.Play();
		if(handleMove1==true)
		{
			indicator_4.SetActive(false);
			GameObject.Find("handle_3").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("handle_3").GetComponent<Animator>().enabled=true;
			iTween.MoveTo(GameObject.Find("sealer_3"),iTween.Hash("y",1.49f,"islocal",true,"time",1.5f,"easetype",iTween.EaseType.linear,"onComplete","enable_Handle_1_Move_2","onCompleteTarget",gameObject));
		}	
		if(handleMove1==false)
		{
			indicator_4.SetActive(false);
			GameObject.Find("handle_3").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("handle_3").GetComponent<Animator>().enabled=true;
			iTween.MoveTo(GameObject.Find("sealer_3"),iTween.Hash("y",1.921f,"islocal",true,"time",1.5f,"easetype",iTween.EaseType.linear,"onComplete","enableBeltOnButton","onCompleteTarget",gameObject));
		}	
		
		
	
	}


	/// <summary>
	/// Switches handleMove1 so the next presses of all three handles take their second-pass
	/// branches. Each end-of-pass callback from here on reveals one seal. In run 1 this callback
	/// shows seal_1, and in run 2 it shows seal_4, followed by seal_5 and seal_6 after the second
	/// passes of sealer_1 and sealer_2.
	/// </summary>
	void enable_Handle_1_Move_2()
	{
		seal_sound.Play();
		indicator_2.SetActive(true);
		GameObject.Find("handle_3").GetComponent<Animator>().enabled=false;
		GameObject.Find("handle_1").GetComponent<tk2dButton>().enabled = true;
		handleMove1=false;
		if(beltMove==1)
		{
			GameObject.Find("seal_1").GetComponent<SpriteRenderer>().enabled = true;	
		}	
		if(beltMove==2)
		{
			GameObject.Find("seal_4").GetComponent<SpriteRenderer>().enabled = true;
		}
		
	}
	/// <summary>
	/// Runs when sealer_1 finishes its second pass. It passes the turn to handle_2 and shows seal_2
	/// or seal_5.
	/// </summary>
	void enable_Handle_2_Move_2()
	{
		indicator_3.SetActive(true);	
		GameObject.Find("handle_1").GetComponent<Animator>().enabled=false;
		GameObject.Find("handle_2").GetComponent<tk2dButton>().enabled = true;		
		if(beltMove==1)
		{
			GameObject.Find("seal_2").GetComponent<SpriteRenderer>().enabled = true;	
		}	
		if(beltMove==2)
		{
			GameObject.Find("seal_5").GetComponent<SpriteRenderer>().enabled = true;
		}	
	}
	/// <summary>
	/// Runs when sealer_2 finishes its second pass. It passes the turn to handle_3 and shows seal_3
	/// or seal_6.
	/// </summary>
	void enable_Handle_3_Move_2()
	{
		indicator_4.SetActive(true);	
		GameObject.Find("handle_2").GetComponent<Animator>().enabled=false;
		GameObject.Find("handle_3").GetComponent<tk2dButton>().enabled = true;	
		if(beltMove==1)
		{
			GameObject.Find("seal_3").GetComponent<SpriteRenderer>().enabled = true;	
		}	
		if(beltMove==2)
		{
			GameObject.Find("seal_6").GetComponent<SpriteRenderer>().enabled = true;
		}			
	}
	/// <summary>
	/// Ends the handle cycle. It re-arms belt_on, whose sprite beltOffButton already showed, then
	/// advances beltMove and resets handleMove1 so the next cycle starts at the first pass. For
	/// example, after the run 1 cycle beltMove becomes 2, so the next belt press moves lines_parent
	/// to x 7.
	/// </summary>
	void enableBeltOnButton()
	{
		indicator_1.SetActive(true);
		GameObject.Find("handle_3").GetComponent<Animator>().enabled=false;
		GameObject.Find("belt_on").GetComponent<tk2dButton>().enabled = true;	
		GameObject.Find("belt_on").GetComponent<BoxCollider>().enabled = true;	
		beltMove++;
		handleMove1=true;
	}
    /// <summary>
    /// belt_sound is stopped here because the third run never reaches enableBeltOffButton. "next"
    /// slides to x 3.41 over iTween's default time.
    /// </summary>
    void enableNextButton()
    {
		scene_complt_sound.Play();
		scene_complt_Particle.Play();
		belt_sound.Stop();
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.41f, "easetype", iTween.EaseType.easeInOutBounce));
    }
	 /// <summary>
	 /// Passes 12 through the static LoadingScene.SceneNumber, then switches to the scene named
	 /// LoadingScene.
	 /// </summary>
	 void next_Button()
    {
		LoadingScene.SceneNumber=12;
		SceneManager.LoadScene("LoadingScene");
    }
}
