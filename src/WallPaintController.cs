/*
 * Makes a wall paintable. Aiming at it captures PaintManager's current wall paint and wires the
 * shared use button to Use. Use counts the wall toward LevelCountManager, possibly completing the
 * current event, and half a second later puts the chosen texture on one material slot. Without a
 * paint, it tells the player to pick one from the shop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WallPaintController : interactable
{
    public int maxcleaningval = 255;

    public byte redVal = 55;

    public Button useBtn;

    private Color col;

    public int targetmaterialIndex;

    public Material defaultTexture;

    public Material currentTexture;

    public Material targetMaterial;

    // Start is called before the first frame update
    private void Start()
    {
        useBtn = GameManager.instance.useBtn;
        maxcleaningval = 255;
    }

    public override void setSentence()
    {
        if (!setSentenceb)
        {
            sentence = "Paint the walls";
            GameManager.instance.InfoText.text = sentence;
            setSentenceb = true;
        }
    }

    private IEnumerator WaitInfoText()
    {
        yield return new WaitForSeconds(2f);
        GameManager.instance.InfoText.text = string.Empty;
    }

    private IEnumerator changeMaterial()
    {
        yield return new WaitForSeconds(0.5f);
        // Renderer.materials returns this renderer's own material instances, so only this wall
        // changes. targetmaterialIndex must fall inside that array.
        GetComponent<MeshRenderer>().materials[targetmaterialIndex].mainTexture = currentTexture.mainTexture;
    }

    public override void Interact()
    {
        useBtn.gameObject.SetActive(true);
        useBtn.onClick.RemoveAllListeners();
        // Read on every Interact, so a paint picked while aiming at the wall applies on the next
        // frame.
        currentTexture = PaintManager.instance.wallPaint;
        useBtn.onClick.AddListener(Use);
    }

    private IEnumerator textset()
    {
        yield return new WaitForSeconds(1f);
        GameManager.instance.InfoText.text = string.Empty;
    }

    public override void Use()
    {
        if (currentTexture != null)
        {
            LevelCountManager.instance.count++;
            interacted = true;
            // The count check runs before the 0.5-second texture swap, so the event can complete
            // before the last wall visibly changes.
            if (LevelCountManager.instance.count == LevelCountManager.instance.CurrentCount)
            {
                LevelCountManager.instance.count = 0;
                GameManager.instance.InfoText.text = string.Empty;
                GameManager.instance.CurrentEvent.OnCompeteEvents();
            }
            StartCoroutine(changeMaterial());
            useBtn.gameObject.SetActive(false);
        }
        else
        {
            GameManager.instance.InfoText.text = "Select paint from shop";
            StartCoroutine(textset());
            useBtn.gameObject.SetActive(false);
        }
    }
}
