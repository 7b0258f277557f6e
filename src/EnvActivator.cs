/*
 * Awake restores normal time scale and activates every object in ENV.
 */
using UnityEngine;

public class EnvActivator : MonoBehaviour
{
    public GameObject[] ENV;

    private void Awake()
    {
        Time.timeScale = 1;
        for (int i = 0; i < ENV.Length; i++)
        {
            ENV[i].SetActive(true);
        }
    }
}
