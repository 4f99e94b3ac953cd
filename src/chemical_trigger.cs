/*
 * Runs a three-step pouring sequence: the bottles named "alc", "tgga" and "salt" each snap to a
 * pour spot when they enter this trigger, tilt, play their particle and sound for 3 seconds, tilt
 * back, slide off to x -7.82, and then unlock the next step. Each stage is chained through iTween
 * onComplete callbacks and Invoke, both of which call methods on this object by their string name,
 * so renaming any of these methods breaks the chain without a compile error. The order is alc,
 * which enables ch_2, then tgga, which enables ch_3, then salt, which opens DOOR and enables the
 * "on" button. chemical_sound and move_sound are shared by all three steps.
 */
using UnityEngine;

public class chemical_trigger : MonoBehaviour {
		/// <summary>
		/// Particle systems paired with alc, tgga and salt in that order.
		/// </summary>
		public ParticleSystem chem_1;
		public ParticleSystem chem_2;
		public ParticleSystem chem_3;
		/// <summary>
		/// indicator_3 is hidden when alc arrives, and indicator_2 is shown only after the salt
		/// bottle has gone.
		/// </summary>
		public GameObject indicator_2;
		public GameObject indicator_3;
		public AudioSource chemical_sound;
		public AudioSource move_sound;
		

		// Use this for initialization
		void Start () {
	
		}
	
		// Update is called once per frame
		void Update () {
	
		}

		void OnTriggerEnter(Collider other)
		{
			// Matched by exact name, and the same name is looked up again with GameObject.Find, so
			// it must be unique in the scene.
			if(other.gameObject.name=="alc")
			{
				indicator_3.SetActive(false);
			// Snapped to the pour spot first so the 2-second tilt to Z -90 happens there; when the
			// tilt ends, iTween calls playChemicleParticle on this object.
			other.gameObject.transform.position=new Vector3(-2.38f, 2.63f, 0f);
			iTween.RotateTo(GameObject.Find("alc"),iTween.Hash("Z",-90f,"time",2f,"easetype",iTween.EaseType.linear,"onComplete","playChemicleParticle","onCompleteTarget",gameObject));
				// Removing Drag takes the bottle out of the player's control for the rest of the
				// scene.
				Destroy(other.gameObject.GetComponent<Drag>());

			}

			if(other.gameObject.name=="tgga")
			{
			other.gameObject.transform.position=new Vector3(-2.38f, 2.63f, 0f);
				iTween.RotateTo(GameObject.Find("tgga"),iTween.Hash("Z",-90f,"time",2f,"easetype",iTween.EaseType.linear,"onComplete","playChemicleParticle_2","onCompleteTarget",gameObject));
				Destroy(other.gameObject.GetComponent<Drag>());

			}

			if(other.gameObject.name=="salt")
			{
			other.gameObject.transform.position=new Vector3(-2.38f, 2.63f, 0f);
				iTween.RotateTo(GameObject.Find("salt"),iTween.Hash("Z",-90f,"time",2f,"easetype",iTween.EaseType.linear,"onComplete","playChemicleParticle_3","onCompleteTarget",gameObject));
				Destroy(other.gameObject.GetComponent<Drag>());
				
			}

				
		}

		void playChemicleParticle()
		{
		
		chem_1.Play();
		chemical_sound.Play();
		// One step takes about 9 seconds before the next button unlocks: 2 s tilt, 3 s pour, 2 s
		// tilt back and a 2 s slide.
		Invoke("stopChemicle_1",3);

		}

		void stopChemicle_1()
		{
		
		chem_1.Stop();
		chemical_sound.Stop();
		// Returns the bottle upright to Z 0, then continues with moveBackBottle_1.
		iTween.RotateTo(GameObject.Find("alc"),iTween.Hash("Z",0f,"time",2f,"easetype",iTween.EaseType.linear,"onComplete","moveBackBottle_1","onCompleteTarget",gameObject));
		
		}

		void moveBackBottle_1(){
		
		move_sound.Play();
		// Only x is animated, so the bottle leaves sideways at the pour spot's height.
		iTween.MoveTo(GameObject.Find("alc"),iTween.Hash("x",-7.82f,"time",2f,"easetype",iTween.EaseType.linear,"onComplete","EnableTggaButton","onCompleteTarget",gameObject));
		
		}

		void EnableTggaButton()
		{
		
		// Both the button and its Animator must be enabled for the next bottle to become usable.
		GameObject.Find("ch_2").GetComponent<tk2dButton>().enabled=true;

		GameObject.Find("ch_2").GetComponent<Animator>().enabled=true;
			
		
		}



		void playChemicleParticle_2()
		{
		
		chem_2.Play();
		chemical_sound.Play();
		Invoke("stopChemicle_2",3);
			
		}
		
		void stopChemicle_2()
		{
		
		chem_2.Stop();
		chemical_sound.Stop();
		iTween.RotateTo(GameObject.Find("tgga"),iTween.Hash("Z",0f,"time",2f,"easetype",iTween.EaseType.linear,"onComplete","moveBackBottle_2","onCompleteTarget",gameObject));
			
		}
		
		void moveBackBottle_2(){
		
		move_sound.Play();
		iTween.MoveTo(GameObject.Find("tgga"),iTween.Hash("x",-7.82f,"time",2f,"easetype",iTween.EaseType.linear,"onComplete","EnableSalatButton","onCompleteTarget",gameObject));
			
		}
		
		void EnableSalatButton()
		{
			
		GameObject.Find("ch_3").GetComponent<tk2dButton>().enabled=true;

		GameObject.Find("ch_3").GetComponent<Animator>().enabled=true;

		}


		
		void playChemicleParticle_3()
		{
		
		chem_3.Play();
		chemical_sound.Play();
		Invoke("stopChemicle_3",3);
			
		}
		
		void stopChemicle_3()
		{
		
		chem_3.Stop();
		chemical_sound.Stop();
		iTween.RotateTo(GameObject.Find("salt"),iTween.Hash("Z",0f,"time",2f,"easetype",iTween.EaseType.linear,"onComplete","moveBackBottle_3","onCompleteTarget",gameObject));
			
		}
		
		void moveBackBottle_3(){
		
		move_sound.Play();
		iTween.MoveTo(GameObject.Find("salt"),iTween.Hash("x",-7.82f,"time",2f,"easetype",iTween.EaseType.linear,"onComplete","enablewaterMoveOnButton","onCompleteTarget",gameObject));
			
		}

		void enablewaterMoveOnButton()
		{
		
		// iTween sends playShower to this GameObject when the door finishes turning.
		iTween.RotateTo(GameObject.Find("DOOR"),iTween.Hash("Z",0f,"time",2f,"easetype",iTween.EaseType.linear,"onComplete","playShower","onCompleteTarget",gameObject));
	
		// Enabled immediately, not after the door finishes.
		GameObject.Find("on").GetComponent<tk2dButton>().enabled=true;

		indicator_2.SetActive(true);
		}


}
