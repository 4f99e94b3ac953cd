/*
 * Each of levels 4 to 8 first taps a button that must still be disabled. It then steps through
 * timed fills and drains by sending buttons and waiting, and ends by loading the next level. Fill
 * levels are read from Image.fillAmount.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Levels 4 to 8: tanks, boiling, chemicals and fans.</summary>
public class Levels4To8Test
{
    /// <summary>
    /// A drained bar may keep up to 0.011 of fill.
    /// </summary>
    static void Empty(string image) => Assert.InRange(Fill(image), 0f, 0.011f);

    [Fact]
    public void Level4FillsTheTankThenDrainsIt()
    {
        Open(4);
        Assert.Equal("not sent: button disabled", Tap("off", "tankOffButton"));
        Sent("on", "tankOnButton");
        // The tank is partway full at 12 seconds and full by 21.
        Wait(12);
        Assert.InRange(Fill("Image"), 0.1f, 0.9f);
        Wait(9);
        Assert.Equal(1f, Fill("Image"));
        Sent("off", "tankOffButton");
        Sent("on_2", "on2Button");
        Wait(19);
        Empty("Image");
        Assert.False(Obj("waterlayer1").activeSelf);
        Sent("off_2", "offButton2");
        Wait(9);
        // The second water layer's y scale is zero nine seconds after the second off.
        Assert.Equal(0f, Obj("waterlayer2").transform.localScale.y);
        Assert.Equal(3.41f, At("next").x, 2);
        NextLoads("next", "next_Button", 5);
    }

    [Fact]
    public void Level5PassesTheWaterThroughThreeTanks()
    {
        Open(5);
        Assert.Equal("not sent: button disabled", Tap("handle_2", "tank3OnButton"));
        // The first tank fills within 19 seconds with no button sent. After that, each handle is
        // sent once to start a stage and once more before the following one.
        Wait(19);
        Assert.Equal(1f, Fill("water_11"));
        Sent("handle_1", "tank2OnButton");
        Wait(19);
        Assert.Equal(1f, Fill("water_22"));
        // Each stage moves the water on, so the next tank is full and the one before it is empty.
        Empty("water_11");
        Sent("handle_1", "tank2OnButton");
        Sent("handle_2", "tank3OnButton");
        Wait(19);
        Assert.Equal(1f, Fill("water_33"));
        Empty("water_22");
        Sent("handle_2", "tank3OnButton");
        Wait(19.5f);
        Empty("water_33");
        Assert.Equal(3.19f, At("next").x, 2);
        NextLoads("next", "next_Button", 6);
    }

    [Fact]
    public void Level6BoilsTheWaterWithTheMatchAndStove()
    {
        Assert.Contains("banner hidden", Printed(() => Open(6)));
        var stick = Script<machstick_Trigger>("mach_stick");
        // All fires are hidden first, so the later checks show what each drag lit.
        foreach (var hidden in stick.fires)
            hidden.SetActive(false);
        // An unlit stick dropped on the stove lights nothing.
        Host.Drag("mach_stick", "stove");
        Assert.False(stick.fires[0].activeSelf);

        Sent("on", "onButtonTank");
        Wait(12);
        Assert.True(Obj("germs_7").GetComponent<Animator>().enabled);
        Wait(9);
        Assert.Equal(1f, Fill("water"));
        Sent("off", "offButton");

        Obj("mach_stick").transform.position = new Vector3(1, 1, 0);
        // The match box lights the stick's own fire and sends the stick back to its position
        // before the drag.
        Host.Drag("mach_stick", "match_box");
        Assert.True(stick.fire.activeSelf);
        Assert.Equal(new Vector3(1, 1, 0), At("mach_stick"));
        // On the stove, the lit stick puts out its own fire, lights fires[4] and snaps to the
        // stove position.
        Host.Drag("mach_stick", "stove");
        Assert.False(stick.fire.activeSelf);
        Assert.True(stick.fires[4].activeSelf);
        Assert.Equal(new Vector3(-2.89f, -3.04f, 0), At("mach_stick"));
        Wait(2.1f);
        // About two seconds later the steam plays, germs1[6] is hidden and germs2[6] animates. The
        // handle is still disabled, and the test waits eight more seconds before sending it.
        Assert.True(stick.steam.isPlaying);
        Assert.False(stick.germs1[6].activeSelf);
        Assert.True(stick.germs2[6].GetComponent<Animator>().enabled);
        Assert.False(Enabled("handle"));
        Wait(8);

        Sent("handle", "handleButton");
        Wait(19);
        Empty("water");
        Sent("handle", "handleButton");
        Wait(1.1f);
        Assert.Equal(3.41f, At("next").x, 2);
        NextLoads("next", "next_Button", 7);
    }

    [Fact]
    public void Level7PoursThreeChemicalsInTurn()
    {
        Assert.Contains("banner shown at BottomCenter", Printed(() => Open(7)));
        Assert.Equal("not sent: button disabled", Tap("ch_1", "alcButton"));
        Sent("handle", "handleButton");
        Wait(19);
        Assert.Equal(1f, Fill("water"));
        Sent("handle", "handleButton");

        var trigger = Script<chemical_trigger>("chemical_trigger");
        // pours[i] is the particle system that goes with bottles[i] and buttons[i].
        var pours = new[] { trigger.chem_1, trigger.chem_2, trigger.chem_3 };
        string[] bottles = { "alc", "tgga", "salt" }, buttons = { "alcButton", "tggaButton", "saltButton" };
        for (int i = 0; i < 3; i++)
        {
            Sent("ch_" + (i + 1), buttons[i]);
            Wait(0.6f);
            // Within 0.6 seconds each bottle reaches local x -3.27 and is touched onto the
            // trigger. It pours from 2.5 seconds until before 9.5, and ends at world x -7.82.
            Assert.Equal(-3.27f, Obj(bottles[i]).transform.localPosition.x, 2);
            Host.Touch(bottles[i], "chemical_trigger");
            Wait(2.5f);
            Assert.True(pours[i].isPlaying);
            Wait(7);
            Assert.False(pours[i].isPlaying);
            Assert.Equal(-7.82f, At(bottles[i]).x, 2);
        }
        // After the third bottle, the level's button_particle_4 plays.
        Assert.True(Script<scene10>("Scene_10").button_particle_4.isPlaying);

        Sent("on", "waterMoveOnButton");
        Wait(19);
        Empty("water");
        Sent("off", "offButton");
        Wait(1.1f);
        Assert.Equal(3.41f, At("next").x, 2);
        NextLoads("next", "next_Button", 8);
    }

    [Fact]
    public void Level8RunsTheFansThenDrains()
    {
        Open(8);
        Assert.Equal("not sent: button disabled", Tap("handle_2", "waterMove3"));
        Sent("handle_1", "handle_1_button");
        Wait(19);
        Assert.Equal(1f, Fill("water"));
        Sent("handle_1", "handle_1_button");
        Sent("on_1", "fanOnButton1");
        Sent("on_2", "fanOnButton2");

        var smoke = Script<scene11>("Scene_11").whiteSmoke;
        Wait(2.1f);
        Assert.True(smoke.isPlaying);
        // With both fans on, the smoke's emission rate grows by one every three seconds: rate at
        // the start, rate + 1 at three seconds, rate + 2 at six.
        float rate = smoke.emissionRate;
        Wait(3);
        Assert.Equal(rate + 1, smoke.emissionRate);
        Wait(3);
        Assert.Equal(rate + 2, smoke.emissionRate);
        Assert.False(Enabled("handle_2"));
        Wait(10);

        Sent("handle_2", "waterMove3");
        Wait(11.6f);
        Empty("water");
        Sent("handle_2", "waterMove3");
        Wait(1.1f);
        Assert.Equal(3.41f, At("next").x, 2);
        NextLoads("next", "next_Button", 9);
    }
}
