/*
 * Reacts to the device entering three marker colliders named First_Place, Second_Place and
 * Third_Place, which show the readings 25, 50 and 85. Each marker disables its own BoxCollider on
 * entry, so it responds only once. The first two markers dip the device to y 0.37 and raise it
 * back to 0.58 through iTween callbacks, flash red_signal for 2 seconds and move the bobbing hint
 * from indicator2 to indicator3. The third marker plays the water-found and scene-complete
 * effects, slides next_1 in, moves the direction buttons away and leaves green_signal running.
 * This class does not check the order of the markers.
 */
using UnityEngine;
using UnityEngine.UI;


public class device_trigger : MonoBehaviour {

		public Text deviceText;
		public GameObject indicator2;
		public GameObject indicator3;

		public AudioSource time_up_sound;
		public AudioSource check_drill_sound;
		public AudioSource scene_complt_sound;

		public ParticleSystem scene_complt_Particle;
		public ParticleSystem water_found_particle;


		// Use this for initialization
		void Start () {
	
		}
	
		// Update is called once per frame
		void Update () {
	
		}

		void OnTriggerEnter(Collider  other)
		{
			//for meter value
			if (other.gameObject.name=="First_Place")
			{
				check_drill_sound.Play();
				// The int is joined with a string, so the text reads "25 " with a trailing space.
				deviceText.text = 25+" ";
				other.gameObject.GetComponent<BoxCollider>().enabled=false;
				  
				// Dips the device over 2 seconds, then moveBackDevie raises it again.
				iTween.MoveTo(gameObject,iTween.Hash("y",0.37f,"easetype",iTween.EaseType.linear,"time",2f,"onComplete","moveBackDevie","onCompleteTarget",gameObject));
				indicator2.gameObject.SetActive(true);
				// Hides the indicator2 held by the scene1 component on Scene_1, which is a
				// separate object from this class's indicator2.
				GameObject.Find("Scene_1").GetComponent<scene1>().indicator2.SetActive(false);
				// A ping-pong loop bobs the arrow between its current y and -0.04 every 0.5
				// seconds until the tween is stopped.
				iTween.MoveTo(indicator2,iTween.Hash("y",-0.04f,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
				
				GameObject.Find("red_signal").GetComponent<Animator>().enabled=true;
				// stop_Red_Signal disables the Animator again after 2 seconds.
				Invoke("stop_Red_Signal",2);
			}
			
			else if (other.gameObject.name=="Second_Place")
			{
				check_drill_sound.Play();
				deviceText.text = 50+" ";
				other.gameObject.GetComponent<BoxCollider>().enabled=false;

				iTween.MoveTo(gameObject,iTween.Hash("y",0.37f,"easetype",iTween.EaseType.linear,"time",2f,"onComplete","moveBackDevie2","onCompleteTarget",gameObject));
				// Moves the hint from the second marker to the third.
				indicator2.gameObject.SetActive(false);
				indicator3.gameObject.SetActive(true);
				iTween.MoveTo(indicator3,iTween.Hash("y",-0.77f,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));

				GameObject.Find("red_signal").GetComponent<Animator>().enabled=true;

				Invoke("stop_Red_Signal",2);

			}
			
			else if (other.gameObject.name=="Third_Place")
			{
				time_up_sound.Play();
				water_found_particle.Play();
				deviceText.text = 85+" ";
				other.gameObject.GetComponent<BoxCollider>().enabled=false;
				// This dip has no return move; when it ends, iTween sends enableNextButton_1 to
				// this object.
				iTween.MoveTo(gameObject,iTween.Hash("y",0.37f,"easetype",iTween.EaseType.linear,"time",2f,"onComplete","enableNextButton_1","onCompleteTarget",gameObject));
				// No time is given, so iTween uses its default duration.
				iTween.MoveTo(GameObject.Find("next_1"),iTween.Hash("x",-3.41f,"easetype",iTween.EaseType.easeInBounce));

				scene_complt_sound.Play();
				scene_complt_Particle.Play();

				//next direction button disable...
				iTween.MoveTo(GameObject.Find("up"),iTween.Hash("x",-7.57f,"easetype",iTween.EaseType.easeInBounce));
				iTween.MoveTo(GameObject.Find("down"),iTween.Hash("x",-7.57f,"easetype",iTween.EaseType.easeInBounce));
				iTween.MoveTo(GameObject.Find("Left"),iTween.Hash("x",-7.57f,"easetype",iTween.EaseType.easeInBounce));
				iTween.MoveTo(GameObject.Find("Right"),iTween.Hash("x",-7.57f,"easetype",iTween.EaseType.easeInBounce));

				// Both hints are hidden, but their looping tweens stay attached.
				indicator3.gameObject.SetActive(false);
				indicator2.gameObject.SetActive(false);

				// Unlike red_signal, nothing here turns green_signal off again.
				GameObject.Find("green_signal").GetComponent<Animator>().enabled=true;

			}
			
		}

		void stop_Red_Signal(){
				GameObject.Find("red_signal").GetComponent<Animator>().enabled=false;
		
		}

		void moveBackDevie()
		{
			// Raises the device to its resting height of y 0.58 over 2 seconds; moveBackDevie2
			// does the same.
			iTween.MoveTo(gameObject,iTween.Hash("y",0.58f,"easetype",iTween.EaseType.linear,"time",2f,"onComplete","abc","onCompleteTarget",gameObject));
		}

		void moveBackDevie2()
		{
			iTween.MoveTo(gameObject,iTween.Hash("y",0.58f,"easetype",iTween.EaseType.linear,"time",2f,"onComplete","abc","onCompleteTarget",gameObject));
		}

}
