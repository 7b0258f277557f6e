/*
 * On enable, blocks raycasts on the current level's canvas and slows time to 0.0001, so one game
 * second takes 10000 real seconds.
 */
using UnityEngine;

public class panelControls : MonoBehaviour
{
    public void OnEnable()
    {
        stopControls();
        stopTime();
    }

    public void stopControls()
    {
        ItemsButtonManager.instance._levels[PlayerPrefsManager.CurrentLevelPref].GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    public void stopTime()
    {
        Time.timeScale = 0.0001f;
    }
}
