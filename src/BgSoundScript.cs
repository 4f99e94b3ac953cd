using UnityEngine;

public class BgSoundScript : MonoBehaviour
{

    // The music object kept from the first load; a later load of its scene brings a copy.
    static BgSoundScript instance;

    // Use this for initialization
    void Start()
    {
        if (instance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        instance = this;
        // Keeps this object, and the music on it, alive through every scene load.
        DontDestroyOnLoad(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
