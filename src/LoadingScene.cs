using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The scene every "next" goes through: it opens the build index that the scene before it set.
/// </summary>
public class LoadingScene : MonoBehaviour
{
    public static int SceneNumber;

    void Start()
    {
        SceneManager.LoadScene(SceneNumber);
    }
}
