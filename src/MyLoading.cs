/*
 * Loading popup: Loading() shows a spinner that Update turns 5 degrees about z each frame and
 * blocks closing; Error(msg) stops it and shows the message, after which OnClick_Close hides the
 * popup.
 */
using UnityEngine;

public class MyLoading : MonoBehaviour 
{
	int m_DrawTimer;
	


	bool m_Loading;


	Vector3 m_TempVec;
	public void Loading()
	{
		m_Loading = true;
		m_DrawTimer = 0;

		transform.Find( "loading" ).gameObject.SetActive( true );
		transform.Find( "message" ).gameObject.SetActive( false );
	}
	
	public void Error( string nMsg )
	{
		m_Loading = false;
		
		transform.Find( "loading" ).gameObject.SetActive( false );
		transform.Find( "message" ).gameObject.SetActive( true );
		transform.Find( "message" ).GetComponent<UILabel>().text = nMsg;
	}
	
	public void OnClick_Close()
	{
		if( m_Loading == false )
		{
			gameObject.SetActive( false );
		}
	}
	
	void Awake () 
	{
		m_TempVec.Set( 0 , 0 , 5.0f);
	}
	
	void Update () 
	{
		if( m_Loading )
		{
			DrawLoading();
		}
	}
	
	void DrawLoading()
	{
		transform.Find( "loading" ).transform.Rotate( m_TempVec );
	}


}
