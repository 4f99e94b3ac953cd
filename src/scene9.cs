/*
 * Runs a single-tank level as a chain of steps. The on button swings the DOOR open, and when the
 * rotation ends the shower starts, filling the tank and, 9 s later, animating seven germ objects.
 * When the tank is full the off button is unlocked. Pressing it stops the shower, closes the door
 * and makes mach_stick draggable. The handle then drains the tank on its first press and shows the
 * next button on its second, with handleMove2 recording which press comes next.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
public class scene9 : MonoBehaviour
{




    //PARTICLES-BEGIN

    public ParticleSystem waterShower;
    //PARTICLES-END

    //INDICATORS-BEGIN
    public GameObject indicator_1;
    public GameObject indicator_2;
    public GameObject indicator_3;
    //INDICATORS-END

    //MISC-BEGIN
    private bool handleMove2;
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
        DorbeVan.HideAddBanner();
        // The title "text" drops to y 0.77, and move_text_back, called by name after 2.5 s, sends
        // it back up.
        iTween.MoveTo(GameObject.Find("text"), iTween.Hash("y", 0.77f, "easetype", iTween.EaseType.easeOutBounce));
        Invoke("move_text_back", 2.5f);
        //ANIMATION TO SET SCENE NUMBER-END

        indicator_2.SetActive(false);
        indicator_3.SetActive(false);


        // Only indicator_1 and indicator_3 get the looping bob. indicator_2 stays still when
        // shown.
        iTween.MoveTo(indicator_1, iTween.Hash("y", 2.7f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        iTween.MoveTo(indicator_3, iTween.Hash("y", -1.29f, "x", -3.38f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

        //----------------disable all animations in start--------------

        GameObject.Find("green").GetComponent<Animator>().enabled = false;
        GameObject.Find("red").GetComponent<Animator>().enabled = false;

        //initial state
        GameObject.Find("on").GetComponent<tk2dButton>().enabled = true;
        // Only the on button is clickable at start, so the steps can only begin in order.
        GameObject.Find("off").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("handle").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("handle").GetComponent<Animator>().enabled = false;

        // The germ objects must be named germs_1 to germs_7, since a missing name makes Find
        // return null and this line throws.
        for (int a = 1; a <= 7; a++)
        {
            GameObject.Find("germs_" + a).GetComponent<Animator>().enabled = false;
        }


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

            Application.LoadLevel(Application.loadedLevel - 1);
        }

    }

    /// <summary>
    /// The on button is hidden and its collider turned off as well as its button, so it can't be
    /// seen or clicked again.
    /// </summary>
    void onButtonTank()
    {
        button_sound.Play();
        button_particle_1.Play();
        GameObject.Find("on").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("on").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("on").GetComponent<BoxCollider>().enabled = false;
        // iTween calls playShower on this object once the 2 s door rotation finishes, so the
        // shower waits for the door.
        iTween.RotateTo(GameObject.Find("DOOR"), iTween.Hash("Z", -42f, "time", 2f, "easetype", iTween.EaseType.linear, "onComplete", "playShower", "onCompleteTarget", gameObject));
        indicator_1.SetActive(false);
    }

    void playShower()
    {


        GameObject.Find("green").GetComponent<Animator>().enabled = true;
        waterShower.Play();
        water_shower_sound.Play();
        StartCoroutine(waterFilling_1());
        StartCoroutine(germsOn());
    }

    IEnumerator waterFilling_1()
    {
        yield return new WaitForSeconds(1.5f);

        float fill_amnt = 0.01f;

        for (int i = 0; i < 1000; i++)
        {
            GameObject.Find("water").gameObject.GetComponent<Image>().fillAmount = fill_amnt;
            fill_amnt = fill_amnt + 0.001f;
            yield return new WaitForSeconds(0.001f);

        }

        enableOffButton();

    }

    /// <summary>
    /// Begins when the shower starts. With the 1.5 s delay and a fill of about 1000 frames, the 9 s
    /// wait often ends before or close to the tank filling, depending on frame rate.
    /// </summary>
    IEnumerator germsOn()
    {



        yield return new WaitForSeconds(9f);
        for (int a = 1; a <= 7; a++)
        {
            GameObject.Find("germs_" + a).GetComponent<Animator>().enabled = true;
        }
    }


    /// <summary>
    /// Reached only at the end of waterFilling_1, so off can't be pressed before the tank is full.
    /// </summary>
    void enableOffButton()
    {

        GameObject.Find("red").GetComponent<Animator>().enabled = true;
        GameObject.Find("off").GetComponent<tk2dButton>().enabled = true;
        indicator_1.SetActive(true);

    }

    void offButton()
    {
        indicator_1.SetActive(false);
        button_sound.Play();
        button_particle_1.Play();
        waterShower.Stop();
        water_shower_sound.Stop();
        GameObject.Find("red").GetComponent<Animator>().enabled = false;
        GameObject.Find("off").GetComponent<tk2dButton>().enabled = false;
        iTween.RotateTo(GameObject.Find("DOOR"), iTween.Hash("Z", 0f, "time", 2f, "easetype", iTween.EaseType.linear, "onComplete", "abc", "onCompleteTarget", gameObject));
        indicator_3.SetActive(true);
        // AddComponent puts a new Drag on mach_stick at each call, and because of Drag's
        // RequireComponent, a box collider too if it has none.
        GameObject.Find("mach_stick").AddComponent<Drag>();
    }

    /// <summary>
    /// The first press drains the tank and disables the handle until the drain ends. The second
    /// press, allowed once waterFilling_11 sets handleMove2, shows the next button.
    /// </summary>
    void handleButton()
    {
        if (!handleMove2)
        {
            button_sound.Play();
            button_particle_2.Play();
            water_move_sound.Play();
            indicator_2.SetActive(false);
            GameObject.Find("handle").GetComponent<Animator>().enabled = true;
            GameObject.Find("handle").GetComponent<tk2dButton>().enabled = false;
            StartCoroutine(waterFilling_11());
        }

        // This is a separate if, not an else, but the first block doesn't set the flag, so a
        // single press runs only one block.
        if (handleMove2)
        {
            button_sound.Play();
            button_particle_2.Play();
            indicator_2.SetActive(false);
            enableNextButton();
            GameObject.Find("handle").GetComponent<Animator>().enabled = false;
            GameObject.Find("handle").GetComponent<tk2dButton>().enabled = false;
        }


    }

    /// <summary>
    /// Counts the water image down from 1 by 0.001 per step, ending near 0.001, then re-enables the
    /// handle for its second press.
    /// </summary>
    IEnumerator waterFilling_11()
    {
        yield return new WaitForSeconds(1.5f);

        float fill_amnt = 1f;

        for (int i = 0; i < 1000; i++)
        {
            GameObject.Find("water").gameObject.GetComponent<Image>().fillAmount = fill_amnt;
            fill_amnt = fill_amnt - 0.001f;
            yield return new WaitForSeconds(0.001f);

        }

        water_move_sound.Stop();
        indicator_2.SetActive(true);
        GameObject.Find("handle").GetComponent<tk2dButton>().enabled = true;
        // Set last, after the handle is clickable again, so the next press goes to the finishing
        // block.
        handleMove2 = true;
    }


    void enableNextButton()
    {
        scene_complt_sound.Play();
        scene_complt_Particle.Play();
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.41f, "easetype", iTween.EaseType.easeInOutBounce));

    }

    void next_Button()
    {

        // LoadingScene reads this number to choose the scene it loads next.
        LoadingScene.SceneNumber = 7;
        SceneManager.LoadScene("LoadingScene");

    }
}
