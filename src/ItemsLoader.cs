/*
 * Asset made from the Group menu that holds a name and an array of ItemDetails entries.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

[CreateAssetMenu(menuName = "Group")]
public class ItemsLoader : ScriptableObject
{
    public string name;
    public ItemDetails[] Items_Details;

    void Start()
    {
    }

    public void ButtonsBuilder()
    {
        for (int i = 0; i < Items_Details.Length; i++)
        {
        }
    }
}
