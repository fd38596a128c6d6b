/*
 * Plays a click sound, then opens the start guide for index 1 or closes it for index -1; any other
 * index only plays the sound.
 */
using UnityEngine;

public class StartGuideBTN : MonoBehaviour {
	
	public int iButtonIndex;
	
	public TutorialManager  _tutorialManager;
	
	void OnClick()
	{
		SetClick();
	}
	void SetClick()
	{
		Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase02);
		switch(iButtonIndex)
		{
		case 1:
				_tutorialManager.ShowStartGuide();
				break;

		case -1: //닫기
				_tutorialManager.HideStartGuide();
				break;
		}
	}
}
