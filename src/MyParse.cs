/*
 * Static event hooks that report screen views to Google Analytics and keep usage counters. Each
 * reporting method finds the scene object named "MyGoogleAnalytice" and calls LogScreen on its
 * GoogleAnalyticsV3 component with a fixed label. Counting methods first increment a DEF counter
 * and call DEF.SAVE(). GameObject.Find sees only active objects, so that object must exist and be
 * active, or the GetComponent call throws. Init, OPEN_POP and GET_ITEM have empty bodies.
 */
using UnityEngine;
using System.Collections.Generic;


public class MyParse
{
	public static Dictionary< string , string > m_Dictionary = new Dictionary< string , string >();


	public static void Init()
	{
	}

	// 무조건 호출되는 화면
	public static void START_GAME()
	{
		// The launch count is saved before logging, so it persists even if the analytics call
		// throws.
		DEF.gTurn_On_Count ++;
		DEF.SAVE();

		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		tGoogle.GetComponent<GoogleAnalyticsV3>().LogScreen( "Logo" );
	}

	// 무조건 호출되는 화면
	public static void RANK_UP()
	{
		// Init has an empty body, so only the screen is logged.
		Init();

		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		tGoogle.GetComponent<GoogleAnalyticsV3>().LogScreen( "Grade Up" );
	}

	public static void OPEN_POP( string nPop )
	{
	}
	
	public static void PLAY()
	{
		// Counts plays without any analytics call.
		DEF.gPlay_Count ++;
		DEF.SAVE();
	}

	public static void GATCHA()
	{
		// Counts gacha draws and saves before logging the "Coin Gatcha" screen.
		DEF.gGatcha_Count ++;
		DEF.SAVE();

		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		tGoogle.GetComponent<GoogleAnalyticsV3>().LogScreen( "Coin Gatcha" );
	}

	public static void GET_ITEM( int nIndex )
	{
	}

	public static void BUY_ITEM( int nIndex )
	{
		// nIndex is not used; every purchase logs the same label.
		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		tGoogle.GetComponent<GoogleAnalyticsV3>().LogScreen( "Buy Character" );
	}

	public static void BUY_COIN( int nIndex )
	{
		// Indexes 0, 1 and 2 map to the three price labels; any other index logs nothing.
		if( nIndex == 0 )
		{
			GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
			tGoogle.GetComponent<GoogleAnalyticsV3>().LogScreen( "1 Dollar" );
		}
		else if( nIndex == 1 )
		{
			GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
			tGoogle.GetComponent<GoogleAnalyticsV3>().LogScreen( "2 Dollar" );
		}
		else if( nIndex == 2 )
		{
			GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
			tGoogle.GetComponent<GoogleAnalyticsV3>().LogScreen( "5 Dollar" );
		}
	}



	public static void CLICK_BUY_COIN( int nIndex )
	{
		// Same mapping as BUY_COIN with a "[Just Click]" prefix, so clicks and purchases are
		// logged under different labels.
		if( nIndex == 0 )
		{
			GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
			tGoogle.GetComponent<GoogleAnalyticsV3>().LogScreen( "[Just Click] 1 Dollar" );
		}
		else if( nIndex == 1 )
		{
			GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
			tGoogle.GetComponent<GoogleAnalyticsV3>().LogScreen( "[Just Click] 2 Dollar" );
		}
		else if( nIndex == 2 )
		{
			GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
			tGoogle.GetComponent<GoogleAnalyticsV3>().LogScreen( "[Just Click] 5 Dollar" );
		}
	}


	public static void SHOW_UNITY_AD( string nFrom )
	{
		DEF.gShow_UnityAD ++;
		DEF.SAVE();

		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		// The caller's nFrom becomes part of the label: nFrom "Result" logs "[UnityAD] Result".
		tGoogle.GetComponent<GoogleAnalyticsV3>().LogScreen( "[UnityAD] " + nFrom );
	}

	public static void ERROR_MAKE_BANNER()
	{
		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		// Logs only; no counter is kept for banner errors.
		tGoogle.GetComponent<GoogleAnalyticsV3>().LogScreen( "[Banner] error banner" );
	}

	public static void SHOW_MY_BANNER()
	{
		// Show events only log; the click events below also increment and save DEF counters.
		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		tGoogle.GetComponent<GoogleAnalyticsV3>().LogScreen( "[Banner] show banner" );
	}

	public static void SHOW_MY_SMART_BANNER()
	{
		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		tGoogle.GetComponent<GoogleAnalyticsV3>().LogScreen( "[Banner] show smart banner" );
	}

	public static void CLICK_MY_BANNER()
	{
		DEF.gClick_MyBanner ++;
		DEF.SAVE();

		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		tGoogle.GetComponent<GoogleAnalyticsV3>().LogScreen( "[Banner] click banner" );
	}

	public static void CLICK_MY_SMART_BANNER()
	{
		// Smart-banner clicks have their own counter, kept apart from plain banner clicks.
		DEF.gClick_MySmartBanner ++;
		DEF.SAVE();

		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		tGoogle.GetComponent<GoogleAnalyticsV3>().LogScreen( "[Banner] click smart banner" );
	}


	public static void CLICK_OFFERWALL()
	{
		// Offerwall clicks and rewards are counted separately, each saved before logging.
		DEF.gClick_Offerwall ++;
		DEF.SAVE();

		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		tGoogle.GetComponent<GoogleAnalyticsV3>().LogScreen( "[Offerwall] click" );
	}

	public static void GET_OFFERWALL_REWARD()
	{
		DEF.gGet_Offerwall ++;
		DEF.SAVE();

		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		tGoogle.GetComponent<GoogleAnalyticsV3>().LogScreen( "[Offerwall] Reward" );
	}


	public static void CLICK_SHARE_GATCHA()
	{
		// The share, rate, intro and social events from here on only log a label and keep no
		// counter.
		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		tGoogle.GetComponent< GoogleAnalyticsV3 >().LogScreen( "[gatcha] share item" );
	}

	public static void CLICK_SHARE_RESULT()
	{
		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		tGoogle.GetComponent< GoogleAnalyticsV3 >().LogScreen( "[Result] go share" );
	}

	


	
	public static void CLICK_POP_RATE()
	{
		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		// Logged under the "[Result]" prefix, same as CLICK_SHARE_RESULT.
		tGoogle.GetComponent< GoogleAnalyticsV3 >().LogScreen( "[Result] go rate ok" );
	}
	







	

	public static void CLICK_MELNEREN_PLUS()
	{
		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		tGoogle.GetComponent< GoogleAnalyticsV3 >().LogScreen( "[Melneren] Google Plus" );
	}
	public static void CLICK_MELNEREN_FACEBOOK()
	{
		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		tGoogle.GetComponent< GoogleAnalyticsV3 >().LogScreen( "[Melneren] melneren facebook" );
	}
	public static void CLICK_MELNEREN_TWIITER()
	{
		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		tGoogle.GetComponent< GoogleAnalyticsV3 >().LogScreen( "[Melneren] melneren twiiter" );
	}
	public static void CLICK_MELNEREN_GOOGLE()
	{
		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		tGoogle.GetComponent< GoogleAnalyticsV3 >().LogScreen( "[Melneren] melneren google" );
	}
	public static void CLICK_MELNEREN_SHARE()
	{
		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		tGoogle.GetComponent< GoogleAnalyticsV3 >().LogScreen( "[Melneren] melneren share" );
	}

	public static void CLICK_MELNEREN_INTRO()
	{
		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		// Intro events share the "[Intro]" prefix so they group together in reports.
		tGoogle.GetComponent< GoogleAnalyticsV3 >().LogScreen( "[Intro] go melneren" );
	}
	public static void CLICK_SHOP_INTRO()
	{
		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		tGoogle.GetComponent< GoogleAnalyticsV3 >().LogScreen( "[Intro] open shop" );
	}
	public static void CLICK_GATCHA_INTRO()
	{
		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		tGoogle.GetComponent< GoogleAnalyticsV3 >().LogScreen( "[Intro] open gatcha" );
	}
	public static void CLICK_MOREGAME_INTRO()
	{
		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		tGoogle.GetComponent< GoogleAnalyticsV3 >().LogScreen( "[Intro] go moregame" );
	}
	public static void CLICK_RATE_INTRO()
	{
		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		tGoogle.GetComponent< GoogleAnalyticsV3 >().LogScreen( "[Intro] go rate" );
	}
	

	public static void CLICK_FACEBOOK()
	{
		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		// Uses the "[Melneren]" prefix like CLICK_MELNEREN_FACEBOOK but a different label, so the
		// two report separately.
		tGoogle.GetComponent< GoogleAnalyticsV3 >().LogScreen( "[Melneren] facebook" );
	}

	public static void CLICK_ENDPOP()
	{
		GameObject tGoogle = GameObject.Find( "MyGoogleAnalytice" );
		tGoogle.GetComponent< GoogleAnalyticsV3 >().LogScreen( "[Endpop] go moregame" );
	}



	
	// Property
	public static int HERO_COUNT
	{
		get
		{
			int tResult = 0;
			// Counts heroes whose DEF.GetHeroOpen value is at least 100 over indexes 0 to
			// DEF.HERO_MAX - 1; values 100, 40 and 250 give 2.
			for( int i = 0 ; i < DEF.HERO_MAX ; i ++ )
			{
				if( DEF.GetHeroOpen( i ) >= 100 )
				{
					tResult ++;
				}
			}
			return tResult;
		}
	}



}
