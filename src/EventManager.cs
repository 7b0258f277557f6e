/*
 * One task stage. Init activates it, makes it GameManager's current event, sets the required task
 * count and fires its conditional events. OnCompeteEvents fires the completion event and hides the
 * stage.
 */
using UnityEngine;
using UnityEngine.Events;

public class EventManager : MonoBehaviour
{
    public int TaskCount;
    public UnityEvent conditionalEvents;
    public UnityEvent OnComplete;

    public void Init()
    {
        this.gameObject.SetActive(true);
        // Interactables call OnCompeteEvents through this reference once their count reaches
        // TaskCount.
        GameManager.instance.CurrentEvent = this;
        LevelCountManager.instance.CurrentCount = TaskCount;

        if (conditionalEvents != null)
            conditionalEvents.Invoke();
    }


    public void OnCompeteEvents()
    {
        if (OnComplete != null)
            OnComplete.Invoke();
        this.gameObject.SetActive(false);
        print("asdasdasdasdasdasd");
    }



}
