/*
 * Acts as a drop zone where dragged parts are locked into place. Every trigger entry plays a sound
 * and hides the hint indicator. An object with one of eight part tags is frozen, parented under
 * Scene_5 and moved to that tag's fixed position, and place counts it. Once place reaches eight
 * while flag is true, Update reveals indicator2, enables the truck_front button and deactivates
 * this object.
 */
using UnityEngine;

public class tools_trigger : MonoBehaviour {
	public GameObject indicator;
	public GameObject indicator2;
	/// <summary>
	/// Number of parts locked in so far; each of the eight tag branches adds one.
	/// </summary>
	private int place;
	public AudioSource move_sound;
	/// <summary>
	/// Public, so the Inspector or another script can set it false to hold back completion; nothing
	/// in this class changes it.
	/// </summary>
	public bool flag = true;

	// Use this for initialization
	void Start () {
		// Hidden until completion; the tween then bobs it linearly to y -1.45 and back every half
		// second.
		indicator2.SetActive(false);
		iTween.MoveTo(indicator2,iTween.Hash("y",-1.45f,"time",.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}

	// Update is called once per frame
	void Update () {
		if(place>=8 && flag==true){
			indicator2.SetActive(true);
			GameObject.Find("truck_front").GetComponent<tk2dButton>().enabled=true;
			// Deactivating this object stops Update from running, so the completion steps run only
			// once even though flag stays true.
			gameObject.SetActive(false);
		}
	}



	void OnTriggerEnter(Collider other){
		// The sound and the hiding of the hint happen for any collider that enters, including
		// untagged ones.
		move_sound.Play();
		indicator.SetActive(false);
		if(other.gameObject.tag=="generator"){
			place++;
			// Disabling the box collider and destroying Drag keep the part from being dragged away
			// or entering again through that box. Parenting and the fixed world position then set
			// it into the assembled layout.
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			Destroy(other.gameObject.GetComponent<Drag>());
			other.gameObject.transform.parent=GameObject.Find("Scene_5").transform;
			other.gameObject.transform.position=new Vector3(.96f,-1.98f,0);
		}
		// The remaining branches repeat the same lock-in steps, each with its own target position.
		if(other.gameObject.tag=="motor"){
			place++;
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			Destroy(other.gameObject.GetComponent<Drag>());
			other.gameObject.transform.parent=GameObject.Find("Scene_5").transform;
			other.gameObject.transform.position=new Vector3(2.5f,-2.13f,0);
		}
		if(other.gameObject.tag=="handle"){
			place++;
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			Destroy(other.gameObject.GetComponent<Drag>());
			other.gameObject.transform.parent=GameObject.Find("Scene_5").transform;
			other.gameObject.transform.position=new Vector3(2.43f,-1.18f,0);
		}
		if(other.gameObject.tag=="on_off"){
			place++;
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			Destroy(other.gameObject.GetComponent<Drag>());
			other.gameObject.transform.parent=GameObject.Find("Scene_5").transform;
			other.gameObject.transform.position=new Vector3(3.89f,-2.35f,0);
		}
		if(other.gameObject.tag=="pipe"){
			place++;
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			Destroy(other.gameObject.GetComponent<Drag>());
			other.gameObject.transform.parent=GameObject.Find("Scene_5").transform;
			other.gameObject.transform.position=new Vector3(.58f,-.96f,0);
		}
		if(other.gameObject.tag=="pipe_2"){
			place++;
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			Destroy(other.gameObject.GetComponent<Drag>());
			other.gameObject.transform.parent=GameObject.Find("Scene_5").transform;
			other.gameObject.transform.position=new Vector3(3.82f,-1.48f,0);
		}
		if(other.gameObject.tag=="pipe_3"){
			place++;
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			Destroy(other.gameObject.GetComponent<Drag>());
			other.gameObject.transform.parent=GameObject.Find("Scene_5").transform;
			other.gameObject.transform.position=new Vector3(2.15f,-1.14f,0);
		}
		if(other.gameObject.tag=="wire"){
			place++;
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			Destroy(other.gameObject.GetComponent<Drag>());
			other.gameObject.transform.parent=GameObject.Find("Scene_5").transform;
			other.gameObject.transform.position=new Vector3(1.19f,-2.14f,0);
		}
	}
}
