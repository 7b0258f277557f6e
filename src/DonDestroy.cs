/*
 * Persists across scene loads, and OpenShop shows the first child object.
 */
using UnityEngine;

public class DonDestroy : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);

    }

    public void OpenShop()
    {
        transform.GetChild(0).gameObject.SetActive(true);
    }
}
