using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    public Button Interactionbtn;
    public Button useBtn;
    public TextMeshProUGUI InfoText;
    public EventManager CurrentEvent;
    public Camera Camera;
    public GameObject WinPanel;

    // How many levels the level selection shows for each mode.
    public int HouseLevels = 12;
    public int VillahLevels;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Called by the last stage's OnComplete. Only the highest unlocked level of its mode unlocks
    /// the next one; levels 12 and up are villa level lvl - 12, as in LevelSelection.PlayLvl.
    /// </summary>
    public void LevelComplete()
    {
        WinPanel.SetActive(true);
        int level = PlayerPrefsManager.CurrentLevelPref;
        if (level <= 11)
        {
            if (level == PlayerPrefsManager.UnlockedLevelsPref && level + 1 < HouseLevels)
            {
                PlayerPrefsManager.UnlockedLevelsPref = level + 1;
            }
        }
        else if (level - 12 == PlayerPrefsManager.UnlockedVillahLevelsPref && level - 11 < VillahLevels)
        {
            PlayerPrefsManager.UnlockedVillahLevelsPref = level - 11;
        }
    }

    /// <summary>
    /// Leaves the level for the named scene; an empty name loads the level's own scene again.
    /// </summary>
    public void LoadScene(string scene)
    {
        SceneManager.LoadScene(scene == "" ? Application.loadedLevelName : scene);
    }
}
