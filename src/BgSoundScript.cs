using UnityEngine;

public class BgSoundScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Keeps this object, and the music on it, alive through every scene load.
        DontDestroyOnLoad(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
