/*
 * Same drop-and-close pattern as the first box, for bottle_5 to bottle_8. OnTriggerEnter places
 * each recognised bottle at a fixed point, disables its BoxCollider, removes its Drag component
 * and increments a counter. Update checks that counter every frame and, at four, runs the closing
 * sequence once: it hides the bottles and top_lines_2, then calls enableNextButton for the
 * completion effects.
 */
using UnityEngine;



public class box_Trigger_2 : MonoBehaviour {
	public GameObject indicator_2;
	/// <summary>
	/// Count of named bottles received; Update acts once it reaches 4.
	/// </summary>
	int collide = 0;
	public GameObject indicator_1;
	public AudioSource bottle_hit_sound;
	public ParticleSystem box_Particle;
	public ParticleSystem scene_complt_Particle;
	public AudioSource scene_complt_sound;
	/// <summary>
	/// Cleared on the first pass through the closing sequence so that it runs once.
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
			GameObject.Find ("close_2").GetComponent<SpriteRenderer>().enabled=true;
			GameObject.Find ("main_2").GetComponent<SpriteRenderer>().enabled=false;
			GameObject.Find ("front_2").GetComponent<SpriteRenderer>().enabled=false;
			GameObject.Find ("bottle_5").SetActive(false);
			GameObject.Find ("bottle_6").SetActive(false);
			GameObject.Find ("bottle_7").SetActive(false);
			GameObject.Find ("bottle_8").SetActive(false);
			// Unlike the first box, this one also hides top_lines_2 before signalling completion.
			GameObject.Find ("top_lines_2").SetActive(false);
			enableNextButton();
		}
	}
	private void OnTriggerEnter(Collider other) {
		// Only these four names are counted, each with its own fixed position; other colliders are
		// ignored.
		if(other.gameObject.name=="bottle_5"){
			bottle_hit_sound.Play();
			indicator_2.SetActive(false);
			other.gameObject.transform.position = new Vector3 (4.44f,-0.61f, 0f);
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			Destroy(other.gameObject.GetComponent<Drag>());
			collide++;
		}
		if(other.gameObject.name=="bottle_6"){
			bottle_hit_sound.Play();
			indicator_2.SetActive(false);
			other.gameObject.transform.position = new Vector3 (3.65f, -0.47f, 0f);
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			Destroy(other.gameObject.GetComponent<Drag>());
			collide++;
		}
		if(other.gameObject.name=="bottle_7"){
			bottle_hit_sound.Play();
			indicator_2.SetActive(false);
			other.gameObject.transform.position = new Vector3 (4.03f, -0.69f, 0f);
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			Destroy(other.gameObject.GetComponent<Drag>());
			collide++;
		}
		if(other.gameObject.name=="bottle_8"){
			bottle_hit_sound.Play();
			indicator_2.SetActive(false);
			other.gameObject.transform.position = new Vector3 (4.92f, -0.63f, 0f);
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			Destroy(other.gameObject.GetComponent<Drag>());
			collide++;
		}
	}
	/// <summary>
	/// Plays the scene-completion particles and sound, then uses iTween to move the object named
	/// next to x = 3.41 with a bouncing ease. Only the x coordinate is given in the hash.
	/// </summary>
	void enableNextButton()
	{   
		scene_complt_Particle.Play();
		scene_complt_sound.Play ();
		iTween.MoveTo(GameObject.Find ("next"), iTween.Hash("x", 3.41f, "easetype", iTween.EaseType.easeInOutBounce));

	}
}
