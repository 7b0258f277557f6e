/*
 * Each frame casts a ray from the child camera along its forward axis, up to interactabelRange,
 * against InteractableMask. When it hits an interactable not yet marked interacted, it hands over
 * the hit and calls Interact, every frame while aimed. A miss hides the GameManager action button.
 * Task sentences are throttled to one per two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    private bool ShowSentence = true;

    public float interactabelRange = 1f;

    public LayerMask InteractableMask;

    private Camera camera;

    private Button actionbtn;

    public RaycastHit hit;

    private void Start()
    {
        actionbtn = GameManager.instance.Interactionbtn;
        camera = GetComponentInChildren<Camera>();
    }

    private void Update()
    {
        Interaction();
    }

    private void Interaction()
    {
        if (Physics.Raycast(camera.transform.position, camera.transform.forward, out hit, interactabelRange, InteractableMask))
        {
            Debug.DrawLine(camera.transform.position, hit.point, Color.green);
            interactable component = hit.collider.GetComponent<interactable>();
            if (component && !component.interacted)
            {
                Debug.DrawLine(camera.transform.position, hit.point);
                component.PickableObject = hit.transform;
                component.Interact();
                // ObjectHit is assigned after Interact, so Interact still sees the value stored on
                // the previous hit.
                component.ObjectHit = hit;
                if (ShowSentence)
                {
                    StartCoroutine(sentenceDelay(component));
                }
            }
        }
        else
        {
            actionbtn.gameObject.SetActive(false);
        }
    }

    private IEnumerator sentenceDelay(interactable currentInteraction)
    {
        ShowSentence = false;
        currentInteraction.setSentence();
        yield return new WaitForSeconds(2f);
        ShowSentence = true;
        // Clears the info text after two seconds, whichever script wrote it last.
        GameManager.instance.InfoText.text = string.Empty;
    }
}
