/*
 * Sits on a panel object and runs that panel's manager initializer each time the object is
 * enabled, chosen by the configured type. NONE and GRILLCOOK do nothing. Training also shows the
 * gem counter.
 */
using UnityEngine;

public class UIOnEnableManager : MonoBehaviour {
	public MANAGER_TYPE _MANAGER_TYPE;
	public UICraftStandMng _UICraftStandMng;
	public UIKilnManager _UIKilnManager;
	public UICookMng _UICookMng;
	public UILoomManager _UILoomMng;
	public UITrainingManager _trainingManager;

	public enum MANAGER_TYPE {		
		NONE = 0,
		CRAFT_STAND = 1,
		KILN = 2,
		COOK = 3,
		GRILLCOOK = 4,
		LOOM = 5,
		TRAINING = 6
	}

	void OnEnable() {
		switch (_MANAGER_TYPE) {
		case MANAGER_TYPE.CRAFT_STAND:			
			_UICraftStandMng.CraftStandInit ();
			break;
		case MANAGER_TYPE.COOK:			
			_UICookMng.OnEnableInit ();
			break;
		case MANAGER_TYPE.KILN:
			_UIKilnManager.KilnInit ();			
			break;
		case MANAGER_TYPE.LOOM:			
			_UILoomMng.LoomInit ();
			break;
		case MANAGER_TYPE.TRAINING:
			_trainingManager.InitUI();
			// Relies on the static UIManager instance having been set in its Awake.
			UIManager._uiManager.ShowGem ();
			break;
		}
	}

	void OnDisable() {
		switch (_MANAGER_TYPE) {
		case MANAGER_TYPE.TRAINING:			
			// Only the training panel reacts to being disabled, by sliding the gem counter away.
			UIManager._uiManager.HideGem ();
			break;
		}
	}
}
