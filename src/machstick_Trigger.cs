/*
 * Matchstick that lights when it hits a "box"-tagged object and, once lit, starts the stove when
 * it touches a "stove"-tagged object. Starting the stove snaps the stick to a rest position and
 * removes Drag. Two seconds later steam and boiling begin and seven germ objects are swapped for
 * animated ones, and eight seconds after that the water handle button is enabled.
 */
using UnityEngine;

public class machstick_Trigger : MonoBehaviour {

		public GameObject fire;
		public GameObject indicator_4;
		public GameObject indicator_3;
		public GameObject indicator_2;
		public GameObject[] fires;
		public ParticleSystem steam;
		public GameObject[] germs1;
		public GameObject[] germs2;
		public AudioSource matchstick_sound;
		public AudioSource stove_start_sound;
		public AudioSource water_boil_sound;
		public AudioSource stove_sound;



		// Use this for initialization
		void Start () 
		{
		indicator_4.SetActive(false);
		indicator_2.SetActive(false);
		// Bobbing starts while the indicators are hidden, so they already move when they are
		// shown.
		iTween.MoveTo(indicator_4,iTween.Hash("y",-2.28f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		iTween.MoveTo(indicator_2,iTween.Hash("y",-0.16f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		// The handle stays locked until enableWaterHandleButton runs.
		GameObject.Find("handle").GetComponent<tk2dButton>().enabled=false;
		}
		
		// Update is called once per frame
		void Update () {
	
		}

		void OnCollisionEnter(Collision other)
		{
			if(other.gameObject.tag=="box")
			{
			fire.SetActive(true);
				indicator_3.SetActive(false);
				indicator_4.SetActive(true);
			fire.GetComponent<Animator>().enabled=true;
			matchstick_sound.Play();
			}

			// The activeSelf check means the stove only reacts after the match has been struck on
			// the box.
			if(other.gameObject.tag=="stove" && fire.activeSelf)
			{
				indicator_4.SetActive(false);
			fire.SetActive(false);
			Invoke("playSteam",2);
				// fires needs at least five entries, indices 0 to 4.
				for(int i=0;i<=4;i++)
				{
				fires[i].SetActive(true);
				}
				stove_start_sound.Play();
			stove_sound.Play();
				gameObject.transform.position=new Vector3(-2.89f,-3.04f,0);
				Destroy(gameObject.GetComponent<Drag>());
			}

		}

		void playSteam()
		{
		steam.Play();
		water_boil_sound.Play();
			// germs1 and germs2 each need at least seven entries, indices 0 to 6.
			for(int i=0;i<=6;i++)
			{
				germs1[i].SetActive(false);
			}

			for(int i=0;i<=6;i++)
			{
				germs2[i].SetActive(true);
				germs2[i].GetComponent<Animator>().enabled=true;
			}

			// The boiling lasts 8 seconds before the handle unlocks and the sound stops.
			Invoke("enableWaterHandleButton",8);


		}

		void enableWaterHandleButton()
		{
		indicator_2.SetActive(true);
		water_boil_sound.Stop();
		GameObject.Find("handle").GetComponent<tk2dButton>().enabled=true;
		}


}
