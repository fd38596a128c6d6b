/*
 * Recycles a fixed, Inspector-filled array of objects as a ring buffer. Each spawn method takes
 * the object at iObjectCount, then places, restyles and re-enables it, and advances the index,
 * wrapping to 0 at the end of the array. Nothing tracks whether a slot is still on screen, so once
 * calls outnumber the array length the oldest object is pulled back mid-animation. The methods
 * fetch different components (tweens, UILabel, UISprite, ArrowInfo, pool_child), so a pool's
 * objects must carry whatever its calling method expects.
 */
using UnityEngine;

public class ObjectPool : MonoBehaviour {

	/// <summary>
	/// Must hold at least one element, because index 0 is read before any length check.
	/// </summary>
	public GameObject[] g_Object;
	/// <summary>
	/// Next slot to hand out; with 3 slots successive calls get 0, 1, 2, 0, 1 and so on.
	/// </summary>
	private int iObjectCount;

	/// <summary>
	/// Set by ObjectMake_Arrow to the arrow it just spawned, so a caller can reach that arrow after
	/// the call; it stays until the next arrow spawn.
	/// </summary>
	[HideInInspector]public ArrowInfo _currentArrowInfo;

	private UILabel lbl_UpLabel;

	/// <summary>
	/// For TweenPos.y = 10 the label tweens from y 14.8 to y 23.6, with x and z unchanged. Toggling
	/// off then on makes Unity run OnDisable and OnEnable on its components even if it was already
	/// active, so enable-time behaviour reruns with the new ends and text.
	/// </summary>
	public void EXPLabelMake_ENABLE(float Exp,Vector3 TweenPos)
	{
		GameObject _pool = g_Object[iObjectCount];
		if(_pool != null)
		{
			TweenPosition _tweenPos = _pool.GetComponent<TweenPosition>();
			_tweenPos.from = new Vector3(TweenPos.x,(TweenPos.y+4.8f),TweenPos.z);
			_tweenPos.to 	= new Vector3(TweenPos.x,(TweenPos.y+13.6f),TweenPos.z);
			_pool.SetActive(false);
			UILabel lbl_ExpLabel = _pool.GetComponent<UILabel>();
			lbl_ExpLabel.text = Exp.ToString() + "EXP";
			_pool.SetActive(true);
		}
		iObjectCount++;
		if(iObjectCount >= g_Object.Length)iObjectCount = 0;
	}


	/// <summary>
	/// Keeps local x and z and sets only the height, before the off/on toggle, so the object is
	/// already in place when it re-enables.
	/// </summary>
	public void ObjectMake_ENABLE(float Reset_PosY)
	{
		GameObject _pool = g_Object[iObjectCount];
		if(_pool != null)
		{
			_pool.transform.localPosition = new Vector3(_pool.transform.localPosition.x,Reset_PosY,_pool.transform.localPosition.z);
			_pool.SetActive(false);
			_pool.SetActive(true);
		}
		iObjectCount++;
		if(iObjectCount >= g_Object.Length)iObjectCount = 0;
	}



	/// <summary>
	/// The slot needs a direct child named Sprite, which is switched back on at each use; with
	/// isLocal the coordinates are relative to the slot's parent, otherwise world space.
	/// </summary>
	public void ObjectMake_ITEM(Vector3 makePos,bool isLocal)
	{
		GameObject _pool = g_Object[iObjectCount];
		_pool.transform.Find("Sprite").gameObject.SetActive(true);
		if(_pool != null)
		{
			_pool.SetActive(false);
			_pool.SetActive(true);
		}
		if(isLocal)
		{
			_pool.transform.localPosition = new Vector3(makePos.x, makePos.y, makePos.z);
		}
		else
		{
			_pool.transform.position = new Vector3(makePos.x, makePos.y, makePos.z);
		}
		iObjectCount++;
		if(iObjectCount >= g_Object.Length)iObjectCount = 0;
	}


	/// <summary>
	/// Unlike the item variant, positions the object before the off/on toggle.
	/// </summary>
	public void ObjectMake(Vector3 makePos,bool isLocal)
	{
		GameObject _pool = g_Object[iObjectCount];
		if(isLocal)
		{
				_pool.transform.localPosition = new Vector3(makePos.x, makePos.y, makePos.z);
		}
		else
		{
				_pool.transform.position = new Vector3(makePos.x, makePos.y, makePos.z);
		}
		if(_pool != null)
		{
			_pool.SetActive(false);
			_pool.SetActive(true);
		}
		iObjectCount++;
		if(iObjectCount >= g_Object.Length)iObjectCount = 0;
	}

	/// <summary>
	/// Reparenting under this pool first makes a local position relative to the pool itself;
	/// ArrowReset runs before the toggle restarts the arrow.
	/// </summary>
	public void ObjectMake_Arrow(Vector3 makePos,bool isLocal)
	{
		GameObject _pool = g_Object[iObjectCount];
		_pool.transform.SetParent(transform);
		if(isLocal)
		{
				_pool.transform.localPosition = makePos;
		}
		else
		{
			_pool.transform.position = makePos;
		}
		_pool.transform.localEulerAngles = new Vector3(0f,0f,0f);
		if(_pool != null)
		{
			_currentArrowInfo 	 = _pool.GetComponent<ArrowInfo>();
			_currentArrowInfo.ArrowReset();
			_pool.SetActive(false);
			_pool.SetActive(true);
		}
		
		iObjectCount++;
		if(iObjectCount >= g_Object.Length)iObjectCount = 0;
	}


	/// <summary>
	/// Rewrites only the x and z tween ends to the new local position and keeps the prefab's y
	/// ends. Example: spawned at local (3, 0, 5) with a prefab tween from y 0 to y 10, it runs from
	/// (3, 0, 5) to (3, 10, 5).
	/// </summary>
	public void ObjectMake_tweenPos(Vector3 makePos,bool isLocal)
	{
		GameObject _pool = g_Object[iObjectCount];
		if(_pool != null)
		{
			_pool.SetActive(false);
			_pool.SetActive(true);
		}
		if(isLocal)
		{
				_pool.transform.localPosition = new Vector3(makePos.x, makePos.y, makePos.z);
		}
		else
		{
				_pool.transform.position = new Vector3(makePos.x, makePos.y, makePos.z);
		}

		if(_pool.GetComponent<TweenPosition>() != null)
		{
			TweenPosition _tweenPos 			= _pool.GetComponent<TweenPosition>();
			_tweenPos.from.x 		= _pool.transform.localPosition.x;
			_tweenPos.to.x  		= _pool.transform.localPosition.x;
			_tweenPos.from.z 		= _pool.transform.localPosition.z;
			_tweenPos.to.z 		= _pool.transform.localPosition.z;
			_tweenPos.enabled 	= true;
			_tweenPos.ResetToBeginning();
		}

		iObjectCount++;
		if(iObjectCount >= g_Object.Length)iObjectCount = 0;
	}


	public void ObjectMake_ItemValue(Vector3 makePos,bool isLocal,int itemValue)
	{
		GameObject _pool = g_Object[iObjectCount];
		if(_pool != null)
		{
			_pool.SetActive(false);
			_pool.SetActive(true);
		}
		if(isLocal)
		{
			_pool.transform.localPosition = new Vector3(makePos.x, makePos.y, makePos.z);
		}
		else
		{
			_pool.transform.position = new Vector3(makePos.x, makePos.y, makePos.z);
		}
		iObjectCount++;
		if(iObjectCount >= g_Object.Length)iObjectCount = 0;
	}






	/// <summary>
	/// Moves only the tween's start x and y to the spawn point; its end and start z keep their
	/// prefab values, so the object travels from where it spawned to a fixed destination.
	/// </summary>
	public void ObjectMake_Mine(Vector3 makePos,Vector3 makeRot,bool isLocal)
	{
		GameObject _pool = g_Object[iObjectCount];
		if(_pool != null)
		{
			_pool.SetActive(false);
			_pool.SetActive(true);
		}
		if(isLocal)
		{
				_pool.transform.localPosition = new Vector3(makePos.x, makePos.y, makePos.z);
		}
		else
		{
				_pool.transform.position = new Vector3(makePos.x, makePos.y, makePos.z);
		}
		_pool.transform.localEulerAngles = new Vector3(makeRot.x, makeRot.y, makeRot.z);
		if(_pool.GetComponent<TweenPosition>() != null)
		{
			TweenPosition _tweenPos 			= _pool.GetComponent<TweenPosition>();
			_tweenPos.from.x 		= _pool.transform.localPosition.x;
			_tweenPos.from.y 		= _pool.transform.localPosition.y;
			_tweenPos.enabled 	= true;
			_tweenPos.ResetToBeginning();
		}

		iObjectCount++;
		if(iObjectCount >= g_Object.Length)iObjectCount = 0;
	}

	/// <summary>
	/// Has no null test, so every slot must be assigned.
	/// </summary>
	public void ObjectMake(Vector3 makePos,bool isLocal,Vector3 makeRot)
	{
		GameObject _pool = g_Object[iObjectCount];

		_pool.SetActive(false);

		_pool.SetActive(true);

		if(isLocal)
		{
				_pool.transform.localPosition = new Vector3(makePos.x, makePos.y, makePos.z);
		}
		else
		{
				_pool.transform.position = new Vector3(makePos.x, makePos.y, makePos.z);
		}
		_pool.transform.localEulerAngles = makeRot;

		iObjectCount++;
		if(iObjectCount >= g_Object.Length)iObjectCount = 0;
	}


	/// <summary>
	/// Only activates the slot, so an already active object gets no OnEnable; its tweens are
	/// restarted explicitly with ResetToBeginning. The counter advances midway, but _pool keeps the
	/// same object.
	/// </summary>
	public void ObjectMake_DAMAGELABEL(Vector3 makePos,string damage,string LabelName,bool isLocal,bool isScale)
	{
		GameObject _pool = g_Object[iObjectCount];

		_pool.SetActive(true);

		if(isLocal)
		{
				_pool.transform.localPosition = new Vector3(makePos.x, makePos.y, makePos.z);
		}
		else
		{
				_pool.transform.position = new Vector3(makePos.x, makePos.y, makePos.z);
		}

		iObjectCount++;
		if(iObjectCount >= g_Object.Length)iObjectCount = 0;
		TweenAlpha _tweenAlpha		  = _pool.GetComponent<TweenAlpha>();
		_tweenAlpha.enabled		= true;
		_tweenAlpha.ResetToBeginning();
		
		TweenPosition _tweenPos					= _pool.GetComponent<TweenPosition>();
		_tweenPos.from.x 			= _pool.transform.localPosition.x;
		_tweenPos.to.x  			= _pool.transform.localPosition.x;
		_tweenPos.from.z 			= _pool.transform.localPosition.z;
		_tweenPos.to.z 				= _pool.transform.localPosition.z;
		_tweenPos.enabled  			= true;
		_tweenPos.ResetToBeginning();

		// Only emptiness matters: empty uses the slot's own UILabel, any other value the child
		// named Label_damage.
		if(LabelName == string.Empty)
			lbl_UpLabel = _pool.GetComponent<UILabel>();
		else
			lbl_UpLabel = _pool.transform.Find("Label_damage").gameObject.GetComponent<UILabel>();

		// The non-scaled branch resets the lower gradient to white, clearing any tint left from
		// the slot's last use.
		if(isScale)
		{
			TweenScale _tweenScale      = _pool.GetComponent<TweenScale>();
			_tweenScale.enabled	= true;
			_tweenScale.ResetToBeginning();
			lbl_UpLabel.gradientBottom 			= new Color(1f,0.75f,0f);
		}
		else
		{
			lbl_UpLabel.gradientBottom 			= new Color(1f,1f,1f);
		}

		// Concatenating with string.Empty turns a null damage into empty text.
		lbl_UpLabel.text 			= string.Empty + damage;

	}



	public void ObjectMake_LABEL(Vector3 makePos,bool isLocal)
	{
		GameObject _pool = g_Object[iObjectCount];
		_pool.SetActive(true);
		if(isLocal)
		{
				_pool.transform.localPosition = new Vector3(makePos.x, makePos.y, makePos.z);
		}
		else
		{
				_pool.transform.position = new Vector3(makePos.x, makePos.y, makePos.z);
		}
		iObjectCount++;
		if(iObjectCount >= g_Object.Length)iObjectCount = 0;


		TweenAlpha _tweenAlpha		= _pool.GetComponent<TweenAlpha>();
		_tweenAlpha.enabled				= true;
		_tweenAlpha.ResetToBeginning();
	}


	/// <summary>
	/// makePos.y = 2, StartPos = 1 and EndPos = 5 give a tween from y 3 to y 7.
	/// </summary>
	public void ObjectMake_LABEL_TweenPos(Vector3 makePos,bool isLocal, string str, float StartPos, float EndPos)
	{
		GameObject _pool = g_Object[iObjectCount];
		TweenPosition _tweenPos = _pool.GetComponent<TweenPosition>();
		_tweenPos.from = new Vector3(makePos.x, makePos.y + StartPos, makePos.z);
		_tweenPos.to = new Vector3(makePos.x, makePos.y + EndPos, makePos.z);
		_pool.SetActive(false);
		_pool.SetActive(true);
		if(isLocal)
		{
				_pool.transform.localPosition = new Vector3(makePos.x, makePos.y, makePos.z);
		}
		else
		{
				_pool.transform.position = new Vector3(makePos.x, makePos.y, makePos.z);
		}
		
		iObjectCount++;
		if(iObjectCount >= g_Object.Length)iObjectCount = 0;
		
		UILabel _label 	= _pool.GetComponent<UILabel>();
		_label.text = str;
	}

	public void ObjectMake_LABEL_THUMB(Vector3 makePos,bool _bLocal, string str, int _itemIndex)
	{
		GameObject _pool = g_Object[iObjectCount];
		_pool.SetActive(false);
		_pool.SetActive(true);
		if(_bLocal)
		{
				_pool.transform.localPosition = new Vector3(makePos.x, makePos.y, makePos.z);
		}
		else
		{
				_pool.transform.position = new Vector3(makePos.x, makePos.y, makePos.z);
		}
		iObjectCount++;
		if(iObjectCount >= g_Object.Length)iObjectCount = 0;
		
		UISprite lbl_image = _pool.GetComponent<pool_child >().sprite_Image;

		ItemTable.GetItemSpriteSetting(lbl_image,_itemIndex);

		UILabel _label 	= _pool.GetComponent<UILabel>();
		_label.text = str;
	}


	/// <summary>
	/// Rises from y 7 to y 25 whatever tweenMakePos.y is, and never sets the transform. Types 0, 1
	/// and 2 each set text, start scale and gradient; any other value keeps those from the slot's
	/// previous use.
	/// </summary>
	public void ObjectMake_LABEL_TweenPos(Vector3 tweenMakePos,string str,int iattackType)
	{
		GameObject _pool = g_Object[iObjectCount];
		TweenPosition _tweenPos = _pool.GetComponent<TweenPosition>();
		_tweenPos.from = new Vector3(tweenMakePos.x,7,tweenMakePos.z);
		_tweenPos.to = new Vector3(tweenMakePos.x,(25),tweenMakePos.z);
		_pool.SetActive(false);
		_pool.SetActive(true);
		iObjectCount++;
		if(iObjectCount >= g_Object.Length)iObjectCount = 0;
		
		UILabel _label 	= _pool.GetComponent<UILabel>();
		TweenScale _tweenScale = _label.GetComponent<TweenScale>();
		if(iattackType == 0)
		{
			_label.text = str;
			_tweenScale.ResetToBeginning();
			_tweenScale.enabled = true;
			_tweenScale.from = new Vector3(0.19f,0.19f,0.19f);
			_label.gradientTop = new Color(1f,17f/255f,17f/255f);
			_label.gradientBottom = new Color(241f/255f,1f,0);
		}
		else if(iattackType == 1)
		{
			_label.text = str + "!";
			_tweenScale.ResetToBeginning();
			_tweenScale.enabled = true;
			_tweenScale.from = new Vector3(0.26f,0.26f,0.26f);
			_label.gradientTop = new Color(1f,17f/255f,17f/255f);
			_label.gradientBottom = new Color(140f/255f,0,0);
		}
		else if(iattackType == 2)
		{
			_label.text = "+" + str;
			_tweenScale.ResetToBeginning();
			_tweenScale.enabled = true;
			_tweenScale.from = new Vector3(0.2f,0.2f,0.2f);
			_label.gradientTop = new Color(1f,0,237f/255f);
			_label.gradientBottom = new Color(1f,200f/255f,1f);
		}
	}


	/// <summary>
	/// Matching is case-sensitive; unlisted values take the default scale 0.18 to 0.06.
	/// </summary>
	public void ObjectMake_LABEL_TweenPos_Color_ATAT(Vector3 tweenMakePos,string str,string Textcolor)
	{
		GameObject _pool = g_Object[iObjectCount];
		TweenPosition _tweenPos = _pool.GetComponent<TweenPosition>();
		_tweenPos.from = new Vector3(tweenMakePos.x,(tweenMakePos.y + (6.2f)),tweenMakePos.z);
		_tweenPos.to = new Vector3(tweenMakePos.x,(tweenMakePos.y + (14.9f)),tweenMakePos.z);
		_pool.SetActive(false);
		_pool.SetActive(true);
		iObjectCount++;
		if(iObjectCount >= g_Object.Length)iObjectCount = 0;
		
		UILabel _label 	= _pool.GetComponent<UILabel>();
		_label.text = str;
		
		TweenScale _tweenScale = _label.GetComponent<TweenScale>();

		if(Textcolor == "Cri")
		{
			_tweenScale.from = new Vector3(0.28f,0.28f,0.28f);
			_tweenScale.to = new Vector3(0.073f,0.073f,0.073f);
			_tweenScale.enabled = true;
			_tweenScale.ResetToBeginning();
			
			_label.gradientTop = new Color(1f,17f/255f,17f/255f);
			_label.gradientBottom = new Color(1f,17f/255f,17f/255f);
		}
		else if (Textcolor == "orange" )
		{
			_tweenScale.from = new Vector3(0.024f,0.024f,0.025f);
			_tweenScale.to = new Vector3(0.0276f,0.0276f,0.0276f);
			
			_label.gradientTop = new Color(251f/255f,185f/255f,28f/255f);
			_label.gradientBottom = new Color(251f/255f,185f/255f,28f/255f);
			_tweenScale.enabled = true;
			_tweenScale.ResetToBeginning();
		}
		else if (Textcolor == "fatigue"  )
		{
			_tweenScale.from = new Vector3(0.023f,0.023f,0.023f);
			_tweenScale.to = new Vector3(0.023f,0.023f,0.023f);

			_label.gradientTop = new Color(241f/255f,241f/255f,0f);
			_label.gradientBottom = new Color(241f/255f,241f/255f,0f);
			_tweenScale.enabled = true;
			_tweenScale.ResetToBeginning();
		}
		else if (Textcolor == "green" )
		{
			_tweenScale.from = new Vector3(0.03f,0.03f,0.03f);
			_tweenScale.to = new Vector3(0.05f,0.05f,0.05f);
			
			_label.gradientTop = _label.gradientTop =  new Color(0f,235f/255f,0f);
			_label.gradientBottom = new Color(241f/255f,1f,0f);
			_tweenScale.enabled = true;
			_tweenScale.ResetToBeginning();
		}
		else
		{
			_tweenScale.from = new Vector3(0.18f,0.18f,0.18f);
			_tweenScale.to = new Vector3(0.06f,0.06f,0.06f);
			_tweenScale.enabled = true;
			_tweenScale.ResetToBeginning();
			
			_label.gradientTop = new Color(1f,17f/255f,17f/255f);
			_label.gradientBottom = new Color(241f/255f,1f,0);
		}

		// Runs after the chain above, so red, allred and yellow keep the default scale and replace
		// only the colors.
		if(Textcolor == "red")
		{
			_label.gradientTop = new Color(1f,17f/255f,17f/255f);
			_label.gradientBottom = new Color(241f/255f,1f,0);
		}
		if(Textcolor == "allred")
		{
			_label.gradientTop = new Color(1f,17f/255f,17f/255f);
			_label.gradientBottom = new Color(1f,17f/255f,17f/255f);
		}

		if(Textcolor == "yellow"  )
		{
			_label.gradientTop = new Color(241f/255f,1f,70f/255f);
			_label.gradientBottom = new Color(241f/255f,1f,70f/255f);
		}
	}

	/// <summary>
	/// Slots need a UISprite on the root and a pool_child whose label gets the text.
	/// </summary>
	public void ObjectMake_LABEL_IMAGE(string str_label,string str_spriteName,string str_color)
	{
		GameObject _pool = g_Object[iObjectCount];
		_pool.SetActive(false);
		_pool.SetActive(true);
		iObjectCount++;
		if(iObjectCount >= g_Object.Length)iObjectCount = 0;

		UISprite image = _pool.GetComponent<UISprite>();
		image.spriteName = str_spriteName;
		
		UILabel label 	= _pool.GetComponent<pool_child >().lbl_chilText;
		label.text = str_label;
	}



}
