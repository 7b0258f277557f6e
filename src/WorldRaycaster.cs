/*
 * A GraphicRaycaster whose event-system sort priority is set from a serialized inspector field.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorldRaycaster : GraphicRaycaster
{
    [SerializeField]
    private int SortOrder;

    public override int sortOrderPriority
    {
        get
        {
            return SortOrder;
        }
    }
}
