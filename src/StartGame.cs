/*
 * Loads the scene named GameScene, which must be in the build.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class StartGame : MonoBehaviour
{
    public void switchScene()
    {
        SceneManager.LoadScene("GameScene");
    }
}
