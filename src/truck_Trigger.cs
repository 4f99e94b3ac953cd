/*
 * Accepts the two boxes named box_1 and box_2 on the truck. Each box plays the hit sound and its
 * own particles, snaps to a fixed spot, is locked and adds to collide. Once both have arrived,
 * Update enables the front button and shows indicator_6.
 */
using UnityEngine;

public class truck_Trigger : MonoBehaviour {
	private int collide;
	public GameObject indicator_4;
	public GameObject indicator_6;
	public AudioSource box_hit_sound;
	public ParticleSystem box_Particle_1;
	public ParticleSystem box_Particle_2;
	private bool flag = true;
	// Use this for initialization
	void Start () {
		indicator_4.SetActive(false);
		indicator_6.SetActive(false);
		// Bobs indicator_4 in local space toward x 9.19, y .48 and back every half second.
		iTween.MoveTo(indicator_4,iTween.Hash("x",9.19f,"y",.48f,"islocal",true,"time",.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {
		if(flag==true && collide>=2){
			// Cleared first so the button and indicator are switched on only on the first frame
			// the count reaches two.
			flag=false;
			GameObject.Find("front").GetComponent<tk2dButton>().enabled=true;
			indicator_6.SetActive(true);
		}
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.name=="box_1"){
			box_hit_sound.Play();
			box_Particle_1.Play();
			indicator_4.SetActive(false);
			other.gameObject.transform.position=new Vector3(6.72f,.62f,0);
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			Destroy(other.gameObject.GetComponent<Drag>());
			collide++;
		}
		if(other.gameObject.name=="box_2"){
			box_hit_sound.Play();
			box_Particle_2.Play();
			indicator_4.SetActive(false);
			other.gameObject.transform.position=new Vector3(9.05f,.7f,0);
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			Destroy(other.gameObject.GetComponent<Drag>());
			collide++;
		}
	}
}
