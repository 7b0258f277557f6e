/*
 * An interactable floor that gets tiled with the texture chosen in PaintManager. Interact captures
 * that texture and points the use button at Use. Use counts the floor once toward the level count,
 * completes the current event when the count reaches its task count, and swaps the texture after a
 * short delay. If nothing was chosen, it shows a prompt instead and clears it after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FloorTillingController : interactable
{
    public Button useBtn;

    


    public int maxcleaningval = 255;
    public byte redVal = 55;
    Color col;
    public int targetmaterialIndex;
    public Material defaultTexture;
    public Material currentTexture;
    public Material targetMaterial;
    // Start is called before the first frame update
    void Start()
    {
        useBtn = GameManager.instance.useBtn;

        // This overrides any value set in the Inspector.
        maxcleaningval = 255;
    }

    public override void setSentence()
    {
        if (!setSentenceb)
        {
            sentence = "Apply tiles on the floor";
            GameManager.instance.InfoText.text = sentence;
            // The flag is set so that the prompt is written only on the first call.
            setSentenceb = true;
        }
    }

    IEnumerator WaitInfoText()
    {
        yield return new WaitForSeconds(2f);
        GameManager.instance.InfoText.text = string.Empty;
    }


    IEnumerator changeMaterial()
    {
        yield return new WaitForSeconds(0.5f);


        // Only the main texture is copied onto the material at targetmaterialIndex, which must be
        // a valid index into the renderer's materials. The materials property returns this
        // renderer's own instances, so the shared material is left unchanged.
        GetComponent<MeshRenderer>().materials[targetmaterialIndex].mainTexture = currentTexture.mainTexture;
    }




    public override void Interact()
    {
        useBtn.gameObject.SetActive(true);
        useBtn.onClick.RemoveAllListeners();
        // The texture is read once, here, so a shop choice made after Interact only takes effect
        // on the next Interact.
        currentTexture = PaintManager.instance.wallPaint;
        useBtn.onClick.AddListener(Use);
    }


    IEnumerator textset()
    {
        yield return new WaitForSeconds(1f);

        GameManager.instance.InfoText.text = string.Empty;
    }

    public override void Use()
    {
        if (currentTexture != null)
        {
            if (!interacted)
            {
                LevelCountManager.instance.count++;
                interacted = true;
            }
            // For example, with CurrentCount 2, tiling two different floors brings count to 2.
            // This completes the event and resets count to 0, while tiling the same floor again
            // adds nothing.
            if (LevelCountManager.instance.count == LevelCountManager.instance.CurrentCount)
            {
                LevelCountManager.instance.count = 0;
                GameManager.instance.CurrentEvent.OnCompeteEvents();
            }
            StartCoroutine(changeMaterial());
            useBtn.gameObject.SetActive(false);
        }
        else
        {
            // A null texture means no tiles were selected yet.
            GameManager.instance.InfoText.text = "Select Tilies from shop";
            StartCoroutine(textset());
            useBtn.gameObject.SetActive(false);
        }
    }

}
