/*
 * Plays one level as a chain of tween completion callbacks: the caption bounces, the camera pans
 * right, and the truck drives in. The player then holds a button to back the truck up to x -5.27.
 * Arriving there enables the truck_front button: its first press lowers truck_front and shows drag
 * hints, and a second press raises it, sends the truck off and slides the next button in. Every
 * drive spins the four tyres with endless RotateBy loops, which only iTween.Stop on each tyre
 * ends.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scene5 : MonoBehaviour
{

    public GameObject collider;
    public GameObject[] indicator;
    public AudioSource truck_sound;
    public AudioSource move_sound;
    public AudioSource scene_complt_sound;
    public ParticleSystem scene_complt_Particle;

    /// <summary>
    /// Counts truck_front presses: 1 until the first press, then 2 for every later one.
    /// </summary>
    int truckFrontButtonNo = 1;

    void Start()
    {
        iTween.ScaleTo(GameObject.Find("sun"), iTween.Hash("y", 0.9f, "x", 0.9f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

        iTween.MoveTo(GameObject.Find("text"), iTween.Hash("y", 0.77f, "easetype", iTween.EaseType.easeOutBounce));
        Invoke("move_text_back", 2.5f);

        collider.SetActive(false);

        // Only indicators 0 and 1 are hidden here, each to be shown at its step; the ping-pong
        // tweens below give them a repeating bob.
        for (int i = 0; i <= 1; i++)
        {
            indicator[i].SetActive(false);
        }

        iTween.MoveTo(indicator[0], iTween.Hash("y", 0.95f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        iTween.MoveTo(indicator[1], iTween.Hash("y", -1.74f, "x", 1.96f, "time", 0.8f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

        // truck_front can't be pressed until the truck has been backed into place and
        // enableTruckDrag turns the button on.
        GameObject.Find("truck_front").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("truck_front").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);

    }
    void move_text_back()
    {
        iTween.MoveTo(GameObject.Find("text"), iTween.Hash("y", 4.48f, "easetype", iTween.EaseType.easeOutBounce));
        // The camera pan waits for the caption's 2.5-second delay, and its arrival at x 9.5 starts
        // truckMoveInScene.
        iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x", 9.5f, "easetype", iTween.EaseType.linear,"speed",2f,"onComplete", "truckMoveInScene", "onCompleteTarget", this.gameObject));

    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Goes back to the scene one build index lower than the current one.
            Application.LoadLevel(Application.loadedLevel - 1);
        }
    }
    void truckMoveInScene() {
        truck_sound.Play();

        iTween.MoveTo(GameObject.Find("truck"), iTween.Hash("x", 14.43f, "easetype", iTween.EaseType.linear, "speed", 2f, "onComplete", "stopWheelAnim", "onCompleteTarget", this.gameObject));
        // RotateBy with a loop keeps adding 90 degrees on z, so the tyres spin until stopWheelAnim
        // calls iTween.Stop on each one.
        iTween.RotateBy(GameObject.Find("tyre_1"), iTween.Hash("z", 90f, "easetype", iTween.EaseType.linear, "speed", 150f, "looptype", iTween.LoopType.loop));
        iTween.RotateBy(GameObject.Find("tyre_2"), iTween.Hash("z", 90f, "easetype", iTween.EaseType.linear, "speed", 150f, "looptype", iTween.LoopType.loop));
        iTween.RotateBy(GameObject.Find("tyre_3"), iTween.Hash("z", 90f, "easetype", iTween.EaseType.linear, "speed", 150f, "looptype", iTween.LoopType.loop));
        iTween.RotateBy(GameObject.Find("tyre_4"), iTween.Hash("z", 90f, "easetype", iTween.EaseType.linear, "speed", 150f, "looptype", iTween.LoopType.loop));
    }
    void stopWheelAnim() {
        truck_sound.Stop();

        // Slides the object named Left in to local x 2.02; enableTruckDrag slides it back out to
        // -8 after the reverse.
        iTween.MoveTo(GameObject.Find("Left"), iTween.Hash("x", 2.02f,"islocal",true, "easetype", iTween.EaseType.easeInBounce));

        iTween.Stop(GameObject.Find("tyre_1"));
        iTween.Stop(GameObject.Find("tyre_2"));
        iTween.Stop(GameObject.Find("tyre_3"));
        iTween.Stop(GameObject.Find("tyre_4"));
    }
    /// <summary>
    /// Starts a reverse toward x -5.27, with the camera following back to x 0. MoveTo aims at
    /// absolute positions, so pressing again after buttonRelease resumes from wherever the truck
    /// stopped.
    /// </summary>
    public void buttonPressed() {
        truck_sound.Play();

        iTween.MoveTo(GameObject.Find("truck"), iTween.Hash("x", -5.27f, "easetype", iTween.EaseType.linear, "speed", 2f, "onComplete", "enableTruckDrag", "onCompleteTarget", this.gameObject));
        iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x", 0f, "easetype", iTween.EaseType.linear, "speed", 2f, "onComplete", "abc", "onCompleteTarget", this.gameObject));

        iTween.RotateBy(GameObject.Find("tyre_1"), iTween.Hash("z", 90f, "easetype", iTween.EaseType.linear, "speed", 150f, "looptype", iTween.LoopType.loop));
        iTween.RotateBy(GameObject.Find("tyre_2"), iTween.Hash("z", 90f, "easetype", iTween.EaseType.linear, "speed", 150f, "looptype", iTween.LoopType.loop));
        iTween.RotateBy(GameObject.Find("tyre_3"), iTween.Hash("z", 90f, "easetype", iTween.EaseType.linear, "speed", 150f, "looptype", iTween.LoopType.loop));
        iTween.RotateBy(GameObject.Find("tyre_4"), iTween.Hash("z", 90f, "easetype", iTween.EaseType.linear, "speed", 150f, "looptype", iTween.LoopType.loop));

    }
    /// <summary>
    /// Halting the truck tween also drops its enableTruckDrag callback, so the reverse only
    /// completes if the button is held until x -5.27 is reached.
    /// </summary>
    public void buttonRelease()
    {
        truck_sound.Stop();

        iTween.Stop(GameObject.Find("tyre_1"));
        iTween.Stop(GameObject.Find("tyre_2"));
        iTween.Stop(GameObject.Find("tyre_3"));
        iTween.Stop(GameObject.Find("tyre_4"));
        iTween.Stop(GameObject.Find("truck"));
        iTween.Stop(GameObject.Find("tk2dCamera"));
    }
    void enableTruckDrag() {
        iTween.MoveTo(GameObject.Find("Left"), iTween.Hash("x", -8f, "islocal", true, "easetype", iTween.EaseType.easeInBounce));

        // Shows the first hint and enables the truck_front button; no other line in this class
        // turns it on.
        indicator[0].SetActive(true);
        GameObject.Find("truck_front").GetComponent<tk2dButton>().enabled = true;
    }
    void truckFrontButton()
    {
        move_sound.Play();
        // Disabled on each press so that another tap can't start a second tween while truck_front
        // is still bouncing.
        GameObject.Find("truck_front").GetComponent<tk2dButton>().enabled = false;
        if (truckFrontButtonNo == 1)
        {
            collider.SetActive(true);
            indicator[0].SetActive(false);
            iTween.MoveTo(GameObject.Find("truck_front"), iTween.Hash("y", -1.45f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce, "onComplete", "enableDragIndicators", "onCompleteTarget", this.gameObject));
        }
        // The counter is set to 2 only after both checks, so the first call runs just the first
        // branch and any later call runs just this one.
        if (truckFrontButtonNo == 2) {
            iTween.MoveTo(GameObject.Find("truck_front"), iTween.Hash("y", 0.34f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce, "onComplete", "moveTruckOutOfScene", "onCompleteTarget", this.gameObject));
        }
        truckFrontButtonNo = 2;
    }
    void enableDragIndicators() {
        indicator[1].SetActive(true);
    }
    /// <summary>
    /// Runs once truck_front is raised back to local y 0.34: it plays the completion effects,
    /// slides the next button in to x -3.13, and drives the truck out to x -10.75, where
    /// stopeTruckSound ends the engine sound.
    /// </summary>
    void moveTruckOutOfScene() {
        scene_complt_sound.Play();
        scene_complt_Particle.Play();

        truck_sound.Play();

        indicator[2].SetActive(false);

        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", -3.13f, "easetype", iTween.EaseType.easeInBounce));
        iTween.MoveTo(GameObject.Find("truck"), iTween.Hash("x", -10.75f, "easetype", iTween.EaseType.linear, "speed", 2f, "onComplete", "stopeTruckSound", "onCompleteTarget", this.gameObject));
        iTween.RotateBy(GameObject.Find("tyre_1"), iTween.Hash("z", 90f, "easetype", iTween.EaseType.linear, "speed", 150f, "looptype", iTween.LoopType.loop));
        iTween.RotateBy(GameObject.Find("tyre_2"), iTween.Hash("z", 90f, "easetype", iTween.EaseType.linear, "speed", 150f, "looptype", iTween.LoopType.loop));
        iTween.RotateBy(GameObject.Find("tyre_3"), iTween.Hash("z", 90f, "easetype", iTween.EaseType.linear, "speed", 150f, "looptype", iTween.LoopType.loop));
        iTween.RotateBy(GameObject.Find("tyre_4"), iTween.Hash("z", 90f, "easetype", iTween.EaseType.linear, "speed", 150f, "looptype", iTween.LoopType.loop));

    }
    void stopeTruckSound() {
        truck_sound.Stop();
    }
    void NextButton() {
        LoadingScene.SceneNumber = 3;

        SceneManager.LoadScene("LoadingScene");
    }
}
