/*
 * Makes an object cleanable. Aiming at it shows the shared use button wired to Use, which fades
 * the object out over about a second and then deactivates it. Each finished object adds to
 * LevelCountManager's count. When the count reaches CurrentCount, it resets and the current
 * event's completion runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VaccumCleaningController : interactable
{
    public int maxcleaningval = 255;

    public byte redVal = 55;

    public Button useBtn;

    private Color col;

    // Start is called before the first frame update
    private void Start()
    {
        useBtn = GameManager.instance.useBtn;
        // Overrides any inspector value, so cleaning always starts from 255.
        maxcleaningval = 255;
    }

    public override void setSentence()
    {
        if (gameObject.activeSelf && !setSentenceb)
        {
            sentence = "Get the vaccum cleaner and clean the floor";
            GameManager.instance.InfoText.text = sentence;
            setSentenceb = true;
        }
    }

    private IEnumerator WaitInfoText()
    {
        yield return new WaitForSeconds(2f);
        GameManager.instance.InfoText.text = string.Empty;
    }

    public override void Interact()
    {
        useBtn.gameObject.SetActive(true);
        // Player calls Interact every frame while aimed, so clearing listeners first keeps exactly
        // one Use handler on the button.
        useBtn.onClick.RemoveAllListeners();
        GameManager.instance.Interactionbtn.gameObject.SetActive(false);
        useBtn.onClick.AddListener(Use);
    }

    private IEnumerator textset()
    {
        GameManager.instance.InfoText.text = "get Vaccum Cleaner to clean this stuff";
        yield return new WaitForSeconds(1f);
        GameManager.instance.InfoText.text = string.Empty;
    }

    public override void Use()
    {
        if (!interacted)
        {
            StartCoroutine(CleanVacuum());
        }
    }

    private IEnumerator CleanVacuum()
    {
        // Trace: 255 falls by 25 per 0.1-second step (230, 205 … 5) and reaches -20 on the
        // eleventh step, which finishes the object.
        while (maxcleaningval >= 0)
        {
            maxcleaningval -= 25;
            // Accessing material gives this renderer its own copy, so only this object fades,
            // losing 0.1 alpha per step.
            col = transform.GetComponent<MeshRenderer>().material.color;
            col.a = maxcleaningval;
            transform.GetComponent<MeshRenderer>().material.color -= new Color(0f, 0f, 0f, 0.1f);
            if (maxcleaningval < 0)
            {
                LevelCountManager.instance.count++;
                useBtn.gameObject.SetActive(false);
                interacted = true;
                // Deactivating the object stops its coroutines, but the rest of this block still
                // runs before the next yield.
                gameObject.SetActive(false);
                if (LevelCountManager.instance.count == LevelCountManager.instance.CurrentCount)
                {
                    LevelCountManager.instance.count = 0;
                    GameManager.instance.InfoText.text = string.Empty;
                    GameManager.instance.CurrentEvent.OnCompeteEvents();
                }
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
}
