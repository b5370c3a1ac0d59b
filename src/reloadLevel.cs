/*
 * Reloads the active scene by its build index, replacing all loaded scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class reloadLevel : MonoBehaviour {
    public void reloadCurrentLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex, LoadSceneMode.Single);
    }
}
