/*
 * Level 2 drives the truck in, unloads its eight parts by dragging them onto the bench collider,
 * and sends the truck off. Level 3 drags nine parts onto trigger_tools, starts the pump and fills
 * the tank. Both end by loading the next level through LoadingScene.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Level 2 loads the tools from the truck; level 3 assembles the pump.</summary>
public class Level2And3Test
{
    /// <summary>
    /// Level 3's list has pipe_1 and two gen_pipe parts where level 2 has pipe and pipe_3, which
    /// gives counts of eight and nine.
    /// </summary>
    static readonly string[] truckParts = { "generator", "motor", "handle", "on_off", "pipe", "pipe_2", "pipe_3", "wire" };
    static readonly string[] pumpParts = { "generator", "motor", "handle", "on_off", "pipe_1", "pipe_2", "gen_pipe_1", "gen_pipe_2", "wire" };

    [Fact]
    public void Level2UnloadsEightPartsOntoTheBenchAndSendsTheTruckOff()
    {
        Open(2);
        Wait(15);
        Assert.Equal(14.43f, At("truck").x, 2);
        Assert.Equal("not sent: button disabled", Tap("truck_front", "truckFrontButton"));

        Hold("Left", "buttonPressed", "buttonRelease", 3);
        Wait(1);
        // Three seconds held plus one second after release move the truck six units left, from
        // 14.43 to about 8.43, checked to one decimal. The front button is still disabled at that
        // point.
        Assert.Equal(14.43f - 6, At("truck").x, 1);
        Assert.False(Enabled("truck_front"));
        Hold("Left", "buttonPressed", "buttonRelease", 7);
        Assert.Equal(-5.27f, At("truck").x, 2);

        // Before the front is opened, a part dropped on the collider goes back to where it was.
        Obj("motor").transform.position = new Vector3(3, 3, 0);
        Host.Drag("motor", "collider");
        Assert.Equal(new Vector3(3, 3, 0), At("motor"));

        Sent("truck_front", "truckFrontButton");
        foreach (var part in truckParts)
            Host.Drag(part, "collider");
        Assert.Equal(new Vector3(2.5f, -2.13f, 0), At("motor"));
        // Placed parts are moved under Scene_5 and lose their Drag component.
        Assert.Same(Obj("Scene_5").transform, Obj("wire").transform.parent);
        Assert.Null(Obj("wire").GetComponent<Drag>());
        Wait(0.1f);
        Assert.True(Enabled("truck_front"));

        Sent("truck_front", "truckFrontButton");
        Wait(4);
        Assert.Equal(-10.75f, At("truck").x, 2);
        Assert.Equal(-3.13f, At("next").x, 2);
        NextLoads("next", "NextButton", 3);
    }

    [Fact]
    public void Level3AssemblesNinePartsThenFillsTheTank()
    {
        Open(3);
        // The pump switch is disabled before any part is placed.
        Assert.Equal("not sent: button disabled", Tap("on_off", "on_off_button"));
        foreach (var part in pumpParts)
            Host.Drag(part, "trigger_tools");
        Assert.Equal(new Vector3(-3.72f, 2.2f, 0), At("on_off"));
        Assert.True(Script<trigger_tools>("trigger_tools").button_particle_9.isPlaying);
        Wait(0.1f);

        Sent("on_off", "on_off_button");
        Assert.False(Obj("on_off_1").activeSelf);
        Wait(4.2f);
        Sent("handle_button", "handle_button_2");
        Wait(19);
        Assert.False(Enabled("close button"));
        Wait(1.1f);
        Sent("close button", "tankOffButton");
        Wait(10);
        // The tank is partway full at 10 seconds and full by 18. The second tankOffButton then
        // stops the shower.
        Assert.InRange(Fill("tank_water"), 0.1f, 0.9f);
        Wait(8);
        Assert.Equal(1f, Fill("tank_water"));
        Sent("close button", "tankOffButton");
        Assert.False(Script<Scene6>("Scene_6").tankShower.isPlaying);
        Wait(1);
        Assert.Equal(20.87f, At("next").x, 2);
        NextLoads("next", "next_Button", 4);
    }
}
