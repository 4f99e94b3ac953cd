/*
 * Counts bottles dropped into a box trigger and, once four have arrived, closes the box and
 * unlocks the next control. OnTriggerEnter snaps each recognised bottle to a fixed slot, disables
 * its BoxCollider, removes its Drag component and increments a counter that Update reads. Update
 * polls that counter every frame and runs the closing sequence a single time, guarded by a flag.
 */
using UnityEngine;



public class box_Trigger_1 : MonoBehaviour {
	public GameObject indicator_2;
	/// <summary>
	/// Number of named bottles that have entered so far; the closing sequence waits for 4.
	/// </summary>
	int collide = 0;
	public GameObject indicator_1;
	public AudioSource bottle_hit_sound;
	public ParticleSystem box_Particle;
	/// <summary>
	/// Set to false by the closing sequence so that it never runs twice.
	/// </summary>
	bool flag = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(flag && collide>=4){
			box_Particle.Play();
			flag = false;
			GameObject.Find ("close_1").GetComponent<SpriteRenderer>().enabled=true;
			GameObject.Find ("main_1").GetComponent<SpriteRenderer>().enabled=false;
			GameObject.Find ("front_1").GetComponent<SpriteRenderer>().enabled=false;
			indicator_1.SetActive(true);
			GameObject.Find ("belt_on").GetComponent<tk2dButton>().enabled=true;
			GameObject.Find ("belt_on").GetComponent<BoxCollider>().enabled=true;
			// GameObject.Find only returns active objects, so after these bottles are deactivated
			// a repeat of this block would get null here; the flag keeps it from repeating.
			GameObject.Find ("bottle_1").SetActive(false);
			GameObject.Find ("bottle_2").SetActive(false);
			GameObject.Find ("bottle_3").SetActive(false);
			GameObject.Find ("bottle_4").SetActive(false);
		}
	}
	private void OnTriggerEnter(Collider other) {
		// Each of bottle_1 to bottle_4 has its own fixed resting position, and any other collider
		// leaves the counter unchanged.
		if(other.gameObject.name=="bottle_1"){
			bottle_hit_sound.Play();
			indicator_2.SetActive(false);
			other.gameObject.transform.position = new Vector3 (1.241f, -1.098f, 0f);
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			Destroy(other.gameObject.GetComponent<Drag>());
			collide++;
		}
		if(other.gameObject.name=="bottle_2"){
			bottle_hit_sound.Play();
			indicator_2.SetActive(false);
			other.gameObject.transform.position = new Vector3 (1.951f, -1.168f, 0f);
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			Destroy(other.gameObject.GetComponent<Drag>());
			collide++;
		}
		if(other.gameObject.name=="bottle_3"){
			bottle_hit_sound.Play();
			indicator_2.SetActive(false);
			other.gameObject.transform.position = new Vector3 (1.651f, -1.172f, 0f);
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			Destroy(other.gameObject.GetComponent<Drag>());
			collide++;
		}
		if(other.gameObject.name=="bottle_4"){
			bottle_hit_sound.Play();
			indicator_2.SetActive(false);
			other.gameObject.transform.position = new Vector3 (2.361f, -1.115f, 0f);
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			Destroy(other.gameObject.GetComponent<Drag>());
			collide++;
		}
	}
}
