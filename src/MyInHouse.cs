/*
 * Runs a cross-promotion banner and animated icon from a downloaded package list. Awake fetches a
 * platform check URL, and WaitForRequest splits the reply into records of package, store URL and
 * banner URL, fills gBannerData and m_LinkList, and queries the native side about the packages.
 * CheckPackage_Call_From_AndroidLib receives each result string, picks the first usable one as
 * PACKAGE_NAME, and starts LoadBanner once. LoadBanner caches the banner image on disk and shows
 * it when a best score exists. DEF.LOAD marks banner loading as ended, whether by success, error
 * or a ten-second timeout.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Runtime.InteropServices;

public class MyInHouse : MonoBehaviour 
{
	/// <summary>
	/// Returns nothing, so no answer is read from this call here.
	/// </summary>
	[DllImport("__Internal")] private static extern void MyiOSisPackageExisted(string nPackage);

	/// <summary>
	/// Set true only after LoadBanner shows the banner; clicking, closing or a zero best score sets
	/// it false.
	/// </summary>
	public static bool gShowBanner = false;


	private bool m_BannerMake = false;
	

	UISprite m_Icon;	
	GameObject m_Banner;
	Vector3 m_TempVec;


	int m_PADPos;

	// Smart inhouse url
	string SMART_INHOUSE_URL = null;
	/// <summary>
	/// ShowIcon does nothing while this is null; the first result that passes the clicked-list
	/// check sets it.
	/// </summary>
	string PACKAGE_NAME = null;
	
	private string[] m_LinkList;


	/// <summary>
	/// Packages already clicked, from the PlayerPrefs key "Clicked_List"; null when that key is
	/// absent.
	/// </summary>
	private string[] m_ClickedList = null;


	/// <summary>
	/// One row per record: column 0 package, 1 store URL, 2 banner URL. Rows after a record with
	/// too few fields stay null.
	/// </summary>
	public static string[,] gBannerData;


	float m_Frame;
	/// <summary>
	/// Icon animation step: 0 is idle, ShowIcon sets 1 and DrawIcon advances it.
	/// </summary>
	int m_Timer;
	bool m_ClickBanner;
	float gLoadWait;
	private void Awake () 
	{
		m_Icon = transform.Find( "icon" ).GetComponent< UISprite >();
		m_Banner = transform.Find( "Banner" ).gameObject;

		// Only Android and iPhone players send a request; elsewhere DEF.LOAD is left to the
		// ten-second wait in CheckBannerWait.
		if( Application.platform == RuntimePlatform.Android )
		{
			DEF.DEBUG( "Connect : " + DEF.ANDROID_SMART_CHECK_URL );
			WWW www = new WWW( DEF.ANDROID_SMART_CHECK_URL );
			StartCoroutine( WaitForRequest( www ) );
		}
		else if( Application.platform == RuntimePlatform.IPhonePlayer )
		{
			DEF.DEBUG( "Connect : " + DEF.IOS_SMART_CHECK_URL );
			WWW www = new WWW( DEF.IOS_SMART_CHECK_URL );
			StartCoroutine( WaitForRequest( www ) );
		}
		else
		{
			
		}
	}
	void Start()
	{
		HiddenIcon();
	}

	
	
	
	IEnumerator WaitForRequest( WWW www )  
	{  
		yield return www;  
		
		// check for errors  
		if (www.error == null)  
		{
			DEF.DEBUG("WWW Ok! Smart InHouse Packet: " + www.text);  

			try
			{
				PACKAGE_NAME = null;
				SMART_INHOUSE_URL = null;

				m_ClickedList = null;

				if( PlayerPrefs.HasKey( "Clicked_List" ) )
				{
					string tClicked = PlayerPrefs.GetString( "Clicked_List" );

					DEF.DEBUG( "############## 1. GET PACKAGE CLICKED LIST ############# [" + tClicked + "]" );

					// package$package$package
					m_ClickedList = tClicked.Split( '$' );
				}
				else
				{
					DEF.DEBUG( "############## HAVE NOT CLICKED LIST #############" );
				}



				// Spaces and line feeds are stripped before splitting so they cannot end up inside
				// package names or URLs.
				string tPacket = www.text.Replace( " ", string.Empty );
				tPacket = tPacket.Replace( "\n", string.Empty );
				DEF.DEBUG( "WWW Ok! Smart InHouse Re Packet: " + tPacket );

				// An empty reply marks loading done but still reaches the split, which yields one
				// empty record that stops the loop at the break.
				if( tPacket.Length < 1 )
				{
					Debug.Log("[MyInHouse] ################### Data Empty " + www.error );
					DEF.LOAD = true;
				}
				
				// Example: "a+s1+b1$c+s2+b2" gives two records; a trailing "$" adds an empty
				// record that ends the loop through the break.
				m_LinkList = tPacket.Split( '$' );

				gBannerData = new string[ m_LinkList.Length , 3 ];

				for( int i = 0 ; i < m_LinkList.Length ; i ++ )
				{
					DEF.DEBUG( "PACKAGE : " + m_LinkList[ i ] );

					string[] tLine = m_LinkList[ i ].Split( '+' );
					if( tLine.Length < 3 )
					{
						Debug.Log("[MyInHouse] ################### break " );
						break;
					}

					gBannerData[ i , 0 ] = tLine[ 0 ];
					gBannerData[ i , 1 ] = tLine[ 1 ];
					gBannerData[ i , 2 ] = tLine[ 2 ];
					Debug.Log("[MyInHouse] ################### " + i );

					if( Application.platform == RuntimePlatform.Android )
					{
						// On Android only packages starting with "com" are queried; iOS queries
						// every record.
						if( gBannerData[ i , 0 ].StartsWith( "com" ) )
						{
							MyAndroidPlugin.GetInstance().CallJavaFunc( "isPackageExisted" , gBannerData[ i , 0 ] );
						}
					}
					else if( Application.platform == RuntimePlatform.IPhonePlayer )
					{
						MyiOSisPackageExisted( gBannerData[ i , 0 ] );
					}
				}
			}
			catch( Exception e )
			{
				Debug.Log("[MyInHouse] ################### Exception : " + e.ToString() );
				DEF.LOAD = true;
			}
		}  
		else 
		{  
			Debug.Log("[MyInHouse] ################### WWW Error: "+ www.error);  
			DEF.LOAD = true;
		}  
	}


	bool FindPackage_FromClickList( string nPackage )
	{
		// Exact, case-sensitive match; the empty entry left after the trailing "$" matches no
		// non-empty package.
		if( m_ClickedList == null ) return false;
		
		for( int i = 0 ; i < m_ClickedList.Length ; i ++ )
		{
			if( m_ClickedList[ i ] == nPackage )
			{
				return true;
			}
		}

		return false;
	}
	void Update () 
	{
		DrawIcon();

		if( m_Banner.activeSelf )
		{
			if( DEF.gBACKKEY == true )
			{
				DEF.gBACKKEY = false;

				OnClick_BannerClose();
			}
		}

	}
	
	void DrawIcon()
	{
		CheckBannerWait();

		if( m_Timer > 0 )
		{
			// The icon advances one step each time more than 0.03 seconds have built up, not once
			// per frame.
			m_Frame += Time.deltaTime;
			if( m_Frame > 0.03f ) m_Frame = 0f;
			else return;
			
			if( m_Timer > 0 )
			{
				m_Timer ++;
				if( m_Timer < 7 )
				{
					// Steps 2 to 6 slide the icon right 40 units each, from -275 to -115 with
					// m_PADPos at 0.
					m_TempVec.Set( -315 + ( 40 * ( m_Timer - 1 ) ) - m_PADPos , 290f , 0f );
				}
				else if( m_Timer < 9 )
				{
					// Steps 7 and 8 pull it back 5 units each, to -120 and -125.
					m_TempVec.Set( -115 - ( 5 * ( m_Timer - 6 ) ) - m_PADPos , 290f , 0f );
				}
				else
				{
					// From step 9 the position holds and the sprite changes every four steps: 9 to
					// 11 smartbanner3, 12 to 15 smartbanner4, 16 to 19 smartbanner1.
					int tImgIndex = ( m_Timer / 4 ) % 4;
					
					if( tImgIndex == 0 ) m_Icon.spriteName = "smartbanner1";
					else if( tImgIndex == 1 ) m_Icon.spriteName = "smartbanner2";
					else if( tImgIndex == 2 ) m_Icon.spriteName = "smartbanner3";
					else if( tImgIndex == 3 ) m_Icon.spriteName = "smartbanner4";
				}
				m_Icon.transform.localPosition = m_TempVec;
			}
		}
	}
	
	public void HiddenIcon()
	{
		m_Icon.gameObject.SetActive( false );
	}

	public void ShowIcon()
	{
		// Needs a selected package and a hidden icon, so calling again while the icon shows does
		// not restart the animation.
		if( PACKAGE_NAME != null && m_Icon.gameObject.activeSelf == false )
		{
			m_Icon.gameObject.SetActive( true );
			m_Timer = 1;

			MyParse.SHOW_MY_SMART_BANNER();
		}
	}

	public void OnClick_Banner()
	{
		gShowBanner = false;
		
		MyParse.CLICK_MY_BANNER();

		MyAllPlugin.GetInstance().OpenAppStore( DEF.BANNER_URL , DEF.BANNER_URL );		
	}

	public void OnClick_BannerClose()
	{
		gShowBanner = false;

		transform.Find( "Banner" ).gameObject.SetActive( false );
	}

	public void OnClick_SmartBanner()
	{
		if( m_Icon.gameObject.activeSelf )
		{
			MyParse.CLICK_MY_SMART_BANNER();
			
			MyAllPlugin.GetInstance().OpenAppStore( SMART_INHOUSE_URL , SMART_INHOUSE_URL );
			m_ClickBanner = true;
			
			HiddenIcon();


			// Appends the package to the saved list: with "a$" stored and package b, the new value
			// is "a$b$".
			string tClickedList = PACKAGE_NAME + "$";

			if( PlayerPrefs.HasKey( "Clicked_List" ) )
			{
				tClickedList = PlayerPrefs.GetString( "Clicked_List" );
				tClickedList = tClickedList + PACKAGE_NAME + "$";
			}

			DEF.DEBUG( "############## MAKE CLICKED LIST ############# " + tClickedList );

			PlayerPrefs.SetString( "Clicked_List" , tClickedList );
		}
	}


	void CheckBannerWait()
	{
		// Counts only while loading is unfinished; once any path sets DEF.LOAD, the timer stops.
		if( DEF.LOAD == false )
		{
			gLoadWait += Time.deltaTime;
			if( gLoadWait > 10f )
			{
				DEF.LOAD = true;
				
				DEF.DEBUG( "[MyInHouse] ############## NO MORE WAIT BANNER ############# " );
			}
		}
	}


	
	// AndroidPlugIn에서 호출한다네
	void CheckPackage_Call_From_AndroidLib( string nResult )
	{
		// Results beginning with "installed" are ignored; anything else is taken as a package
		// name.
		if( nResult.StartsWith( "installed" ) )
		{
			DEF.DEBUG( "############## PACKAGE Already Installed !!!!! ############# " + nResult );
		}
		else 
		{
			// Once PACKAGE_NAME is set, later results are ignored.
			if( PACKAGE_NAME == null )
			{
				if( FindPackage_FromClickList( nResult ) == false )
				{
					PACKAGE_NAME = nResult;
					SMART_INHOUSE_URL = GetUrl_By_Package( PACKAGE_NAME );
					
					
					DEF.DEBUG( "############## SMART INHOUSE SELECT START #############" );
					DEF.DEBUG( "PACKAGE_NAME : " + PACKAGE_NAME );
					DEF.DEBUG( "SMART_INHOUSE_URL : " + SMART_INHOUSE_URL );
					DEF.DEBUG( "############## SMART INHOUSE SELECT END #############" );
				}
				else
				{
					DEF.DEBUG( "############## PACKAGE Already Clicked !!!!! ############# " + nResult );
				}
				
				
				// The download starts for the first result reaching here, whether or not that
				// package was already clicked.
				if( m_BannerMake == false )
				{
					m_BannerMake = true;
					
					DEF.BANNER_URL = GetUrl_By_Package( nResult );
					string tBannerUrl = GetBannerUrl_By_Package( nResult );
					
					StartCoroutine( LoadBanner( nResult , tBannerUrl ) );
				}
			}
		}
	}

	IEnumerator LoadBanner( string nPackage , string nBannerURL )
	{
		DEF.DEBUG( "[MyInHouse] ################### Banner Download Start!!" );

		string tDataPath = Application.persistentDataPath;
		string tFileName = tDataPath + "/" + nPackage + ".jpg";
		if( System.IO.File.Exists( tFileName ) )
		{
			DEF.DEBUG( "[MyInHouse] ################### Banner Load From FILE" );

			byte[] bytes = System.IO.File.ReadAllBytes( tFileName );

			// LoadImage resizes the texture to the decoded image, so 1024 by 1024 is only a
			// starting size.
			Texture2D texTmp = new Texture2D( 1024 , 1024 , TextureFormat.RGB24 , false );
			texTmp.LoadImage(bytes);
			bytes = null;

			transform.Find( "Banner" ).GetComponent<UITexture>().mainTexture = texTmp;
		}
		else
		{
			DEF.DEBUG( "[MyInHouse] ################### Banner Load From WWW ( and make file )" );

			WWW www = new WWW( nBannerURL );
			yield return www;

			// A failed download is neither shown nor cached, so the next run asks again.
			if( www.error != null )
			{
				DEF.LOAD = true;
				yield break;
			}
			
			Texture2D texTmp = new Texture2D( 1024 , 1024 , TextureFormat.RGB24 , false );
			www.LoadImageIntoTexture( texTmp );

			transform.Find( "Banner" ).GetComponent<UITexture>().mainTexture = texTmp;

			// The downloaded image is re-encoded as JPEG under the package name, so later runs
			// take the file branch.
			byte[] rawImage = texTmp.EncodeToJPG();
			System.IO.File.WriteAllBytes( tFileName , rawImage );
			rawImage = null;
		}
		DEF.DEBUG( "[MyInHouse] ################### Banner Download End!! " + DEF.GetScore() );
		
		// The banner is shown only to players whose best score is above zero.
		if( DEF.gBestScore > 0 )
		{
			gShowBanner = true;
			transform.Find( "Banner" ).gameObject.SetActive( true );
			MyParse.SHOW_MY_BANNER();
		}
		else
		{
			gShowBanner = false;
			transform.Find( "Banner" ).gameObject.SetActive( false );
		}
		
		DEF.LOAD = true;
	}

	string GetUrl_By_Package( string nPackage)
	{
		// The "+" in the prefix test makes the match exact: package "com.a" does not match a
		// record for "com.ab".
		for( int i = 0 ; i < m_LinkList.Length ; i ++ )
		{
			// The first entry whose package field is nPackage wins. If none matches, a placeholder
			// string is returned instead of a URL.
			if( m_LinkList[ i ].StartsWith( nPackage + "+" ) )
			{
				
				string[] tLine = m_LinkList[ i ].Split( '+' );

				DEF.DEBUG( "[MyInHouse] ################### GetUrl_By_Package : " + tLine[ 1 ] );

				return tLine[ 1 ];
			}
		}

		return "error_url";
	}


	string GetBannerUrl_By_Package( string nPackage)
	{
		// Same exact-prefix search as GetUrl_By_Package, returning the third field.
		for( int i = 0 ; i < m_LinkList.Length ; i ++ )
		{
			if( m_LinkList[ i ].StartsWith( nPackage + "+" ) )
			{
				
				string[] tLine = m_LinkList[ i ].Split( '+' );

				DEF.DEBUG( "[MyInHouse] ################### GetBannerUrl_By_Package : " + tLine[ 2 ] );

				return tLine[ 2 ];
			}
		}

		return "error_banner_url";
	}
}
