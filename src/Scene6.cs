/*
 * Plays a water-flow level as a chain of button presses and tween callbacks. The on/off switch
 * starts the first stream and pans the camera to the handle. Pressing the handle starts ten more
 * streams during a 20-second pan to the tank. Each pan's arrival callback enables the next button
 * and shows its bouncing hint. The tank button is pressed twice: first it starts the shower and a
 * coroutine that fills the tank image, then, after filling ends, it stops the shower, plays the
 * completion effects and slides the next button in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Scene6 : MonoBehaviour
{
    public GameObject on_off_1;
    public GameObject on_off_2;
    public ParticleSystem tankShower;
    public ParticleSystem water_1;
    public ParticleSystem water_2;
    public ParticleSystem water_3;
    public ParticleSystem water_4;
    public ParticleSystem water_5;
    public ParticleSystem water_6;
    public ParticleSystem water_7;
    public ParticleSystem water_8;
    public ParticleSystem water_9;
    public ParticleSystem water_10;
    public ParticleSystem water_11;
    public GameObject indicator_6;
    public GameObject indicator_7;
    public AudioSource button_sound;
    public AudioSource scene_complt_sound;
    public AudioSource water_move_sound;
    public AudioSource water_shower_sound;
    public ParticleSystem scene_complt_Particle;
    public ParticleSystem scene_complt_Particle_2;
    public ParticleSystem button_particle_1;
    public ParticleSystem button_particle_2;
    public ParticleSystem button_particle_3;

    /// <summary>
    /// True until fillAmount finishes; it picks which branch tankOffButton takes.
    /// </summary>
    bool tankMove_1 = true;


    void Start()
    {

        iTween.ScaleTo(GameObject.Find("sun"), iTween.Hash("y", 0.9f, "x", 0.9f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

        iTween.MoveTo(GameObject.Find("text"), iTween.Hash("y", 0.77f, "easetype", iTween.EaseType.easeOutBounce));
        Invoke("move_text_back", 2.5f);

        on_off_2.SetActive(false);
        indicator_6.SetActive(false);
        indicator_7.SetActive(false);

        // Both buttons start disabled and are first enabled by the camera-arrival callbacks, which
        // keeps the steps in order.
        GameObject.Find("close button").GetComponent<tk2dButton>().enabled = false;

        GameObject.Find("handle_button").GetComponent<tk2dButton>().enabled = false;

        iTween.MoveTo(indicator_6, iTween.Hash("y", -0.75f,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
        iTween.MoveTo(indicator_7, iTween.Hash("y", 0.6f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
    }
    void move_text_back()
    {
        iTween.MoveTo(GameObject.Find("text"), iTween.Hash("y", 4.48f, "easetype", iTween.EaseType.easeOutBounce));
    }

 void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(Application.loadedLevel - 1);
        }
    }
    void on_off_button()
    {
        button_sound.Play();
        button_particle_1.Play();
        on_off_2.SetActive(true);
        on_off_1.SetActive(false);
        // The pan runs at speed 1, so its length depends on distance; arriving at x 4.05 calls
        // enableHandle2Button.
        iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x", 4.05f, "easetype", iTween.EaseType.linear, "speed", 1f, "onComplete", "enableHandle2Button", "onCompleteTarget", this.gameObject));
        water_1.Play();
        water_move_sound.Play();
    }
    void enableHandle2Button() {
        water_move_sound.Stop();
        indicator_7.SetActive(true);
        GameObject.Find("handle_button").GetComponent<tk2dButton>().enabled = true;
    }
    void handle_button_2()
    {
        water_move_sound.Play();

        button_sound.Play();
        button_particle_2.Play();

        indicator_7.SetActive(false);

        // Unlike the first pan, this one is timed and takes 20 seconds to reach x 18.28 before
        // enableTankPlayButton runs.
        iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x", 18.28f, "easetype", iTween.EaseType.linear, "time", 20f, "onComplete", "enableTankPlayButton", "onCompleteTarget", this.gameObject));

        water_2.Play();
        water_3.Play();
        water_4.Play();
        water_5.Play();
        water_6.Play();
        water_7.Play();
        water_8.Play();
        water_9.Play();
        water_10.Play();
        water_11.Play();
    }
    void enableTankPlayButton() {

        water_move_sound.Stop();

        indicator_6.SetActive(true);

        GameObject.Find("close button").GetComponent<tk2dButton>().enabled = true;
    }

    /// <summary>
    /// Raises the tank image's fill by 0.001 per step over 1000 steps, from 0.01 to 1.009 on the
    /// last step. Image.fillAmount clamps to 1, so the tank looks full from about step 990. Each
    /// 0.001-second wait lasts at least a frame, so the fill spans roughly 1000 frames.
    /// </summary>
    IEnumerator fillAmount() {
        float fill_amnt = 0.01f;

        for (int i = 0; i < 1000; i++)
        {
            GameObject.Find("tank_water").gameObject.GetComponent<Image>().fillAmount = fill_amnt;

            fill_amnt = fill_amnt + 0.001f;

            yield return new WaitForSeconds(0.001f);
        }

        // The tank button comes back on only after the fill, with tankMove_1 now false, so its
        // next press takes the finishing branch.
        GameObject.Find("close button").GetComponent<tk2dButton>().enabled = true;
        tankMove_1 = false;
        indicator_6.SetActive(true);

    }

    void tankOffButton()
    {
        button_sound.Play();
        button_particle_3.Play();

        // Disabling first blocks repeat presses while the tank fills; after the first press the
        // button stays off until fillAmount re-enables it.
        GameObject.Find("close button").GetComponent<tk2dButton>().enabled = false;
        if (tankMove_1)
        {
            indicator_6.SetActive(false);
            tankShower.Play();
            water_shower_sound.Play();


            StartCoroutine(fillAmount());
        }
       // This second check can't also run on the first press, because tankMove_1 turns false only
       // at the end of the coroutine, frames later.
       if (!tankMove_1)
        {
            indicator_6.SetActive(false);
          
            tankShower.Stop();
            water_shower_sound.Stop();
            scene_complt_sound.Play();
            scene_complt_Particle_2.Play();

            iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 20.87f, "easetype", iTween.EaseType.easeInBounce));
        }
    }
    void next_Button() {
        LoadingScene.SceneNumber = 4;

        SceneManager.LoadScene("LoadingScene");
    }
}
