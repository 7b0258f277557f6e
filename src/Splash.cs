/*
 * Six seconds after start, loads MainMenu in single mode, replacing the splash scene; Invoke finds
 * loadingMain by its name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour
{
	private void Start()
	{
		Invoke("loadingMain", 6f);
	}

	private void loadingMain()
	{
		SceneManager.LoadScene("MainMenu");
	}

	private void now()
	{
		GameObject.Find("2 image Canvas").transform.GetChild(1).gameObject.SetActive(false);
		GameObject.Find("2 image Canvas").transform.GetChild(2).gameObject.SetActive(false);
		GameObject.Find("Big Image Canvas").transform.GetChild(1).gameObject.SetActive(false);
	}
}
