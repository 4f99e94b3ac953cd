/*
 * Runs a three-tank puzzle level as a chain of steps, where each step unlocks the next only when
 * its fill animation ends. Tank 1 fills on its own at start. Then handle_1 is pressed twice, once
 * to move water into tank 2 and once more after tank 2 is full, and handle_2 is pressed twice in
 * the same way for tank 3. The last drain slides in the next button, which opens the loading
 * scene. The two private flags remember which press each handle is on, and the coroutines set them
 * when a fill completes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class scene8 : MonoBehaviour
{

    //PARTICLES-BEGIN

    public ParticleSystem waterShower_1;//tank1
    public ParticleSystem waterShower_2;//to tank2
    public ParticleSystem waterShower_3;//to tank3
    //PARTICLES-END

    //INDICATORS-BEGIN
    public GameObject indicator_1;
    public GameObject indicator_2;
    //INDICATORS-END

    //MISC-BEGIN

    private bool handle_1_Second;
    /// <summary>
    /// Each of these flags becomes true only once its tank has finished filling, which turns the
    /// next press of that handle into its second action.
    /// </summary>
    private bool handle_2_Second;
    //MISC-END

    //SOUND-BEGIN
    public AudioSource button_sound;
    public AudioSource scene_complt_sound;
    public AudioSource water_shower_sound;
    public AudioSource water_move_sound;
    //SOUND-END

    //PARTICLE FOR COMPLETE SCENE
    public ParticleSystem scene_complt_Particle;
    public ParticleSystem button_particle_1;
    public ParticleSystem button_particle_2;
    // Use this for initialization
    void Start()
    {

        //ANIMATION TO SET SCENE NUMBER-BEGIN
        iTween.MoveTo(GameObject.Find("text"), iTween.Hash("y", 0.77f, "easetype", iTween.EaseType.easeOutBounce));
        // Invoke calls by name, so renaming move_text_back would stop the scene title from sliding
        // back out.
        Invoke("move_text_back", 2.5f);
        //ANIMATION TO SET SCENE NUMBER-END

        indicator_1.SetActive(false);
        indicator_2.SetActive(false);

        // The indicators bob up and down forever on their local y axis, but stay hidden until
        // their handle can be pressed.
        iTween.MoveTo(indicator_1, iTween.Hash("y", 0.13f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        iTween.MoveTo(indicator_2, iTween.Hash("y", 0.06f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

        //initial state of machine part1- filling water for watershower before button is pressed
        waterShower_1.Play();
        water_shower_sound.Play();
        StartCoroutine(waterFilling_1());

        //----------------disable all animations in start--------------

        GameObject.Find("green_1").GetComponent<Animator>().enabled = true;//pumping machine
        // Only the first pump animates at start, because tank 1 is the only one filling.
        GameObject.Find("green_2").GetComponent<Animator>().enabled = false;
        GameObject.Find("green_3").GetComponent<Animator>().enabled = false;




        GameObject.Find("red_1").GetComponent<Animator>().enabled = false;//pumping machine
        GameObject.Find("red_2").GetComponent<Animator>().enabled = false;
        GameObject.Find("red_3").GetComponent<Animator>().enabled = false;


        GameObject.Find("handle_1").GetComponent<Animator>().enabled = false;
        GameObject.Find("handle_2").GetComponent<Animator>().enabled = false;

        //initial state
        GameObject.Find("handle_1").GetComponent<tk2dButton>().enabled = false;
        // Both handles start unclickable so nothing can be pressed before tank 1 is full.
        GameObject.Find("handle_2").GetComponent<tk2dButton>().enabled = false;




    }

    //ANIMATION TO SET SCENE NUMBER-BEGIN
    void move_text_back()
    {
        iTween.MoveTo(GameObject.Find("text"), iTween.Hash("y", 4.48f, "easetype", iTween.EaseType.easeOutBounce));
    }

    //ANIMATION TO SET SCENE NUMBER-END

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            // Escape loads the scene one build index before this one.
            Application.LoadLevel(Application.loadedLevel - 1);
        }
    }

    /// <summary>
    /// Waits 1.5 s, then raises the water_11 fill by 0.001 per step over 1000 steps. The value
    /// reaches 1.0 at step 990 (0.01 + 990 × 0.001). Each wait is shorter than a frame, so every
    /// step takes at least one frame, and the run lasts about 1000 frames rather than one second.
    /// </summary>
    IEnumerator waterFilling_1()
    {
        yield return new WaitForSeconds(1.5f);

        float fill_amnt = 0.01f;

        for (int i = 0; i < 1000; i++)
        {
            GameObject.Find("water_11").gameObject.GetComponent<Image>().fillAmount = fill_amnt;
            fill_amnt = fill_amnt + 0.001f;
            yield return new WaitForSeconds(0.001f);

        }

        // Finishing tank 1 is the only thing that makes handle_1 pressable.
        enableTank2OnButton();
        water_shower_sound.Stop();
    }

    IEnumerator waterFilling_2()
    {
        yield return new WaitForSeconds(1.5f);

        float fill_amnt = 0.01f;

        for (int i = 0; i < 1000; i++)
        {
            GameObject.Find("water_22").gameObject.GetComponent<Image>().fillAmount = fill_amnt;
            fill_amnt = fill_amnt + 0.001f;
            yield return new WaitForSeconds(0.001f);

        }

        enableTank2OffButton();
        water_shower_sound.Stop();
    }

    IEnumerator waterFilling_3()
    {
        yield return new WaitForSeconds(1.5f);

        float fill_amnt = 0.01f;

        for (int i = 0; i < 1000; i++)
        {
            GameObject.Find("water_33").gameObject.GetComponent<Image>().fillAmount = fill_amnt;
            fill_amnt = fill_amnt + 0.001f;
            yield return new WaitForSeconds(0.001f);

        }

        enableTank3OffButton();
        water_shower_sound.Stop();
    }

    void enableTank2OnButton()
    {
        indicator_1.SetActive(true);

        GameObject.Find("handle_1").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("green_1").GetComponent<Animator>().enabled = false;
        GameObject.Find("red_1").GetComponent<Animator>().enabled = true;

    }

    /// <summary>
    /// The handle's first press moves water from tank 1 to tank 2. It drains water_11 and fills
    /// water_22 at the same time, and disables the button so it can't be pressed again mid-fill.
    /// The second press, after enableTank2OffButton sets the flag, stops the shower and hands
    /// control to handle_2.
    /// </summary>
    void tank2OnButton()
    {
        if (!handle_1_Second)
        {
            button_sound.Play();
            button_particle_1.Play();
            indicator_1.SetActive(false);
            GameObject.Find("handle_1").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("handle_1").GetComponent<Animator>().enabled = true;
            StartCoroutine(waterFilling_2());
            water_move_sound.Play();
            StartCoroutine(waterFilling_1_2());
            waterShower_2.Play();
            waterShower_1.Stop();
            GameObject.Find("green_2").GetComponent<Animator>().enabled = true;
            GameObject.Find("red_1").GetComponent<Animator>().enabled = false;


        }

        // This is a separate if, not an else, but the first block never sets the flag, so one
        // press runs only one of the two blocks.
        if (handle_1_Second)
        {
            waterShower_2.Stop();
            water_shower_sound.Stop();
            indicator_1.SetActive(false);
            indicator_2.SetActive(true);
            button_sound.Play();
            button_particle_1.Play();
            GameObject.Find("handle_1").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("handle_1").GetComponent<Animator>().enabled = false;
            GameObject.Find("handle_2").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("red_2").GetComponent<Animator>().enabled = false;
        }

    }

    void enableTank2OffButton()
    {

        indicator_1.SetActive(true);
        // Setting the flag here, while the button is still disabled, makes the press that is
        // enabled next the second action.
        handle_1_Second = true;
        GameObject.Find("handle_1").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("green_2").GetComponent<Animator>().enabled = false;
        GameObject.Find("red_2").GetComponent<Animator>().enabled = true;

    }

    /// <summary>
    /// Works the same way as tank2OnButton, one tank later. The first press fills tank 3 while
    /// draining tank 2. The second press, allowed only after enableTank3OffButton, drains tank 3,
    /// and that drain leads to the end of the level.
    /// </summary>
    void tank3OnButton()
    {
        if (!handle_2_Second)
        {
            button_sound.Play();
            button_particle_2.Play();
            indicator_2.SetActive(false);
            GameObject.Find("handle_2").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("handle_2").GetComponent<Animator>().enabled = true;
            StartCoroutine(waterFilling_3());
            StartCoroutine(waterFilling_2_2());
            waterShower_3.Play();
            water_shower_sound.Play();
            GameObject.Find("green_3").GetComponent<Animator>().enabled = true;
        }

        if (handle_2_Second)
        {
            button_sound.Play();
            button_particle_2.Play();
            water_shower_sound.Stop();
            waterShower_2.Stop();
            indicator_2.SetActive(false);
            GameObject.Find("handle_2").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("handle_2").GetComponent<Animator>().enabled = false;
            GameObject.Find("red_3").GetComponent<Animator>().enabled = false;
            waterShower_3.Stop();
            water_move_sound.Play();
            StartCoroutine(waterFilling_3_2());
        }

    }
    void enableTank3OffButton()
    {

        indicator_2.SetActive(true);
        // Set before the button is re-enabled, so the next press of handle_2 runs its second
        // block.
        handle_2_Second = true;
        GameObject.Find("handle_2").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("green_3").GetComponent<Animator>().enabled = false;
        GameObject.Find("red_3").GetComponent<Animator>().enabled = true;

    }

    /// <summary>
    /// Mirrors the filling coroutines but counts down from 1 by 0.001, so the last value written is
    /// about 0.001 (1 − 999 × 0.001), which leaves the image almost empty.
    /// </summary>
    IEnumerator waterFilling_1_2()
    {
        yield return new WaitForSeconds(1.5f);

        float fill_amnt = 1f;

        for (int i = 0; i < 1000; i++)
        {
            GameObject.Find("water_11").gameObject.GetComponent<Image>().fillAmount = fill_amnt;
            fill_amnt = fill_amnt - 0.001f;
            yield return new WaitForSeconds(0.001f);

        }

        water_move_sound.Stop();
    }

    IEnumerator waterFilling_2_2()
    {
        yield return new WaitForSeconds(1.5f);

        float fill_amnt = 1f;

        for (int i = 0; i < 1000; i++)
        {
            GameObject.Find("water_22").gameObject.GetComponent<Image>().fillAmount = fill_amnt;
            fill_amnt = fill_amnt - 0.001f;
            yield return new WaitForSeconds(0.001f);

        }

        water_move_sound.Stop();
    }

    IEnumerator waterFilling_3_2()
    {
        yield return new WaitForSeconds(1.5f);

        float fill_amnt = 1f;

        for (int i = 0; i < 1000; i++)
        {
            GameObject.Find("water_33").gameObject.GetComponent<Image>().fillAmount = fill_amnt;
            fill_amnt = fill_amnt - 0.001f;
            yield return new WaitForSeconds(0.001f);

        }

        water_move_sound.Stop();
        // Only the drain of tank 3 ends the level. The other drains only stop the sound.
        enableNextButton();
    }

    void enableNextButton()
    {
        scene_complt_sound.Play();
        scene_complt_Particle.Play();
        // Slides the off-screen next button into view at x = 3.19.
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.19f, "easetype", iTween.EaseType.easeInOutBounce));

    }

    void next_Button()
    {

        // LoadingScene reads this number to pick which scene it loads, so it must be set before
        // the switch.
        LoadingScene.SceneNumber = 6;
        SceneManager.LoadScene("LoadingScene");

    }
}
