/*
 * Plays clips through one AudioSource, immediately or after a delay, and mutes or unmutes it along
 * with every non-null source in BuildManager.lst_AudioBuild.
 */
using UnityEngine;
using System.Collections;

public class Sound_Effect : MonoBehaviour 
{
	private static Sound_Effect _instance = null;	
	
	public AudioSource _audioSource;

	public int index;

	/// <summary>
	/// WaitForSeconds uses scaled time, so the clip waits while Time.timeScale is 0.
	/// </summary>
	IEnumerator _Delay_SOUNDPLAY_EFFECT(AudioClip _clip ,float _time)
	{
		yield return new WaitForSeconds(_time);
		PlaySound(_clip);
	}

	public void SOUNDPLAY_EFFECT(AudioClip _clip)
	{
		PlaySound(_clip);
	}

	public void SOUNDPLAY_EFFECT(AudioClip _clip ,float _time)
	{
		StartCoroutine(_Delay_SOUNDPLAY_EFFECT(_clip,_time));			
	}



	public void SOUNDEFFECT_ON()
	{
		_audioSource.volume = 1;
		for(int i = 0; i < BuildManager.lst_AudioBuild.Count; i++)
		{
			if(BuildManager.lst_AudioBuild[i] != null)
			{
				BuildManager.lst_AudioBuild[i].volume = 1f;
			}
		}
	}

	public void SOUNDEFFECT_OFF()
	{
		_audioSource.volume = 0;
		
		for(int i = 0; i < BuildManager.lst_AudioBuild.Count; i++ )
		{
			if(BuildManager.lst_AudioBuild[i] != null)
			{
				BuildManager.lst_AudioBuild[i].volume = 0f;
			}
		}
	}

	private void PlaySound(AudioClip _clip)
	{	
		_audioSource.clip = _clip;
		// PlayOneShot lets clips overlap instead of cutting one another off.
		_audioSource.PlayOneShot(_clip);
	}
}
