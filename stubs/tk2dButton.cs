// Stand-in for 2D Toolkit's button: a click sends the message that the scene wired to the target
// object, as long as the object is active, the button enabled and the object's collider enabled.
using UnityEngine;

public class tk2dButton : Behaviour
{
    public GameObject targetObject;
    public string messageName;

    /// <summary>The player's click; says what was sent, or why nothing was.</summary>
    public string Click()
    {
        if (!gameObject.activeSelf)
            return "not sent: " + name + " is inactive";
        if (!enabled)
            return "not sent: button disabled";
        if (!gameObject.GetComponent<Collider>().enabled)
            return "not sent: collider disabled";
        targetObject.SendMessage(messageName);
        return "sent " + messageName + " to " + targetObject.name;
    }
}
