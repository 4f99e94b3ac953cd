/*
 * Runs a seven-round capping sequence with controls pressed in a fixed order: belt on, belt off,
 * capper on, capper off. Each belt slide moves lines_parent to a round-specific x and ends in
 * enableBeltOffButton. The on button lowers top_machine, and when that tween ends, enableOffButton
 * shows the cap for the current round. OffButton raises the machine again and advances beltMove.
 * In round seven the slide ends in enableNextButton instead of allowing another cap.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class scene14 : MonoBehaviour
{
	/// <summary>
	/// indicator_1 marks the belt buttons, indicator_2 the on button, and indicator_3 the off
	/// button.
	/// </summary>
	public GameObject indicator_1;
	public GameObject indicator_2;
	public GameObject indicator_3;

	public AudioSource button_sound;
	public AudioSource scene_complt_sound;
	public AudioSource cap_sound;
	public AudioSource belt_sound;
	public ParticleSystem scene_complt_Particle;
	public ParticleSystem button_particle_1;
	public ParticleSystem button_particle_2;
	public ParticleSystem button_particle_3;
	/// <summary>
	/// Round counter from 1, raised only by OffButton; beltOnButton handles values 1 to 7.
	/// </summary>
	int beltMove=1;
	// Use this for initialization
	void Start () 
	{
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion._TopCenter);
		indicator_2.SetActive (false);
		indicator_3.SetActive (false);
		iTween.MoveTo(indicator_1,iTween.Hash("y",-2.08f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		iTween.MoveTo(indicator_2,iTween.Hash("x",-0.967f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		// Each indicator bobs along its own axis, taking 0.5 s per leg, until it is deactivated.
		iTween.MoveTo(indicator_3,iTween.Hash("y",2.27f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));

		iTween.MoveTo(GameObject.Find("text"),iTween.Hash("y",0.77f,"easetype",iTween.EaseType.easeOutBounce));
		Invoke ("move_text_back", 2.5f);
		// Only belt_on starts usable, so starting the belt must be the first step.
		GameObject.Find ("on").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("off").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("belt_off").GetComponent<tk2dButton> ().enabled = false;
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
		indicator_1.SetActive (false);
		GameObject.Find ("belt_on").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("belt_on").GetComponent<BoxCollider> ().enabled = false;
		GameObject.Find ("belt_on").GetComponent<SpriteRenderer> ().enabled = false;
		for(int i=1;i<17;i++)
		{
			GameObject.Find ("belt_wheel_" + i.ToString ()).GetComponent<Animator> ().enabled = true;
		}
		for(int i=1;i<8;i++)
		{
			GameObject.Find ("circle_" + i.ToString ()).GetComponent<Animator> ().enabled = true;
		}
		// Round one slides to x -1 over 3 s. Rounds two to six move about 1.6–1.7 units each over
		// 1 s (0.63, 2.3, 3.95, 5.57, 7.23). Round seven goes to 13.5 over 3 s and finishes the
		// scene.
		if(beltMove == 1)
		{
			iTween.MoveTo(GameObject.Find("lines_parent"),iTween.Hash("x",(float)-1,"islocal",true,"time",3f,"easetype",iTween.EaseType.linear,"onComplete","enableBeltOffButton","onCompleteTarget",this.gameObject));
		}
		if(beltMove == 2)
		{
			iTween.MoveTo(GameObject.Find("lines_parent"),iTween.Hash("x",(float)0.63,"islocal",true,"time",1f,"easetype",iTween.EaseType.linear,"onComplete","enableBeltOffButton","onCompleteTarget",this.gameObject));
		}
		if(beltMove == 3)
		{
			iTween.MoveTo(GameObject.Find("lines_parent"),iTween.Hash("x",(float)2.3,"islocal",true,"time",1f,"easetype",iTween.EaseType.linear,"onComplete","enableBeltOffButton","onCompleteTarget",this.gameObject));
		}
		if(beltMove == 4)
		{
			iTween.MoveTo(GameObject.Find("lines_parent"),iTween.Hash("x",(float)3.95,"islocal",true,"time",1f,"easetype",iTween.EaseType.linear,"onComplete","enableBeltOffButton","onCompleteTarget",this.gameObject));
		}
		if(beltMove == 5)
		{
			iTween.MoveTo(GameObject.Find("lines_parent"),iTween.Hash("x",(float)5.57,"islocal",true,"time",1f,"easetype",iTween.EaseType.linear,"onComplete","enableBeltOffButton","onCompleteTarget",this.gameObject));
		}
		if(beltMove == 6)
		{
			iTween.MoveTo(GameObject.Find("lines_parent"),iTween.Hash("x",(float)7.23,"islocal",true,"time",1f,"easetype",iTween.EaseType.linear,"onComplete","enableBeltOffButton","onCompleteTarget",this.gameObject));
		}
		if(beltMove == 7)
		{
			iTween.MoveTo(GameObject.Find("lines_parent"),iTween.Hash("x",(float)13.5,"islocal",true,"time",3f,"easetype",iTween.EaseType.linear,"onComplete","enableNextButton","onCompleteTarget",this.gameObject));
		}
	}
	/// <summary>
	/// Belt sound keeps playing here and stops only when beltOffButton is pressed.
	/// </summary>
	void enableBeltOffButton()
	{
		indicator_1.SetActive (true);
		GameObject.Find ("belt_off").GetComponent<tk2dButton> ().enabled = true;
	}
	void beltOffButton()
	{
		button_sound.Play ();
		belt_sound.Stop ();
		button_particle_1.Play ();
		indicator_1.SetActive (false);
		indicator_2.SetActive (true);
		// belt_on is made visible again, but its tk2dButton is not re-enabled until OffButton, so
		// the capper must run first.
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
	}
	void onButton()
	{
		button_sound.Play ();
		button_particle_2.Play ();
		indicator_2.SetActive (false);
		GameObject.Find ("on").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("on").GetComponent<BoxCollider> ().enabled = false;
		GameObject.Find ("on").GetComponent<SpriteRenderer> ().enabled = false;
		// The off button becomes usable only when top_machine reaches local y 0, 1.5 s later.
		iTween.MoveTo(GameObject.Find("top_machine"),iTween.Hash("y",(float)0,"islocal",true,"time",1.5f,"easetype",iTween.EaseType.linear,"onComplete","enableOffButton","onCompleteTarget",this.gameObject));
	}
	/// <summary>
	/// Reveals cap_1 to cap_6 according to the round. Round seven never gets here, because its
	/// slide goes to enableNextButton.
	/// </summary>
	void enableOffButton()
	{
		cap_sound.Play ();
		GameObject.Find ("off").GetComponent<tk2dButton> ().enabled = true;
		indicator_3.SetActive (true);
		if(beltMove == 1)
		{
			GameObject.Find ("cap_1").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if(beltMove == 2)
		{
			GameObject.Find ("cap_2").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if(beltMove == 3)
		{
			GameObject.Find ("cap_3").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if(beltMove == 4)
		{
			GameObject.Find ("cap_4").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if(beltMove == 5)
		{
			GameObject.Find ("cap_5").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if(beltMove == 6)
		{
			GameObject.Find ("cap_6").GetComponent<SpriteRenderer> ().enabled = true;
		}

	}
	void OffButton()
	{
		button_sound.Play();
		button_particle_3.Play ();
		// The raised round decides the next slide target and which cap is shown next.
		beltMove++;
		GameObject.Find ("off").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("on").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("on").GetComponent<BoxCollider> ().enabled = true;
		indicator_3.SetActive (false);
		indicator_1.SetActive (true);
		GameObject.Find ("belt_on").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("belt_on").GetComponent<tk2dButton> ().enabled = true;
		// Lifts top_machine back to local y 1.13 over 1.5 s.
		iTween.MoveTo(GameObject.Find("top_machine"),iTween.Hash("y",1.13f,"islocal",true,"time",1.5f,"easetype",iTween.EaseType.linear,"onComplete","abc","onCompleteTarget",this.gameObject));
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
		// The number is stored before the scene switch, so it is set when LoadingScene starts.
		LoadingScene.SceneNumber = 11;
		SceneManager.LoadScene ("LoadingScene");
	}
}
