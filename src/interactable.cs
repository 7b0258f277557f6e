using UnityEngine;

/// <summary>
/// Base of what the player can look at and act on. Player offers the action through Interact and
/// setSentence; interacted marks the task as done, and Player then ignores it.
/// </summary>
public class interactable : MonoBehaviour
{
    public bool interacted;
    public bool setSentenceb;
    public string sentence;
    public Transform PickableObject;
    public RaycastHit ObjectHit;

    public virtual void setSentence()
    {
    }

    public virtual void Interact()
    {
    }

    public virtual void Use()
    {
    }

    public virtual void DisposeItem()
    {
    }
}
