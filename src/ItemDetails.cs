/*
 * Inspector data for one selectable item: unlock flag, label, button sprite, price, preference
 * key.
 */
using UnityEngine;


using System.Collections.Generic;

public class ItemDetails : MonoBehaviour
{
    public bool AlwaysUnlocked;
    public string name;
    public Sprite BtnImage;

    public int price;
    public string Pref;
    public List<int> UnCompatibleLevels;
}
