/*
 * Drives the level-selection screen. Start reads the saved mode, shows either the house or the
 * villa level list, marks every entry up to the saved unlocked index as unlocked, and highlights
 * that index as current. PlayLvl checks the tapped entry's lock marker and either opens the unlock
 * panel or saves the level and sets goAhead. SelectScene loads a scene only after goAhead is set,
 * and each load reports its progress to the slider.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using TMPro;

public class LevelSelection : MonoBehaviour
{
    /// <summary>
    /// Set by PlayLvl once an unlocked level is picked; SelectScene will not load until then, and
    /// nothing here resets it.
    /// </summary>
    bool goAhead;
    public Transform levels;
    public GameObject loading;
    public GameObject unlockPanel;
    public Slider sliderBar;
    public Button playBtn;
    public GameObject HouseMode;
   public GameObject VillahMode;
   public RectTransform Home_mode;
   public RectTransform Villah_mode;

    private AudioSource LvlSelectionSound;

    [SerializeField]
    public ScrollRect LevelPanels;
    /// <summary>
    /// Tint for child 3 of unlocked entries; CurrentLevelColor replaces it on the newest unlocked
    /// one.
    /// </summary>
    Color UnlockedLevelColor = new Color32(68, 48, 8, 255);
   Color CurrentLevelColor = new Color32(0, 78, 135, 255);
    public void Start()
    {
        Debug.Log("CurrentLevel" + PlayerPrefs.GetInt("CurrentLevel"));
        Debug.Log("UnlockedLevel" + PlayerPrefs.GetInt("UnlockedLevel"));
        Debug.Log("UnlockedVillahLevel" + PlayerPrefsManager.UnlockedVillahLevelsPref);
        LvlSelectionSound = GetComponent<AudioSource>();
        LvlSelectionSound.Play();
            // Mode 0 sets up the house list and 1 the villa list; any other value leaves both
            // lists as they are.
            if (PlayerPrefs.GetInt("Mode") == 0)
            {
                HouseMode.SetActive(true);
                levels = HouseMode.transform;
                LevelPanels.content = Home_mode;
                VillahMode.SetActive(false);
                // The bound is inclusive: an unlocked index of 3 unlocks children 0 through 3,
                // hiding each lock marker (child 5) and child 2's image.
                for (int i = 0; i <= PlayerPrefsManager.UnlockedLevelsPref; i++)
                {
                    levels.GetChild(i).GetChild(2).GetComponent<Image>().enabled = false;
                    levels.GetChild(i).GetChild(1).GetComponent<Image>().color = Color.white;
                    levels.GetChild(i).GetChild(5).gameObject.SetActive(false);
                    levels.GetChild(i).GetChild(3).GetComponent<Image>().color = UnlockedLevelColor;
                }
                // Runs after the loop so the newest unlocked entry gets the current tint and its
                // child 2 image is shown again.
                levels.GetChild(PlayerPrefsManager.UnlockedLevelsPref).GetChild(3).GetComponent<Image>().color = CurrentLevelColor;
                levels.GetChild(PlayerPrefsManager.UnlockedLevelsPref).GetChild(2).GetComponent<Image>().enabled = true;
            }
            if (PlayerPrefs.GetInt("Mode") == 1)
            {
                VillahMode.SetActive(true);
                levels = VillahMode.transform;
                LevelPanels.content = Villah_mode;
                HouseMode.SetActive(false);
                for (int i = 0; i <= PlayerPrefsManager.UnlockedVillahLevelsPref; i++)
                {
                    levels.GetChild(i).GetChild(2).GetComponent<Image>().enabled = false;
                    levels.GetChild(i).GetChild(1).GetComponent<Image>().color = Color.white;
                    levels.GetChild(i).GetChild(5).gameObject.SetActive(false);
                    levels.GetChild(i).GetChild(3).GetComponent<Image>().color = UnlockedLevelColor;
                }
                levels.GetChild(PlayerPrefsManager.UnlockedVillahLevelsPref).GetChild(3).GetComponent<Image>().color = CurrentLevelColor;
                levels.GetChild(PlayerPrefsManager.UnlockedVillahLevelsPref).GetChild(2).GetComponent<Image>().enabled = true;
        }
        GoogleAnalyticsV4.instance.LogScreen("level Selection");


    }

    /// <summary>
    /// Forces normal game speed every frame, so a pause set elsewhere does not carry over to this
    /// screen.
    /// </summary>
    void Update()
    {
     
        Time.timeScale = 1;
    }


    public void Play()
    {
        loading.SetActive(true);
        Time.timeScale = 1;
        
    }

    public void Back()
    {
        loading.SetActive(true);
        StartCoroutine(loadScene(2));
    }

    /// <summary>
    /// Levels 0 to 11 index the house list directly; higher numbers map into the villa list, so
    /// level 14 checks villa child 2.
    /// </summary>
    public void PlayLvl(int lvl ){
         if(lvl<=11)
        {
            if (HouseMode.transform.GetChild(lvl).GetChild(5).gameObject.activeSelf)
            {
                unlockPanel.SetActive(true);
                return;
            }
            else
            {
                goAhead = true;
            }
        }
        else
        {
            if (VillahMode.transform.GetChild(lvl - 12).GetChild(5).gameObject.activeSelf)
            {
                unlockPanel.SetActive(true);
                return;
            }
            else
            {
                goAhead = true;
            }
        }
        // Reached only for unlocked entries; the level is saved before the loading overlay
        // appears.
        PlayerPrefsManager.CurrentLevelPref = lvl;
        Play();
        AddsCalling.Level();

    }

    public void SelectScene(int scene)
    {
        if (goAhead)
        {
            StartCoroutine(loadScene(scene));
        }
   
      
    }

    public void PlayDesigningLvl(int lvl)
    {
    }
  
  

    IEnumerator loadScene(int sceneName)
    {
        AsyncOperation sync = SceneManager.LoadSceneAsync(sceneName);
        while (!sync.isDone)
        {
            // Scales progress so 0.99 reads as full: 0.495 gives 0.5, and results are clamped to
            // 0..1.
            float progress = Mathf.Clamp01(sync.progress / .99f);
            sliderBar.value = progress;
            yield return null;
        }
    }
}
