/*
 * Loads the scene whose build index is saved under PlayerPrefs key nextlvl, defaulting to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class gameManager : MonoBehaviour
{
int nextLvl = 1;
	// Use this for initialization
	void Start () {
		nextLvl = PlayerPrefs.GetInt("nextlvl",1);
		print("load"+nextLvl);
		
		SceneManager.LoadScene(nextLvl);
	}
}
public enum GameState
{
	PLAY,
	GAMEOVER
}
