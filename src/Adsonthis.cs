/*
 * Each time this object becomes active, its exact name picks one AddsCalling call for pause, win
 * or game-over panels; other names call nothing.
 */
using UnityEngine;

public class Adsonthis : MonoBehaviour
{
    private void OnEnable()
    {
        if (gameObject.name == "PausePanel")
        {
            AddsCalling.Pause();
        }
        else if (gameObject.name == "WinPanel")
        {
            AddsCalling.LevelCompleted();
        }
        else if (gameObject.name == "GameOver")
        {
            AddsCalling.LevelFailed();
        }
    }
}
