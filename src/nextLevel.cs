/*
 * Shows an interstitial ad, saves the next build index under "nextlvl", then loads that scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class nextLevel : MonoBehaviour {
    public void nextlvl()
    {
		AdManager.Instance.ShowInterstitial ();
        int next = SceneManager.GetActiveScene().buildIndex + 1;
        PlayerPrefs.SetInt("nextlvl", next);
        SceneManager.LoadScene(next, LoadSceneMode.Single);
    }
}
