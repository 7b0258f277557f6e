/*
 * A world-space button marks a spot where an item can be placed, with an off-screen indicator
 * pointing to it. A button counts as done once its trans has any child, and a button with
 * dependencies switches itself off until all of them are done. Clicking it switches off the
 * outlines under the current level, highlights this button, rebuilds the item buttons from
 * CurrentItems and stores trans as the placement position. Each frame its parent turns to face
 * away from the player camera.
 */
using System;
using Greyman;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class PlacementButton : MonoBehaviour
{
    public Vector3 PositionOffset = new Vector3(0f, 0.5f, 0f);

    private RectTransform rect;

    public Sprite NormalSprite;

    public Sprite SelectedSprite;

    public Transform trans;

    public ItemsLoader CurrentItems;

    public Transform player;

    public GameObject indicatorTrget;

    [SerializeField]
    private PlacementButton[] _dependentOn;

    private Camera cam;

    private OffScreenIndicatorManager mgr;

    private void OnEnable()
    {
        player = GameManager.instance.Camera.transform;
        // Re-evaluated on every enable; if any dependency is still empty, the button switches
        // itself straight back off.
        if (_dependentOn.Length == 0)
        {
            return;
        }
        CheckDependent();
    }

    public void CheckAndCreateIND()
    {
        if (indicatorTrget == null)
        {
            CreateIndicator();
        }
        else
        {
            indicatorTrget.SetActive(true);
        }
    }

    private void CheckDependent()
    {
        bool allDone = true;
        for (int i = 0; i < _dependentOn.Length; i++)
        {
            if (!IsDone(_dependentOn[i]))
            {
                allDone = false;
            }
        }
        gameObject.SetActive(allDone);
    }

    private void OnDisable()
    {
        // Schedules RemoveIndicator half a second later, and that removes the indicator only if
        // this button is done by then.
        Invoke("RemoveIndicator", 0.5f);
    }

    private void RemoveIndicator()
    {
        if (indicatorTrget != null && IsDone(this))
        {
            mgr.RemoveIndicator(indicatorTrget.transform);
        }
    }

    private void CreateIndicator()
    {
        // Parented under this button's parent while ResetLocalTransform runs, then detached.
        // SetParent(null) keeps the world pose, so the indicator stays put while Update rotates
        // the parent.
        indicatorTrget = new GameObject();
        indicatorTrget.transform.SetParent(transform.parent);
        indicatorTrget.transform.ResetLocalTransform();
        indicatorTrget.transform.SetParent(null);
        mgr = FindObjectOfType<OffScreenIndicatorManager>();
        mgr.AddIndicator(indicatorTrget.transform, 0);
    }

    private void Start()
    {
        ChangeSprite(true);
        cam = ItemsButtonManager.instance.cam;
        CheckAndCreateIND();
    }

    public void OnClick()
    {
        ItemsButtonManager.instance.PlacementImage.gameObject.SetActive(false);
        StopCoroutine("PlacementWait");
        ItemsButtonManager.instance.OnPlacementButton();
        // Turns off the Outline on child 0 of every child of the current level before enabling
        // this button's own, so only the clicked one stays highlighted. Each level child needs a
        // child 0 carrying an Outline.
        for (int i = 0; i < ItemsButtonManager.instance._levels[PlayerPrefsManager.CurrentLevelPref].transform.childCount; i++)
        {
            ItemsButtonManager.instance._levels[PlayerPrefsManager.CurrentLevelPref].transform.GetChild(i).GetChild(0).GetComponent<Outline>().enabled = false;
        }
        GetComponent<Outline>().enabled = true;
        PopulateButtons();
        ChangeSprite(false);
        ItemsButtonManager.instance.CurrentPlacementPositon = trans;
        ItemsButtonManager.instance.placed = true;
    }

    private void Update()
    {
        // LookRotation aims the parent's forward from the player toward the button, the direction
        // a world-space canvas needs to be read from the player's side.
        transform.parent.rotation = Quaternion.LookRotation(transform.position - player.position);
    }

    public void PopulateButtons()
    {
        if (ItemsButtonManager.instance.ButtonsParent.childCount > 0)
        {
            // The count is read once and child 0 is destroyed on each pass, because
            // DestroyImmediate removes it at once and shifts the next child to index 0.
            for (int count = ItemsButtonManager.instance.ButtonsParent.childCount, i = 0; i < count; i++)
            {
                DestroyImmediate(ItemsButtonManager.instance.ButtonsParent.GetChild(0).gameObject);
            }
        }
        ItemsButtonManager.instance.ButtonsContainer.SetActive(true);
        for (int j = 0; j < CurrentItems.Items_Details.Length; j++)
        {
            if (!CurrentItems.Items_Details[j].UnCompatibleLevels.Contains(PlayerPrefsManager.CurrentLevelPref))
            {
                Button button = Instantiate(ItemsButtonManager.instance.buttonPrefab, ItemsButtonManager.instance.ButtonsParent);
                // Named by item index, so skipped items leave gaps: with four items and item 1
                // incompatible, the buttons are named 0, 2 and 3.
                button.name = j.ToString();
                button.GetComponent<ItemButtonClick>().details = CurrentItems.Items_Details[j];
                button.transform.GetChild(0).GetComponentInChildren<TextMeshProUGUI>().text = CurrentItems.Items_Details[j].price.ToString();
            }
        }
    }

    public void ChangeSprite(bool normal)
    {
    }

    public bool IsDone(PlacementButton btn)
    {
        if (btn.trans.childCount > 0)
        {
            return true;
        }
        return false;
    }
}
