/*
 * Main menu controller. Start shows the environment, restores normal time speed, shows the saved
 * coin total and logs the screen. The button methods load the mode-selection scene behind a
 * loading overlay, add coins, open store pages or save the sensitivity setting, and the scene load
 * feeds its progress to the slider.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{

    public GameObject loading;
   
    public GameObject env;
    public GameObject settingsPanel;
    public Slider SensitivitSlider;
    public GameObject Environment;

    public Slider sliderBar;
    public TextMeshProUGUI CoinsText;

    // Use this for initialization
    void Start()
    {
        env.SetActive(true);
      
        Time.timeScale = 1;
        CoinsText.text = "" + PlayerPrefsManager.CoinsPref; 
        GoogleAnalyticsV4.instance.LogScreen("MainMenu");
    }
   
    public void play()
    {
        loading.SetActive(true);
        StartCoroutine(loadScene("ModeSelection"));
        AddsCalling.Play();
    }
    public void AddCoins()
    {
        // Grants a fixed 250 coins and refreshes the label before AddsCalling.RewardedVideo is
        // called.
        PlayerPrefsManager.CoinsPref += 250;
        CoinsText.text = "" + PlayerPrefsManager.CoinsPref;
        AddsCalling.RewardedVideo();
    }
    public void moreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void rateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.house.design");
    }
    public void setSensitivity()
    {
        // Saves the slider's current value under the Sensitivity preference key.
        PlayerPrefs.SetFloat("Sensitivity", SensitivitSlider.value);
    }
    IEnumerator loadScene(string sceneName)
    {
        AsyncOperation sync = SceneManager.LoadSceneAsync(sceneName);
        while (!sync.isDone)
        {
            // Same 0.99-scaled, clamped progress as on the level screen.
            float progress = Mathf.Clamp01(sync.progress / .99f);
            sliderBar.value = progress;
            yield return null;
        }
    }

}
