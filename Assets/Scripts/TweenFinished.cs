/*
 * When TweenFinish is called with OBJ_DISABLE, the object is deactivated according to its UI type.
 * SLEEPING leaves it active, and SCENE also sets the joystick flag back on.
 */
using UnityEngine;

public class TweenFinished : MonoBehaviour
{    
	public enum TWEEN_TYPE
	{
		NONE = 0,
		OBJ_DISABLE,
	}

	public enum UI_TYPE
	{
		NONE,
		SLEEPING,
		SCENE,
	}

	public TWEEN_TYPE _TWEEN_TYPE = TWEEN_TYPE.NONE;
	public UI_TYPE _UI_TYPE = UI_TYPE.NONE;

	public void TweenFinish()
	{
		switch (_TWEEN_TYPE)
		{
			case TWEEN_TYPE.OBJ_DISABLE:
				FinishedSet();
				break;
		}
	}

	void FinishedSet()
	{
		switch (_UI_TYPE)
		{
			case UI_TYPE.NONE:
				gameObject.SetActive(false);
				break;
			case UI_TYPE.SLEEPING:
				break;
			case UI_TYPE.SCENE:
				gameObject.SetActive(false);
				GameManager.m_bJoystickState = true;
				break;
		}
	}
}
