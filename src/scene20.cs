/*
 * Runs a hold-to-drive scene. A vehicle drives in with spinning tyres, and then a button appears;
 * while it is held the background scrolls left, and releasing it halts the background, the tyres
 * and the sound. When the background reaches its end, the vehicle drives out and the next button
 * slides in. Pressing that button sets GameManager flags before loading the loading scene, and
 * iTween onComplete callbacks link each stage by naming methods of this class.
 */
using System;
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class scene20 : MonoBehaviour
{
	public ParticleSystem scene_complt_Particle;
	public AudioSource scene_complt_sound;
	public AudioSource truck_sound;
	
	// Use this for initialization
	void Start ()
	{
		truck_sound.Play ();
		iTween.MoveTo(GameObject.Find ("text"), iTween.Hash ("y", 0.77f, "easetype", iTween.EaseType.easeOutBounce));
		Invoke ("move_text_back", 2.5f);
		// Speed 4 makes travel time depend on distance; stopWheelAnim runs on arrival and brings
		// in the hold button.
		iTween.MoveTo (GameObject.Find ("vihcle"), iTween.Hash ("x", 0.0f, "easetype", iTween.EaseType.linear, "speed", 4.0f, "onComplete", "stopWheelAnim", "onCompleteTarget", this.gameObject));
		
		iTween.RotateBy(GameObject.Find("tyre_1"), iTween.Hash ("z", -90f, "easetype", iTween.EaseType.linear, "speed", 150.0f, "looptype", iTween.LoopType.loop));
		iTween.RotateBy(GameObject.Find("tyre_2"), iTween.Hash ("z", -90f, "easetype", iTween.EaseType.linear, "speed", 150.0f, "looptype", iTween.LoopType.loop));
	}
	
	void move_text_back ()
	{
		iTween.MoveTo (GameObject.Find ("text"), iTween.Hash ("y", 4.48f, "easetype", iTween.EaseType.easeOutBounce));
	}
	
	void stopWheelAnim ()
	{
		iTween.MoveTo (GameObject.Find ("Button"), iTween.Hash ("y", -1.56f, "easetype", iTween.EaseType.easeOutBounce));
		truck_sound.Stop ();
		// iTween.Stop removes the looping tyre rotations, so button_press and enableNextButton
		// re-create them with RotateBy instead of relying on Resume alone.
		iTween.Stop (GameObject.Find("tyre_1"));
		iTween.Stop (GameObject.Find("tyre_2"));
	}
	
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			Application.LoadLevel (Application.loadedLevel - 1);
		}
	}
	
	public void button_press ()
	{
		truck_sound.Play ();
		iTween.Resume (GameObject.Find ("BG"));
		iTween.Resume (GameObject.Find ("tyre_1"));
		iTween.Resume (GameObject.Find ("tyre_2"));
		// Because button_release stops this tween, each press starts a fresh MoveTo from the
		// current x at speed 4. For example, if BG stands at x -10, the remaining 12.75 units take
		// about 3.2 seconds.
		iTween.MoveTo (GameObject.Find ("BG"), iTween.Hash ("x", -22.75f, "easetype", iTween.EaseType.linear, "speed", 4.0f, "onComplete", "enableNextButton", "onCompleteTarget", this.gameObject));
		
		iTween.RotateBy(GameObject.Find("tyre_1"), iTween.Hash ("z", -90f, "easetype", iTween.EaseType.linear, "speed", 150.0f, "looptype", iTween.LoopType.loop));
		iTween.RotateBy(GameObject.Find("tyre_2"), iTween.Hash ("z", -90f, "easetype", iTween.EaseType.linear, "speed", 150.0f, "looptype", iTween.LoopType.loop));
		
	}
	
	public void button_release ()
	{
		truck_sound.Stop ();
		iTween.Stop (GameObject.Find ("BG"));
		iTween.Stop (GameObject.Find ("tyre_1"));
		iTween.Stop (GameObject.Find ("tyre_2"));
	}
	
	void enableNextButton ()
	{
		scene_complt_Particle.Play ();
		scene_complt_sound.Play ();
		// The hold button is hidden and the vehicle drives out to x 16.17, where stopTruckSound
		// ends only the sound.
		GameObject.Find ("Button").SetActive (false);
		iTween.Resume (GameObject.Find ("tyre_1"));
		iTween.Resume (GameObject.Find ("tyre_2"));
		
		iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 3.41f, "easetype", iTween.EaseType.easeInOutBounce));
		iTween.MoveTo (GameObject.Find ("vihcle"), iTween.Hash ("x", 16.17f, "easetype", iTween.EaseType.linear, "speed", 4.0f, "onComplete", "stopTruckSound", "onCompleteTarget", this.gameObject));
		
		iTween.RotateBy(GameObject.Find("tyre_1"), iTween.Hash ("z", -90f, "easetype", iTween.EaseType.linear, "speed", 150.0f, "looptype", iTween.LoopType.loop));
		iTween.RotateBy(GameObject.Find("tyre_2"), iTween.Hash ("z", -90f, "easetype", iTween.EaseType.linear, "speed", 150.0f, "looptype", iTween.LoopType.loop));
	}
	
	void stopTruckSound ()
	{
		truck_sound.Stop ();
	}
	
	void next_Button ()
	{
		// The shared GameManager values and the scene number are set before LoadScene replaces the
		// current scene.
		GameManager.Instance.canvasButtonsSeqNo = 1;
		GameManager.Instance.device_move_1 = false;
		GameManager.Instance.MoveStoneMachine = true;
		LoadingScene.SceneNumber = 0;
		SceneManager.LoadScene ("LoadingScene", LoadSceneMode.Single);
	}
}
