/*
 * Levels 9 to 14 run the bottling line. Belt runs bring bottles under a press or filler, each
 * round turns on a new sprite or water layer, and a final belt run moves lines_parent and brings
 * the next button in. Levels 10 and 12 share SixPressRounds. Level 13 boxes bottles and loads the
 * truck, and level 14 drives the road, then loads the menu and checks the run state is reset.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>Levels 9 to 14: filling, capping, sealing, labelling, boxing and the last drive.</summary>
public class Levels9To14Test
{
    static SpriteRenderer Sprite(string name) => Obj(name).GetComponent<SpriteRenderer>();

    /// <summary>Belt on and off, then the press comes down and shows the round's sprite, six times; the seventh run ends the level.</summary>
    static void SixPressRounds(string shown, float lastBeltX)
    {
        // Hiding all six sprites first makes each round's check prove that this round turned its
        // sprite on.
        for (int round = 1; round <= 6; round++)
            Sprite(shown + round).enabled = false;
        // The press button is disabled before the first belt run.
        Assert.Equal("not sent: button disabled", Tap("on", "onButton"));
        for (int round = 1; round <= 6; round++)
        {
            Sent("belt_on", "beltOnButton");
            // The first belt run needs 3.1 seconds and later ones 1.1.
            Wait(round == 1 ? 3.1f : 1.1f);
            Sent("belt_off", "beltOffButton");
            Sent("on", "onButton");
            Wait(1.6f);
            Assert.True(Sprite(shown + round).enabled);
            // The sixth sprite stays hidden through rounds one to five. In round 3, for example,
            // sprite 3 is shown and sprite 6 is still hidden.
            Assert.Equal(round < 6, !Sprite(shown + 6).enabled);
            Sent("off", "OffButton");
        }
        Sent("belt_on", "beltOnButton");
        Wait(4.1f);
        // The seventh belt run leaves lines_parent at lastBeltX, which is 13.5 for caps and 14.8
        // for labels.
        Assert.Equal(lastBeltX, Obj("lines_parent").transform.localPosition.x, 2);
        Assert.Equal(3.41f, At("next").x, 2);
    }

    [Fact]
    public void Level9FillsTwoRowsOfThreeBottles()
    {
        Open(9);
        var level = Script<scene13>("Scene_13");
        foreach (var full in level.water_layer_11)
            full.SetActive(false);
        Assert.Equal("not sent: button disabled", Tap("on", "onButton"));
        // There are two fill rounds, and afterwards the first six of the eight full layers are
        // shown and the last two hidden.
        for (int round = 0; round < 2; round++)
        {
            Sent("belt_on", "beltOnButton");
            Wait(4.1f);
            Sent("belt_off", "beltOffButton");
            Sent("on", "onButton");
            Wait(10);
            // The first filling layer is partway full at 10 seconds and hidden by 18.3.
            Assert.InRange(level.water_layer_22[0].GetComponent<Image>().fillAmount, 0.1f, 0.9f);
            Wait(8.3f);
            Assert.False(level.water_layer_22[0].activeSelf);
            Sent("off", "OffButton");
        }
        Assert.Equal(new[] { true, true, true, true, true, true, false, false }, level.water_layer_11.Select(b => b.activeSelf));
        Sent("belt_on", "beltOnButton");
        Wait(5.1f);
        Assert.Equal(16f, Obj("lines_parent").transform.localPosition.x, 2);
        Assert.Equal(3.41f, At("next").x, 2);
        NextLoads("next", "next_Button", 10);
    }

    [Fact]
    public void Level10CapsSixBottles()
    {
        Open(10);
        SixPressRounds("cap_", 13.5f);
        NextLoads("next", "next_Button", 11);
    }

    [Fact]
    public void Level11SealsInTwoPassesPerBeltRun()
    {
        Assert.Contains("banner hidden", Printed(() => Open(11)));
        for (int seal = 1; seal <= 6; seal++)
            Sprite("seal_" + seal).enabled = false;
        Assert.Equal("not sent: button disabled", Tap("handle_1", "handle_1_Button"));
        for (int run = 0; run < 2; run++)
        {
            Sent("belt_on", "beltOnButton");
            Wait(4.1f);
            Sent("belt_off", "beltOffButton");
            // Each belt run is followed by two passes over the three handles, 1.6 seconds apiece,
            // 9.6 seconds in all.
            for (int pass = 0; pass < 2; pass++)
                for (int handle = 1; handle <= 3; handle++)
                {
                    Sent("handle_" + handle, $"handle_{handle}_Button");
                    Wait(1.6f);
                }
            // Range starts at run * 3 + 1, so run 0 must show seals 1 to 3 and run 1 seals 4 to 6.
            // Seal 4 is hidden only after run 0.
            Assert.All(Enumerable.Range(run * 3 + 1, 3), seal => Assert.True(Sprite("seal_" + seal).enabled));
            Assert.Equal(run == 0, !Sprite("seal_4").enabled);
            // The third sealer is back at local y 1.921 after each run.
            Assert.Equal(1.921f, Obj("sealer_3").transform.localPosition.y, 3);
        }
        Sent("belt_on", "beltOnButton");
        Wait(5.1f);
        Assert.Equal(3.41f, At("next").x, 2);
        NextLoads("next", "next_Button", 12);
    }

    [Fact]
    public void Level12LabelsSixBottles()
    {
        Assert.Contains("banner shown at TopRight", Printed(() => Open(12)));
        SixPressRounds("lable_", 14.8f);
        NextLoads("next", "next_Button", 13);
    }

    [Fact]
    public void Level13BoxesEightBottlesAndLoadsTheTruck()
    {
        Open(13);
        Assert.Equal("not sent: button disabled", Tap("front", "TruckFrontButton"));
        Sent("belt_on", "beltOnButton");
        Wait(0.2f);
        Sent("belt_off", "beltOffButton");
        // A bottle dropped on the second box's trigger at this point goes back to its position.
        Obj("bottle_1").transform.position = new Vector3(-1, 0, 0);
        Host.Drag("bottle_1", "box_Trigger_2");
        Assert.Equal(new Vector3(-1, 0, 0), At("bottle_1"));
        for (int bottle = 1; bottle <= 4; bottle++)
            Host.Drag("bottle_" + bottle, "box_Trigger_1");
        // Bottles dropped on the first box snap into place there. Bottle 1 is hidden one frame
        // later and the close_1 sprite is shown.
        Assert.Equal(new Vector3(1.241f, -1.098f, 0), At("bottle_1"));
        Wait(0.1f);
        Assert.False(Obj("bottle_1").activeSelf);
        Assert.True(Sprite("close_1").enabled);

        Sent("belt_on", "beltOnButton");
        Wait(7.5f);
        Sent("belt_off", "beltOffButton");
        for (int bottle = 5; bottle <= 8; bottle++)
            Host.Drag("bottle_" + bottle, "box_Trigger_2");
        Wait(1.1f);
        Assert.False(Obj("top_lines_2").activeSelf);
        Assert.Equal(3.41f, At("next").x, 2);

        Sent("next", "next_Button");
        Wait(2.1f);
        Sent("front", "TruckFrontButton");
        Wait(2.1f);
        Host.Drag("box_1", "truck_Trigger");
        Host.Drag("box_2", "truck_Trigger");
        Wait(0.1f);
        Sent("front", "TruckFrontButton");
        Wait(4.2f);
        // The truck ends at x 8, and each box ends 8 beyond 6.72 and 9.05, the same distance as
        // the truck.
        Assert.Equal(8f, At("truck").x, 2);
        Assert.Equal(6.72f + 8, At("box_1").x, 2);
        Assert.Equal(9.05f + 8, At("box_2").x, 2);
        Assert.Equal(2.16f, At("next_2").y, 2);
        NextLoads("next_2", "next_2_Button", 14);
    }

    [Fact]
    public void Level14ScrollsTheRoadWhileHeldThenGoesBackToTheMenu()
    {
        Open(14);
        Wait(1.2f);
        // The hold button reaches y -1.56 after 1.2 seconds.
        Assert.Equal(-1.56f, At("Button").y, 2);
        Hold("Button", "button_press", "button_release", 2);
        Wait(5);
        // After two seconds held and five waited, the background is at x -8 and next is still at x
        // 0.
        Assert.Equal(-8f, At("BG").x, 2);
        Assert.Equal(0f, At("next").x);
        Hold("Button", "button_press", "button_release", 4);
        // Four more seconds held bring the background to x -22.75 and hide the button. The vehicle
        // then reaches x 16.17.
        Assert.Equal(-22.75f, At("BG").x, 2);
        Assert.False(Obj("Button").activeSelf);
        Wait(4.5f);
        Assert.Equal(16.17f, At("vihcle").x, 2);
        Assert.Equal(3.41f, At("next").x, 2);

        // These fields are set away from a fresh run's values, so the checks after loading the
        // menu show that the load reset them, since Open is not called again here.
        GameManager.Instance.canvasButtonsSeqNo = 4;
        GameManager.Instance.device_move_1 = true;
        GameManager.Instance.MoveStoneMachine = false;
        NextLoads("next", "next_Button", 0);
        Assert.Equal(1, GameManager.Instance.canvasButtonsSeqNo);
        Assert.False(GameManager.Instance.device_move_1);
        Assert.True(GameManager.Instance.MoveStoneMachine);
    }
}
