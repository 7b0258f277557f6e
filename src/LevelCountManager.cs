/*
 * Keeps two public counters and exposes the most recently awakened instance statically.
 */
using UnityEngine;
using TMPro;

public class LevelCountManager : MonoBehaviour
{
    public int CurrentCount;
    public int count;
    public static LevelCountManager instance;  
    
    void Awake()
    {
        instance = this;
    }
}
