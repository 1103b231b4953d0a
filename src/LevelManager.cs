/*
 * Loads a scene by name or the next one in build order after this object's scene, or quits the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour {

    public void LoadLevel(string levelName)
    {
        SceneManager.LoadScene(levelName);
    }

    public void LoadNextLevel()
    {
        SceneManager.LoadScene(gameObject.scene.buildIndex + 1);
    }

    public void QuitRequest()
    {
        Application.Quit();
    }
}
