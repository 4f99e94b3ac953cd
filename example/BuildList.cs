/*
 * Gives Host.Register one builder per scene in build order, so a scene's place in the list is its
 * build index: Menu is 0, level 1 to level 14 are 1 to 14, and LoadingScene is 15. Each builder
 * makes its objects with Put, which creates a named object holding one script, and returns the
 * first of them as the scene's root. Trigger then sets an object's box collider to be a trigger.
 */
using UnityEngine;

/// <summary>
/// The scenes in build order, with what each holds beside the art: its root object and script, and
/// the objects that carry the game's other scripts, tags and trigger colliders.
/// </summary>
public static class BuildList
{
    public static void Register() => Host.Register(
        ("Menu", () =>
        {
            var root = Put<Menu>("Menu");
            Put<BgSoundScript>("BgSound");
            return root;
        }),
        ("level 1", () =>
        {
            var root = Put<scene1>("Scene_1");
            Put<device_trigger>("Device");
            foreach (var place in new[] { "First_Place", "Second_Place", "Third_Place" })
                Trigger(new GameObject(place));
            return root;
        }),
        ("level 2", () =>
        {
            var root = Put<Scene5>("Scene_5");
            Trigger(Put<tools_trigger>("collider"));
            foreach (var part in new[] { "generator", "motor", "handle", "on_off", "pipe", "pipe_2", "pipe_3", "wire" })
                Put<Drag>(part).tag = part;
            return root;
        }),
        ("level 3", () =>
        {
            var root = Put<Scene6>("Scene_6");
            Trigger(Put<trigger_tools>("trigger_tools"));
            foreach (var part in new[] { "generator", "motor", "handle", "on_off", "pipe_1", "pipe_2", "gen_pipe_1", "gen_pipe_2", "wire" })
                Put<Drag>(part);
            return root;
        }),
        ("level 4", () => Put<scene7>("Scene_7")),
        ("level 5", () => Put<scene8>("Scene_8")),
        ("level 6", () =>
        {
            var root = Put<scene9>("Scene_9");
            Put<machstick_Trigger>("mach_stick");
            new GameObject("match_box").tag = "box";
            new GameObject("stove").tag = "stove";
            return root;
        }),
        ("level 7", () =>
        {
            var root = Put<scene10>("Scene_10");
            Trigger(Put<chemical_trigger>("chemical_trigger"));
            return root;
        }),
        ("level 8", () => Put<scene11>("Scene_11")),
        ("level 9", () => Put<scene13>("Scene_13")),
        ("level 10", () => Put<scene14>("Scene_14")),
        ("level 11", () => Put<scene15>("Scene_15")),
        ("level 12", () => Put<scene16>("Scene_16")),
        ("level 13", () =>
        {
            var root = Put<scene17>("Scene_17");
            Trigger(Put<box_Trigger_1>("box_Trigger_1"));
            Trigger(Put<box_Trigger_2>("box_Trigger_2"));
            Trigger(Put<truck_Trigger>("truck_Trigger"));
            return root;
        }),
        ("level 14", () => Put<scene20>("Scene_20")),
        ("LoadingScene", () => Put<LoadingScene>("LoadingScene")));

    static GameObject Put<T>(string name) where T : MonoBehaviour
    {
        // The object joins the world as soon as it is made. Host.Load fills the script's public
        // fields only after the whole builder returns, so a field may name an object that a later
        // Put makes.
        var holder = new GameObject(name);
        holder.AddComponent<T>();
        return holder;
    }

    static GameObject Trigger(GameObject holder)
    {
        // Where the holder has no box collider yet, GetComponent attaches a blank one, so a plain
        // object such as First_Place can still become a trigger.
        holder.GetComponent<BoxCollider>().isTrigger = true;
        return holder;
    }
}
