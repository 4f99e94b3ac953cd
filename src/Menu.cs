/*
 * Runs the title screen. On start it shows a banner ad, bounces a caption in and back out, and
 * drives a truck across while its tyres spin until the drive's completion callback stops them.
 * Each button handler plays its own particle burst and the click sound, then either switches to
 * the loading scene or opens an external store page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    public AudioSource button_sound;
    public ParticleSystem compl_Particle;
    public ParticleSystem button_particle_1;
    public ParticleSystem button_particle_2;
    public ParticleSystem button_particle_3;

    void Start()
    {
        TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.BottomCenter);

        iTween.MoveTo(GameObject.Find("text"), iTween.Hash("y", 0.77f, "easetype", iTween.EaseType.easeOutBounce));
        // The caption drops in first, and 2.5 seconds later move_text_back lifts it back up to y
        // 4.48.
        Invoke("move_text_back", 2.5f);

        // When this 10-second linear drive reaches x 2.51, it calls stopeTyreAnim on this object,
        // which ends the looping tyre rotations started below.
        iTween.MoveTo(GameObject.Find("truck"), iTween.Hash("x", 2.51f, "easetype", iTween.EaseType.linear,"time",10f,"onComplete", "stopeTyreAnim","onCompleteTarget", this.gameObject ));
        iTween.RotateTo(GameObject.Find("tyre_1"), iTween.Hash("z", 180f, "easetype", iTween.EaseType.linear, "time", 2f, "looptype",iTween.LoopType.loop));
        iTween.RotateTo(GameObject.Find("tyre_2"), iTween.Hash("z", 180f, "easetype", iTween.EaseType.linear, "time", 2f, "looptype", iTween.LoopType.loop));


    }
    void move_text_back() {
        iTween.MoveTo(GameObject.Find("text"), iTween.Hash("y", 4.48f, "easetype", iTween.EaseType.easeOutBounce));
    }

    // Update is called once per frame
    void Update()
    {

    }
    void stopeTyreAnim() {
        iTween.Stop(GameObject.Find("tyre_1"));
        iTween.Stop(GameObject.Find("tyre_2"));
    }
    void playButtonFunc()
    {
        button_particle_1.Play();
        button_sound.Play();

        // SceneNumber is static, so the value is still set after the scene switch below.
        LoadingScene.SceneNumber = 1;

        SceneManager.LoadScene("LoadingScene");
    }
    void RateUs()
    {
        button_particle_2.Play();

        button_sound.Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.lannoviastudio.mineral.water.factory");
    }
    void More()
    {
        button_particle_3.Play();

        button_sound.Play();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=lannoviastudio");
    }
}
