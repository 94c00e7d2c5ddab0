/*
 * Wraps the object's AudioSource: Play and Stop act only when DEF.gSound_ON is 1, while GetClip
 * and SetVolume always act; SoundButton does nothing.
 */
using UnityEngine;


public class MySound : MonoBehaviour 
{
	public void Play( AudioClip nClip )
	{
		if( DEF.gSound_ON == 1 )
		{
			GetComponent<AudioSource>().clip = nClip;
			GetComponent<AudioSource>().Play();
		}
	}

	public AudioClip GetClip()
	{
		return GetComponent<AudioSource>().clip;
	}
	
	public void Stop()
	{
		if( DEF.gSound_ON == 1 )
		{
			GetComponent<AudioSource>().Stop();
		}
	}

	public void SoundButton()
	{
	}

	public void SetVolume( float nVolume )
	{
		GetComponent<AudioSource>().volume = nVolume;
	}
}
