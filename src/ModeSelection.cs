using UnityEngine;
using UnityEngine.SceneManagement;

public class ModeSelection : MonoBehaviour
{
    /// <summary>
    /// The house (0) and villa (1) buttons save the mode that LevelSelection reads, then open it.
    /// </summary>
    public void SelectMode(int mode)
    {
        PlayerPrefsManager.ModePref = mode;
        SceneManager.LoadScene("LevelSelection");
    }
}
