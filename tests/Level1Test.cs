/*
 * Plays level 1's four stages in order: water finder, stone breaker, boring machine and mud
 * carrier. Each helper leaves the scene where the next one starts, so they can't be reordered or
 * run alone. The second test checks that controls used before their stage change nothing, and that
 * the stone machine's off button is still disabled when tapped too early.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Level 1: water finder, stone breaker, boring machine and mud carrier on one screen.</summary>
public class Level1Test
{
    /// <summary>
    /// Looks the scene1 component up on each use, so it always reads the Scene_1 now loaded.
    /// </summary>
    static scene1 Level => Script<scene1>("Scene_1");

    [Fact]
    public void FourStagesPlayThroughToLevel2()
    {
        Open(1);
        WaterFinder();
        StoneBreaker();
        BoringMachine();
        MudCarrier();
        NextLoads("next_4", "NextButton4", 2);
    }

    static void WaterFinder()
    {
        Tap("on", "machineOnButton");
        // Half a second on up lifts the device to y 1, and the reading one second later shows it
        // stays there after release.
        Hold("up", "up_button_press", "up_button_release", 0.5f);
        Assert.Equal(1f, At("Device").y, 2);
        Wait(1);
        Assert.Equal(1f, At("Device").y, 2);
        Hold("Right", "right_button_press", "right_button_release", 0.5f);
        Assert.Equal(1f, At("Device").x, 2);

        string[] places = { "First_Place", "Second_Place", "Third_Place" };
        // Readings keep their trailing space, since they are compared with the text exactly.
        string[] readings = { "25 ", "50 ", "85 " };
        for (int i = 0; i < 3; i++)
        {
            Host.Touch("Device", places[i]);
            Assert.Equal(readings[i], Level.deviceText.text);
            // The red signal animates after the first two readings but not after the third, and
            // each time it is off again within 4.1 seconds.
            Assert.Equal(i < 2, Obj("red_signal").GetComponent<Animator>().enabled);
            Wait(4.1f);
            Assert.False(Obj("red_signal").GetComponent<Animator>().enabled);
        }
        Assert.True(Obj("green_signal").GetComponent<Animator>().enabled);
        Assert.Equal(-3.41f, At("next_1").x, 2);
    }

    static void StoneBreaker()
    {
        Tap("next_1", "nextButton");
        Wait(8.5f);
        Assert.True(Obj("LeftButton_2").activeSelf);
        Hold("LeftButton_2", "left_button_press", "left_button_release", 5);
        Assert.Equal(0f, At("tk2dCamera").x, 2);
        Assert.Equal(0.43f, At("stone_break_machine").x, 2);

        // Off is sent 7.1 seconds after on. The second test shows that after only 4 seconds the
        // off button is still disabled.
        Sent("stone_on_button", "StoneMachineOnButton");
        Wait(7.1f);
        Sent("stone_off_button", "stoneMachineOffButton");
        Hold("LeftButton", "left_button_press", "left_button_release", 5);
        Assert.Equal(-9.19f, At("stone_break_machine").x, 2);
        Wait(1);
        Assert.Equal(-3.41f, At("next_2").x, 2);
    }

    static void BoringMachine()
    {
        Tap("next_2", "next2Button");
        Wait(3);
        Hold("LeftButton", "left_button_press", "left_button_release", 5);
        Assert.Equal(-8.29f, At("BoringMachine").x, 2);

        Sent("drill_on_button", "drillOnButton");
        Wait(10);
        // The mud bar is partway full at 10 seconds and full by 20.
        Assert.InRange(Fill("carry_mud"), 0.1f, 0.9f);
        Wait(10);
        Assert.Equal(1f, Fill("carry_mud"));
        Sent("drill_off_button", "drillOffButton");
        Assert.True(Obj("carryMud_2").activeSelf);
        Hold("LeftButton", "left_button_press", "left_button_release", 4.5f);
        Assert.Equal(-16.4f, At("BoringMachine").x, 2);
        Wait(1);
        Assert.Equal(-3.41f, At("next_3").x, 2);
    }

    static void MudCarrier()
    {
        Tap("next_3", "next3Button");
        Wait(3);
        Assert.True(Level.truck_sound.isPlaying);
        Wait(6);
        Assert.False(Level.truck_sound.isPlaying);
        Assert.Equal(12.32f, At("carry_machine").x, 2);
        Hold("LeftButton", "left_button_press", "left_button_release", 5);

        Sent("carry_on_button", "CarryMachineOnButton");
        Wait(7);
        // The carried mud is parented to the carriage and sits 0.8 above it.
        Assert.Same(Obj("mud_carriage").transform, Obj("carry_mud_2").transform.parent);
        Assert.Equal(At("mud_carriage").y + 0.8f, At("carry_mud_2").y, 2);
        Hold("Right", "right_button_press", "right_button_release", 5.5f);
        Assert.Equal(12f, At("carry_machine").x, 2);
        Wait(1);
        // Unlike the earlier next buttons, which stop at x -3.41, this one comes to x 6.
        Assert.Equal(6f, At("next_4").x, 2);
    }

    [Fact]
    public void ControlsBeforeTheirTurnChangeNothing()
    {
        Open(1);
        Hold("up", "up_button_press", "up_button_release", 1);
        Hold("Left", "left_button_press", "left_button_release", 1);
        // Up and left held before the machine is on leave the device at the origin.
        Assert.Equal(new Vector3(0, 0, 0), At("Device"));

        Tap("on", "machineOnButton");
        foreach (var place in new[] { "First_Place", "Second_Place", "Third_Place" })
            Host.Touch("Device", place);
        Wait(3);
        Tap("next_1", "nextButton");
        Wait(8.5f);
        Hold("LeftButton_2", "left_button_press", "left_button_release", 5);
        Tap("stone_on_button", "StoneMachineOnButton");
        Wait(4);
        Assert.Equal("not sent: button disabled", Tap("stone_off_button", "stoneMachineOffButton"));
        Assert.False(Obj("LeftButton").activeSelf);
    }
}
