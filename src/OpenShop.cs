/*
 * Hands a shop-open request to the first DonDestroy object found in the loaded scenes.
 */
using System;
using UnityEngine;

public class OpenShop : MonoBehaviour
{
	public void openShop()
	{
		FindObjectOfType<DonDestroy>().OpenShop();
	}
}
