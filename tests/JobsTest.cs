/*
 * Covers the menu scene, the background music object kept across scene loads, and the escape key.
 * It also checks a dragged part dropped away from any target. Each test opens its scene with Open,
 * which resets the run's GameManager state, and checks object positions and captured console
 * output.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The menu, the music, dragging and the back key.</summary>
public class JobsTest
{
    [Fact]
    public void MenuShowsBannerDrivesTruckAndPlayGoesThroughLoadingToLevel1()
    {
        string printed = Printed(() => Open(0));
        Assert.Contains("banner shown at BottomCenter", printed);

        // The title text rises over time, to about 0.77 at one second and 4.48 at four, while the
        // truck is still short of its stop at x 2.51.
        Wait(1);
        Assert.Equal(0.77f, At("text").y, 2);
        Wait(3);
        Assert.Equal(4.48f, At("text").y, 2);
        Assert.True(At("truck").x < 2.51f);
        Wait(6.1f);
        Assert.Equal(2.51f, At("truck").x, 3);
        // Once the truck has stopped, the tyre's angle is read and must not change over the next
        // half second.
        float tyre = Obj("tyre_1").transform.eulerAngles.z;
        Wait(0.5f);
        Assert.Equal(tyre, Obj("tyre_1").transform.eulerAngles.z);

        printed = Printed(() =>
        {
            Tap("rate", "RateUs");
            Tap("more", "More");
        });
        Assert.Contains("open https://play.google.com/store/apps/details?id=", printed);
        Assert.Contains("open https://play.google.com/store/apps/developer?id=", printed);

        NextLoads("play", "playButtonFunc", 1);
        Wait(0.1f);
        Assert.False(Obj("deviceText").activeSelf);
    }

    [Fact]
    public void BackgroundMusicSurvivesSceneLoadsAndPlaysOnce()
    {
        Open(0);
        var music = Obj("BgSound");
        Host.Load(1);
        Host.Load(2);
        // Assert.Same proves the very same object is found after two loads, not a new one per
        // scene.
        Assert.Same(music, GameObject.Find("BgSound"));
        Assert.NotNull(music.GetComponent<BgSoundScript>());

        // Each escape steps back one build index, from 2 to 1 and then to 0.
        Host.KeyEscape();
        Host.Run(0.1f);
        Assert.Equal(1, Application.loadedLevel);
        Host.KeyEscape();
        Host.Run(0.1f);
        Assert.Equal(0, Application.loadedLevel);
        // Deactivated, the object is no longer found by GameObject.Find. It is switched back on
        // because the engine is one world shared by every test.
        music.SetActive(false);
        Assert.Null(GameObject.Find("BgSound"));
        music.SetActive(true);
    }

    [Fact]
    public void PartDroppedWhereNothingTakesItGoesBack()
    {
        Open(2);
        Obj("motor").transform.position = new Vector3(1, 2, 0);
        Obj("shelf").transform.position = new Vector3(5, 5, 0);
        Host.Drag("motor", "shelf");
        Assert.Equal(new Vector3(1, 2, 0), At("motor"));
    }

    [Fact]
    public void EscapeInALevelLoadsTheOneBefore()
    {
        Open(5);
        Host.KeyEscape();
        string printed = Printed(() => Host.Frame());
        Assert.Contains("scene 4 level 4 loaded", printed);
        Assert.Equal(4, Application.loadedLevel);
    }
}
