/*
 * Plays cutscenes either through TimelineManager by Cutscene value or directly on a given director
 * with OverideThisTimeline. Only the direct case wires its own skip button.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Playables;
using UnityEngine.UI;

public class TimelineController : MonoBehaviour
{
    public Cutscene Cutscene;
    [Header("<----- For Other PlayAbleDirector")]
    public UnityEngine.Timeline.TimelineAsset OverideThisTimeline;
    public Button SkipButton;

    private PlayableDirector playableDirector;

    public void Play()
    {
        TimelineManager.Instance.PlayFromTimelines(Cutscene);
    }
    /// <summary>
    /// To Play a new Timeline Missed in the Time Line List
    /// </summary>
    public void PlayThisTimeline(PlayableDirector playable)
    {
        playable.Play(OverideThisTimeline);
        playableDirector = playable;
        if (SkipButton)
        {
            SkipButton.onClick.RemoveAllListeners();
            SkipButton.onClick.AddListener(SkipCutscene);
        }
        else
            Debug.LogError("NoSkipButtton");
    }

    public void SkipCutscene()
    {
        // Jumps to 0.2 seconds before the end, for example 9.8 for a 10-second timeline, so the
        // last frames still play. PlayThisTimeline must run first to set the director.
        playableDirector.time = playableDirector.duration - .20f;
    }
}
