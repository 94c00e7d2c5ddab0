/*
 * Lazily created ad singleton whose InHouseAD passes a campaign name straight to the Igaworks
 * promotion display.
 */
using UnityEngine;

using LitJson;

public class MyIgawAD : MonoBehaviour
{
	private static MyIgawAD _instance;

	public static MyIgawAD GetInstance()
	{
		// Created on first call under a GameObject named after the class.
		if(_instance == null) _instance = new GameObject("MyIgawAD").AddComponent<MyIgawAD>();
		return _instance;
	}

	void Start()
	{
	}

	void Update()
	{
	}

	void OnDestroy()
	{
	}

	public void ShowInterstitialAD()
	{
	}

	public void ShowPopAD()
	{
	}

	public void ShowEndAD()
	{
	}

	#region MY AD //////////////////////////////////////////////////////////////////

	public void InHouseAD(string nCampain)
	{
		IgaworksUnityPluginAOS.Promotion.showAD(nCampain);
	}

	#endregion
}
