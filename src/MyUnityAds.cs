/*
 * Initializes Unity Ads with a platform ID and shows a rewarded video from the "rewardedVideoZone"
 * placement, then grants a reward chosen by the FROM value the caller passed. If the placement is
 * not ready, nothing is shown and no reward is given.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class MyUnityAds : MonoBehaviour 
{
	public enum FROM
	{
		RETRY  = 1 , // 게임 재시작 끝나고
			
		GATCHA = 2 ,  // 뽑기 끝날 때
			
		RESULT = 3 ,  // 결과창 끝날 때
			
		IAP = 4  // IAP 광고 끝
	};


	public static int gADFresh = 0;
	
	void Awake () 
	{
		if ( Advertisement.isSupported ) 
		{
			Advertisement.allowPrecache = true;

			// Any platform other than Android initializes with the iOS ID.
			if( Application.platform == RuntimePlatform.Android )
			{
				Advertisement.Initialize ( DEF.ANDROID_UNITY_AD , false);
			}
			else
			{
				Advertisement.Initialize ( DEF.IOS_UNITY_AD , false);
			}
		}
		else
		{
			DEF.DEBUG( "################ UNITY ADS ################ : Platform not supported" );
		}
	}

	public static void ShowUnityAds( FROM nSort )
	{
		if( Advertisement.isReady( "rewardedVideoZone" ) ) 
		{
			Advertisement.Show ("rewardedVideoZone", new ShowOptions
			                    {
				pause = true,																									
				resultCallback = result => 
				{ 
					// The result is only logged; the branch depends on nSort alone: RETRY calls
					// StartRetry, RESULT and IAP open the coin screen with 200 and 120, and GATCHA
					// stores the current ticks in DEF.gFreeGatcha.
					DEF.DEBUG( "################# UNITY AD END #################" + result.ToString() );

					if( nSort == FROM.RETRY )
					{
						GameObject.Find( "UI Root" ).transform.Find( "screen_game" ).GetComponent<screen_game>().StartRetry();
					}
					else if( nSort == FROM.RESULT )
					{
						GameObject.Find( "UI Root" ).transform.Find( "screen_get_coin" ).GetComponent<screen_get_coin>().Open( 200 );
					}
					else if( nSort == FROM.GATCHA )
					{
						screen_gatcha.gUnityAD = true;
						DEF.gFreeGatcha = System.DateTime.Now.Ticks;
						DEF.SAVE();
					}
					else if( nSort == FROM.IAP )
					{
						GameObject.Find( "UI Root" ).transform.Find( "screen_get_coin" ).GetComponent<screen_get_coin>().Open( 120 );
					}
				}});
		}
		else
		{
			DEF.DEBUG( "NOT READY UNITY ADS" );
		}
	}
}
