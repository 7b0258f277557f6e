using UnityEngine;
using UnityEngine.UI;

public class ItemsButtonManager : MonoBehaviour
{
    public static ItemsButtonManager instance;

    // One placement group a level; each child holds a PlacementButton as its first child.
    public GameObject[] _levels;
    public Camera cam;
    public Image PlacementImage;
    public Transform ButtonsParent;
    public GameObject ButtonsContainer;
    public Button buttonPrefab;
    public Transform CurrentPlacementPositon;
    public bool placed;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// A spot was pressed: ends the previous spot's choice before the pressed one sets its own.
    /// </summary>
    public void OnPlacementButton()
    {
        CurrentPlacementPositon = null;
        placed = false;
    }
}
