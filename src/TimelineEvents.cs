/*
 * Fires OnTimelineStart whenever this object is enabled and OnTimelineEnd whenever it is disabled,
 * including when it is destroyed.
 */
using UnityEngine;
using UnityEngine.Events;

public class TimelineEvents : MonoBehaviour
{
    public UnityEvent OnTimelineStart;

    public UnityEvent OnTimelineEnd;

    private void OnEnable()
    {
        if (OnTimelineStart != null)
        {
            OnTimelineStart.Invoke();
        }
    }

    private void OnDisable()
    {
        if (OnTimelineEnd != null)
        {
            OnTimelineEnd.Invoke();
        }
    }
}
