/*
 * An interactable that the player disposes of by pressing the shared interaction button. Interact
 * shows the button and points it at DisposeItem. Each object's first disposal adds one to
 * LevelCountManager's count and hides the object. When the count reaches the current event's task
 * count, the info text is cleared, that event is completed and the count is reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DisposableItems : interactable
{

    public Button DisposeBtn;

    // Start is called before the first frame update
    public void Start()
    {
        DisposeBtn = GameManager.instance.Interactionbtn;
    }

    public override void setSentence()
    {
        if (!setSentenceb)
        {
            sentence = "Click To Dispose";
            GameManager.instance.InfoText.text = sentence;
        }
    }

    IEnumerator WaitInfoText()
    {
        yield return new WaitForSeconds(2f);
        GameManager.instance.InfoText.text = string.Empty;
    }
    public override void Interact()
    {
        DisposeBtn.gameObject.SetActive(true);
        // Old listeners are removed first so repeated Interact calls never stack more than one
        // DisposeItem handler on the button.
        DisposeBtn.onClick.RemoveAllListeners();
        DisposeBtn.onClick.AddListener(DisposeItem);
    }

    public override void DisposeItem()
    {
        // The interacted flag makes each object count only once, even if the button fires again.
        if (!interacted)
        {
            LevelCountManager.instance.count++;
            DisposeBtn.gameObject.SetActive(false);
            // For example, with CurrentCount 3, the third disposal makes count 3, which completes
            // the event and resets count to 0 for the next one.
            if (LevelCountManager.instance.count == LevelCountManager.instance.CurrentCount)
            {
                GameManager.instance.InfoText.text = string.Empty;
                GameManager.instance.CurrentEvent.OnCompeteEvents();
                LevelCountManager.instance.count = 0;
            }
            interacted = true;
            this.gameObject.SetActive(false);
        }

    }
    public override void Use()
    {
        this.gameObject.SetActive(false);
    }

}
