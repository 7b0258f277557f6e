using UnityEngine;

public class ItemButtonClick : MonoBehaviour
{
    public ItemDetails details;

    /// <summary>
    /// Places the item on the chosen spot, paying its price first unless it is always unlocked or
    /// already bought (its Pref saved). Short coins place and pay nothing.
    /// </summary>
    public void OnClick()
    {
        if (!details.AlwaysUnlocked && PlayerPrefs.GetInt(details.Pref) == 0)
        {
            if (PlayerPrefsManager.CoinsPref < details.price)
            {
                GameManager.instance.InfoText.text = "Not enough coins";
                return;
            }
            PlayerPrefsManager.CoinsPref -= details.price;
            PlayerPrefs.SetInt(details.Pref, 1);
        }
        Transform spot = ItemsButtonManager.instance.CurrentPlacementPositon;
        for (int i = spot.childCount - 1; i >= 0; i--)
        {
            Destroy(spot.GetChild(i).gameObject);
        }
        Instantiate(details.gameObject, spot).transform.ResetLocalTransform();
        // Done spots hide, which removes their indicators; spots depending on them check again.
        Transform level = ItemsButtonManager.instance._levels[PlayerPrefsManager.CurrentLevelPref].transform;
        for (int i = 0; i < level.childCount; i++)
        {
            PlacementButton button = level.GetChild(i).GetChild(0).GetComponent<PlacementButton>();
            button.gameObject.SetActive(!button.IsDone(button));
        }
    }
}
