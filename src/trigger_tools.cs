/*
 * Counts named parts dropped into this trigger, snaps each to a fixed spot and locks it there.
 * Start disables the on_off button and sets two indicators moving back and forth, with only the
 * first one shown. Each recognized part that enters plays its own particle effect, increments
 * place, loses its Drag component and stops acting as a trigger. Update polls place every frame:
 * once one part is counted it hides the first indicator, and at nine it shows the second indicator
 * and re-enables on_off's collider and button.
 */
using UnityEngine;

public class trigger_tools : MonoBehaviour {
	/// <summary>
	/// Number of recognized parts placed so far; Update compares it against 1 and 9.
	/// </summary>
	int place;

	public GameObject
		indicator;

	public GameObject
		indicator_5;

	public AudioSource
		move_sound;

	public ParticleSystem
		button_particle_1,
		button_particle_2,
		button_particle_3,
		button_particle_4,
		button_particle_5,
		button_particle_6,
		button_particle_7,
		button_particle_8,
		button_particle_9;

	/// <summary>
	/// flag and flag_2 make Update's two blocks run only once, even though place stays at or above
	/// their thresholds.
	/// </summary>
	public
	
	bool flag = true;
	public bool flag_2 = true;

	void Start()
	{
	
		// on_off cannot be clicked until Update enables the button again at place 9.
		GameObject.Find ("on_off").GetComponent<tk2dButton> ().enabled = false;
		indicator.SetActive (true);
		// pingPong moves the indicator to (-0.67, 0.94) over 0.8 seconds, then back, and repeats.
		iTween.MoveTo(indicator, iTween.Hash("y", (0.94f), "x", (-0.67f), "time", (0.8f), "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));	
		indicator_5.SetActive (false);
		iTween.MoveTo(indicator_5, iTween.Hash("x", -3f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

	}
	
	void Update () {
	
		if (place >= 1 && flag_2)
		{
			flag_2 = false;
			indicator.SetActive (false);
		}

		if (place >= 9 && flag)
		{

			flag = false;
			indicator_5.SetActive (true);
			GameObject.Find ("on_off").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("on_off").GetComponent<tk2dButton> ().enabled = true;
				}
	
	}

	private void OnTriggerEnter(Collider other)
	{
		// The sound plays and the indicator hides for any collider, including names that match
		// none of the parts.
		move_sound.Play ();
		print ("Hit");
		indicator.SetActive (false);

		if (other.gameObject.name == "generator")
		{
			button_particle_1.Play();
			place++;
			other.gameObject.GetComponent<BoxCollider> ().enabled = false;
			// With Drag removed, the part stays at the snapped position set below.
			Destroy (other.gameObject.GetComponent<Drag> ());
			other.gameObject.transform.position = new Vector3 (-3.8f, -1.82f, 0f);
		}

		if (other.gameObject.name == "motor")
		{
			button_particle_2.Play();
			place++;
			other.gameObject.GetComponent<BoxCollider> ().enabled = false;
			Destroy (other.gameObject.GetComponent<Drag> ());
			other.gameObject.transform.position = new Vector3 (-1.16f , 0.8f, 0f);
		}

		if (other.gameObject.name == "handle")
		{
			button_particle_3.Play();
			place++;
			other.gameObject.GetComponent<BoxCollider> ().enabled = false;
			Destroy (other.gameObject.GetComponent<Drag> ());
			other.gameObject.transform.position = new Vector3 (0.09f , -0.07f, 0f);
		}

		if (other.gameObject.name == "on_off")
		{
			button_particle_4.Play();
			place++;
			// Unlike the other parts, on_off keeps its collider enabled and turns it into a solid
			// one. Update later enables it again together with the button.
			other.gameObject.GetComponent<BoxCollider> ().isTrigger = false;
			Destroy (other.gameObject.GetComponent<Drag> ());
			other.gameObject.transform.position = new Vector3 (-3.72f , 2.2f, 0f);
		}

		if (other.gameObject.name == "pipe_1")
		{
			button_particle_5.Play();
			place++;
			other.gameObject.GetComponent<BoxCollider> ().enabled = false;
			Destroy (other.gameObject.GetComponent<Drag> ());
			other.gameObject.transform.position = new Vector3 (0f , -0.05f, 0f);

		}
		if (other.gameObject.name == "pipe_2")
		{
			button_particle_6.Play();
			place++;
			other.gameObject.GetComponent<BoxCollider> ().enabled = false;
			Destroy (other.gameObject.GetComponent<Drag> ());
			other.gameObject.transform.position = new Vector3 (0f , 0f, 0f);
		}

		if (other.gameObject.name == "gen_pipe_1")
		{
			button_particle_7.Play();
			place++;
			other.gameObject.GetComponent<BoxCollider> ().enabled = false;
			Destroy (other.gameObject.GetComponent<Drag> ());
			other.gameObject.transform.position = new Vector3 (-3.17f , -0.4f, 0f);

		}

		if (other.gameObject.name == "gen_pipe_2")
		{
			button_particle_8.Play();
			place++;
			other.gameObject.GetComponent<BoxCollider> ().enabled = false;
			Destroy (other.gameObject.GetComponent<Drag> ());
			other.gameObject.transform.position = new Vector3 (-2.08f , -0.04f, 0f);

		}

		if (other.gameObject.name == "wire")
		{
			button_particle_9.Play();
			place++;
			other.gameObject.GetComponent<BoxCollider> ().enabled = false;
			Destroy (other.gameObject.GetComponent<Drag> ());
			other.gameObject.transform.position = new Vector3 (-2.22f , 1.74f, 0f);
		
		}
		
	}
}
