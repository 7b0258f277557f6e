/*
 * Handles cutscene playback through a static Instance set in Awake, a list of timeline assets and
 * one PlayableDirector. isTimeLine switches between cutscene and gameplay views by toggling the
 * cutscene camera, the skip button, the fade and two object lists. PlayFromTimelines only starts
 * an asset and rewires the skip button, so callers toggle the view separately.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

public class TimelineManager : MonoBehaviour
{
    private static TimelineManager _Instance;

    public Camera CutsceneCamera;

    public CanvasGroup Fade;

    public Button SkipButton;

    public List<UnityEngine.Timeline.TimelineAsset> Custscens;

    public Cutscene CurrentCutscene;

    public PlayableDirector playableDirector;

    public GameObject AllCutscenesAssets;

    public GameObject[] CutscenesShowObject;

    public GameObject[] CutscenesHideObjects;

    public Rigidbody Player;

    public static TimelineManager Instance
    {
        get
        {
            return _Instance;
        }
    }

    private void Awake()
    {
        // The first instance to wake keeps the slot; later ones stay alive but never become
        // Instance.
        if (!_Instance)
        {
            _Instance = this;
        }
    }

    public void Init()
    {
        isTimeLine(false);
    }

    private void SetAllTimeLineAssets()
    {
        for (int i = 0; i < AllCutscenesAssets.transform.childCount; i++)
        {
            AllCutscenesAssets.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    public void isTimeLine(bool status)
    {
        CutsceneCamera.gameObject.SetActive(status);
        SkipButton.gameObject.SetActive(status);
        if (status)
        {
            // The fade is transparent during a cutscene and fully opaque outside it.
            Fade.alpha = 0f;
        }
        else
        {
            Fade.alpha = 1f;
        }
        for (int i = 0; i < CutscenesHideObjects.Length; i++)
        {
            CutscenesHideObjects[i].SetActive(!status);
        }
        for (int j = 0; j < CutscenesShowObject.Length; j++)
        {
            CutscenesShowObject[j].SetActive(status);
        }
    }

    public void PlayFromTimelines(Cutscene CurrentCutscene)
    {
        this.CurrentCutscene = CurrentCutscene;
        UnityEngine.Timeline.TimelineAsset playableAsset;
        // Out-of-range indices fall back to the last asset: with three assets, index 5 plays
        // Custscens[2]. A negative index or an empty list throws.
        if (Custscens.Count <= (int)CurrentCutscene)
        {
            playableAsset = Custscens[Custscens.Count - 1];
        }
        else
        {
            playableAsset = Custscens[(int)CurrentCutscene];
        }
        playableDirector.Play(playableAsset);
        SkipButton.onClick.RemoveAllListeners();
        SkipButton.onClick.AddListener(SkipCutscene);
    }

    public void PlayFromTimelines(int index)
    {
        UnityEngine.Timeline.TimelineAsset playableAsset;
        if (Custscens.Count <= index)
        {
            playableAsset = Custscens[Custscens.Count - 1];
        }
        else
        {
            playableAsset = Custscens[index];
        }
        playableDirector.Play(playableAsset);
        SkipButton.onClick.RemoveAllListeners();
        SkipButton.onClick.AddListener(SkipCutscene);
    }

    public void SkipCutscene()
    {
        // Jumps to 0.1 seconds before the end, so playback reaches its end on its own.
        playableDirector.time = playableDirector.duration - 0.1f;
    }
}
