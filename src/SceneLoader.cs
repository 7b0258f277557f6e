/*
 * Loads the GamePlay scene additively on start, keeping this scene loaded alongside it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour
{
	private void Start()
	{
		SceneManager.LoadScene("GamePlay", LoadSceneMode.Additive);
	}
}
