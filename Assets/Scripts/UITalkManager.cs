/*
 * Runs the two NPC conversations tied to research quests. ShowTalk starts a coroutine that picks
 * text by NPC index, quest state (0, 1, or any other value such as the 2 set on exit) and step. It
 * then tweens SampleString toward that text with HOTween, waits, and reveals the next,
 * confirm/cancel or exit buttons. Update copies SampleString into the detail label every frame.
 * TalkConfirm moves a quest from state 0 to 1, and TalkExit gives the reward and moves it from 1
 * to 2 when enough items are held. CameraZoomIn and CameraZoomOut bracket the talk, clearing and
 * restoring the joystick flag and camera pose.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class UITalkManager : MonoBehaviour {

	public GameManager _gameManager;

	public GameObject g_TalkBox;

	public GameObject g_NextBTN;
	public GameObject g_ConfirmBTN;
	public GameObject g_CancelBTN;
	public GameObject g_ExitBTN;

	public UILabel lbl_TalkName;
	public UILabel lbl_TalkDetail;

	/// <summary>
	/// HOTween reaches this field through the name string "SampleString", so renaming it also
	/// requires changing every Prop call that names it.
	/// </summary>
	public string SampleString;

	// For Typing Effect
	public void ShowTalk(int _talkIndex, int _talkStep ){
		// Returns at once; the text and buttons change over the following seconds inside the
		// coroutine.
		StartCoroutine( _showTalk( _talkIndex, _talkStep) );
	}

	IEnumerator _showTalk( int _talkIndex, int _talkStep )
	{
		if(!g_TalkBox.activeSelf){
			g_TalkBox.SetActive(true);
		}

		// The next, confirm and cancel buttons are hidden before the text starts, and each branch
		// reveals its own buttons only after its wait ends.
		if(g_NextBTN.activeSelf)
			g_NextBTN.SetActive(false);
		
		if(g_ConfirmBTN.activeSelf)
			g_ConfirmBTN.SetActive(false);
		
		if(g_CancelBTN.activeSelf)
			g_CancelBTN.SetActive(false);

		string tempString = string.Empty;
		// SampleString is cleared so the new line tweens from empty rather than from the previous
		// text.
		SampleString = string.Empty;

		// The player faces _currectReseachInfo and that object faces the player, so it must be set
		// before a talk starts.
		MyCharacter _myCharacter = MyCharacter._myCharacter;

		// A talk index other than these two cases shows the box with empty text and reveals no
		// buttons.
		switch( _talkIndex ){

		case UIResearchMng.RSC_RECIPE_NPC_FIREMAN_1:		// 조나단 NPC
			lbl_TalkName.text = "조나단";

			if( UIResearchMng.m_iResearch_State_Index[UIResearchMng.RSC_RECIPE_NPC_FIREMAN_1] == 0 ){ // 연구가 없을 때
				if( _talkStep == 1){
					// The two LookAt calls turn the player and the talk target toward each other.
					// Resetting X and Z to 0 keeps only the Y angle, so neither tilts up or down.
					_myCharacter._baseCharacterTransform.LookAt(_myCharacter._currectReseachInfo.transform);
					_myCharacter._baseCharacterTransform.localEulerAngles = new Vector3(0, _myCharacter._baseCharacterTransform.localEulerAngles.y, 0 );
					_myCharacter._currectReseachInfo.transform.LookAt(_myCharacter._baseCharacterTransform);
					_myCharacter._currectReseachInfo.transform.localEulerAngles = new Vector3(0, _myCharacter._currectReseachInfo.transform.localEulerAngles.y, 0 );
					// CameraZoomIn clears GameManager.m_bJoystickState, which stays off until a
					// cancel, confirm or exit zooms out.
					CameraZoomIn( _talkIndex );

					float textDuration = 3.5f;
					tempString = "이게 얼마만에 만나는 사람인지 모르겠습니다!\n보다시피 지금 도움이 필요합니다..\n늑대한테 쫓기다가 모든 것을 잃어버렸습니다.";
					
					HOTween.To(this, textDuration, new TweenParms().Prop("SampleString", tempString).Ease(EaseType.Linear));
					// The wait is the tween time plus 0.2 seconds, 3.7 seconds in all, so the Next
					// button appears after the text has finished.
					yield return new WaitForSeconds( textDuration+0.2f );
					
					
					g_NextBTN.SetActive(true);
					
				}else if( _talkStep ==2){
					float textDuration = 3.5f;
					tempString = "그래서 당장 무기가 필요할거같은데,\n동굴에 서식하는 독거미에게 \"독침 4개\"만 구해다 주시겠습니까?\n이 섬에 도움이 될만한 지도를 드리겠습니다..";
					
					HOTween.To(this, textDuration, new TweenParms().Prop("SampleString", tempString).Ease(EaseType.Linear));
					yield return new WaitForSeconds(textDuration+0.2f );
					
					// Confirm and cancel appear together; UITalkBTN sends them to TalkConfirm and
					// TalkCancel.
					g_ConfirmBTN.SetActive(true);
					g_CancelBTN.SetActive(true);
				}
			}else if( UIResearchMng.m_iResearch_State_Index[UIResearchMng.RSC_RECIPE_NPC_FIREMAN_1] == 1 ){ // 연구가 진행 중일 때
				
				if( _talkStep == 1){
					_myCharacter._baseCharacterTransform.LookAt(_myCharacter._currectReseachInfo.transform);
					_myCharacter._baseCharacterTransform.localEulerAngles = new Vector3(0, _myCharacter._baseCharacterTransform.localEulerAngles.y, 0 );
					_myCharacter._currectReseachInfo.transform.LookAt(_myCharacter._baseCharacterTransform);
					_myCharacter._currectReseachInfo.transform.localEulerAngles = new Vector3(0, _myCharacter._currectReseachInfo.transform.localEulerAngles.y, 0 );
					CameraZoomIn( _talkIndex );
										
					// At least 4 of item 6052 selects the thank-you line, the same count TalkExit
					// requires before taking the items. With 3, the shortage line shows and exit
					// gives nothing.
					if(ItemData.GetItemIndex(6052) >= 4){
						tempString = "빨리 구해주셨군요,\n감사합니다. 약속대로 지도를 드리겠습니다";
					}else{
						tempString = "아직 독침이 모자랍니다.\n이 정도로는 어떤 것도 만들 수 없어요";
					}
					
					// This tween has no extra 0.2 second margin, so the exit button appears right
					// as the text ends.
					HOTween.To(this, 2.2f, new TweenParms().Prop("SampleString", tempString).Ease(EaseType.Linear));
					yield return new WaitForSeconds( 2.2f );
					
					g_ExitBTN.SetActive(true);
				}
								
			}else if( _talkStep == 1){
				_myCharacter._baseCharacterTransform.LookAt(_myCharacter._currectReseachInfo.transform);
				_myCharacter._baseCharacterTransform.localEulerAngles = new Vector3(0, _myCharacter._baseCharacterTransform.localEulerAngles.y, 0 );
				_myCharacter._currectReseachInfo.transform.LookAt(_myCharacter._baseCharacterTransform);
				_myCharacter._currectReseachInfo.transform.localEulerAngles = new Vector3(0, _myCharacter._currectReseachInfo.transform.localEulerAngles.y, 0 );
				CameraZoomIn( _talkIndex );

				tempString = "이 섬은 뭔가 불길해..";

				HOTween.To(this, 0.4f, new TweenParms().Prop("SampleString", tempString).Ease(EaseType.Linear));
				yield return new WaitForSeconds( 0.4f );

				g_ExitBTN.SetActive(true);
			}
			
			break;

		case UIResearchMng.RSC_RECIPE_NPC_TOURIST_1:		// NPC 리샤

			lbl_TalkName.text = "리샤";
						
			// Same structure as the first NPC, with its own quest state entry and a camera height
			// chosen in CameraZoomIn.
			if( UIResearchMng.m_iResearch_State_Index[UIResearchMng.RSC_RECIPE_NPC_TOURIST_1] == 0 ){ // 연구가 없을 때
				if( _talkStep == 1){
					_myCharacter._baseCharacterTransform.LookAt(_myCharacter._currectReseachInfo.transform);
					_myCharacter._baseCharacterTransform.localEulerAngles = new Vector3(0, _myCharacter._baseCharacterTransform.localEulerAngles.y, 0 );
					_myCharacter._currectReseachInfo.transform.LookAt(_myCharacter._baseCharacterTransform);
					_myCharacter._currectReseachInfo.transform.localEulerAngles = new Vector3(0, _myCharacter._currectReseachInfo.transform.localEulerAngles.y, 0 );
					CameraZoomIn( _talkIndex );
					
					float textDuration = 3.5f;
					tempString = "에취.. 도와주세요..\n심한 독감에 걸려 사냥조차 하기 어려워졌어요..";
					HOTween.To(this, textDuration, new TweenParms().Prop("SampleString", tempString).Ease(EaseType.Linear));
					yield return new WaitForSeconds( textDuration+0.2f );
					
					
					g_NextBTN.SetActive(true);
					
				}else if( _talkStep ==2){
					float textDuration = 3.5f;
					tempString = "따듯한 요리를 먹으면 좀 괜찮아질 거 같은데..\n\"코코넛스테이크\" 요리가 너무 먹고 싶어요\n에취.. 염치없지만 2개만 부탁드려도 될까요?";
					HOTween.To(this, textDuration, new TweenParms().Prop("SampleString", tempString).Ease(EaseType.Linear));
					yield return new WaitForSeconds(textDuration+0.2f );
					
					g_ConfirmBTN.SetActive(true);
					g_CancelBTN.SetActive(true);
				}
			}else if( UIResearchMng.m_iResearch_State_Index[UIResearchMng.RSC_RECIPE_NPC_TOURIST_1] == 1 ){ // 연구가 진행 중일 때
				
				if( _talkStep == 1){
					_myCharacter._baseCharacterTransform.LookAt(_myCharacter._currectReseachInfo.transform);
					_myCharacter._baseCharacterTransform.localEulerAngles = new Vector3(0, _myCharacter._baseCharacterTransform.localEulerAngles.y, 0 );
					_myCharacter._currectReseachInfo.transform.LookAt(_myCharacter._baseCharacterTransform);
					_myCharacter._currectReseachInfo.transform.localEulerAngles = new Vector3(0, _myCharacter._currectReseachInfo.transform.localEulerAngles.y, 0 );
					CameraZoomIn( _talkIndex );
					
					// At least 2 of item 5015 selects the reward line; TalkExit uses the same
					// count of 2.
					if(ItemData.GetItemIndex(5015) >= 2){
						tempString = "당신의 요리는 최고에요!\n어디에 사용될지는 모르겠지만 보답으로 이 열쇠를 드릴게요!\n행운을 빌어요";
					}else{
						tempString = "코코넛스테이크가 너무 먹고싶어요..\n2개만 만들어주실 수 있나요?";
					}
					
					HOTween.To(this, 2.3f, new TweenParms().Prop("SampleString", tempString).Ease(EaseType.Linear));
					yield return new WaitForSeconds( 2.3f );
					
					g_ExitBTN.SetActive(true);
				}
				
			}else if( _talkStep == 1){
				_myCharacter._baseCharacterTransform.LookAt(_myCharacter._currectReseachInfo.transform);
				_myCharacter._baseCharacterTransform.localEulerAngles = new Vector3(0, _myCharacter._baseCharacterTransform.localEulerAngles.y, 0 );
				_myCharacter._currectReseachInfo.transform.LookAt(_myCharacter._baseCharacterTransform);
				_myCharacter._currectReseachInfo.transform.localEulerAngles = new Vector3(0, _myCharacter._currectReseachInfo.transform.localEulerAngles.y, 0 );
				CameraZoomIn( _talkIndex );

				tempString = "이러한 생존능력이 비밀병기에 어떤 도움이 된다는거지?";

				HOTween.To(this, 0.5f, new TweenParms().Prop("SampleString", tempString).Ease(EaseType.Linear));
				yield return new WaitForSeconds( 0.5f );

				g_ExitBTN.SetActive(true);
			}
			
			break;
		}
		
		yield return null;
	}
	
	void Update(){
		updateTalk();
	}
	
	/// <summary>
	/// StartCoroutine runs the body up to its first yield at once, so the label is updated in the
	/// same frame the tween changes SampleString.
	/// </summary>
	void updateTalk(){
		StartCoroutine( _updateTalk() );
	}

	IEnumerator _updateTalk()
	{
		lbl_TalkDetail.text = SampleString;
		yield return null;
	}

	/// <summary>
	/// Confirm accepts a quest only from state 0; at any later state it just closes the box and
	/// zooms out.
	/// </summary>
	public void TalkConfirm( int _talkIndex ){
		g_TalkBox.SetActive(false);
		CameraZoomOut();

		switch( _talkIndex ){
		case UIResearchMng.RSC_RECIPE_NPC_FIREMAN_1:		// 조나단 NPC
			if( UIResearchMng.m_iResearch_State_Index[UIResearchMng.RSC_RECIPE_NPC_FIREMAN_1] == 0 ){				
				// The new state 1 is written to both the array entry and RSC_STATE_INDEX_31, so
				// both hold the same value.
				UIResearchMng.m_iResearch_State_Index[UIResearchMng.RSC_RECIPE_NPC_FIREMAN_1] = 1;				
				UIResearchMng.RSC_STATE_INDEX_31 = UIResearchMng.m_iResearch_State_Index[UIResearchMng.RSC_RECIPE_NPC_FIREMAN_1];				
				UIManager._uiManager._uiPhoneManager.SetPhoneMainGo();                
                UIManager._uiManager._uiPhoneManager.SetMemoNoticeImage(UIResearchMng.RSC_RECIPE_NPC_FIREMAN_1);
            }
			break;
		case UIResearchMng.RSC_RECIPE_NPC_TOURIST_1:		// NPC 리샤
			if( UIResearchMng.m_iResearch_State_Index[UIResearchMng.RSC_RECIPE_NPC_TOURIST_1] == 0 ){				
				UIResearchMng.m_iResearch_State_Index[UIResearchMng.RSC_RECIPE_NPC_TOURIST_1] = 1;				
				UIResearchMng.RSC_STATE_INDEX_41 = UIResearchMng.m_iResearch_State_Index[UIResearchMng.RSC_RECIPE_NPC_TOURIST_1];				
				UIManager._uiManager._uiPhoneManager.SetPhoneMainGo();                
                UIManager._uiManager._uiPhoneManager.SetMemoNoticeImage(UIResearchMng.RSC_RECIPE_NPC_TOURIST_1);
            }
			break;
		}

	}

	/// <summary>
	/// Cancel leaves the quest state unchanged, so talking again starts from step 1 of the same
	/// branch.
	/// </summary>
	public void TalkCancel( int _talkIndex ){
		g_TalkBox.SetActive(false);
		CameraZoomOut();
	}

	/// <summary>
	/// Exit always closes the box and restores the camera. It gives the reward only when the quest
	/// is in state 1 and enough items are held: 4 of item 6052 or 2 of item 5015.
	/// </summary>
	public void TalkExit( int _talkIndex ){

		g_TalkBox.SetActive(false);
		CameraZoomOut();

		int _itemConsume = 0;

		switch( _talkIndex ){
		case UIResearchMng.RSC_RECIPE_NPC_FIREMAN_1:		// 조나단 NPC
			_itemConsume = 4;
			if( UIResearchMng.m_iResearch_State_Index[UIResearchMng.RSC_RECIPE_NPC_FIREMAN_1] == 1 && ItemData.GetItemIndex(6052) >= _itemConsume ){ // 연구가 진행 중일 때
				// The drop text shows first, then 4 items are taken from both the item count and
				// the inventory; for example, 6 held leaves 2.
				_gameManager._itemManager.ItemDropText( "지도 획득!", 31);
				
				ItemData.SetItemIndex(6052, ItemData.GetItemIndex(6052)-_itemConsume );
				InventoryData.SetDeclineItemAmountInventory( 6052, _itemConsume );
				
				// State 2 makes later talks with this NPC use the final one-line branch in
				// _showTalk.
				UIResearchMng.m_iResearch_State_Index[UIResearchMng.RSC_RECIPE_NPC_FIREMAN_1] = 2;				
				UIResearchMng.RSC_STATE_INDEX_31 = UIResearchMng.m_iResearch_State_Index[UIResearchMng.RSC_RECIPE_NPC_FIREMAN_1];
				UIManager._uiManager._uiPhoneManager.SetMemoNoticeImage(UIResearchMng.RSC_RECIPE_NPC_FIREMAN_1);
				
				// Research colliders 31 through 36 are activated, so g_ResearchCollider needs at
				// least 37 entries.
				_gameManager._researchManager.g_ResearchCollider[31].SetActive(true);
				_gameManager._researchManager.g_ResearchCollider[32].SetActive(true);
				_gameManager._researchManager.g_ResearchCollider[33].SetActive(true);
				_gameManager._researchManager.g_ResearchCollider[34].SetActive(true);
				_gameManager._researchManager.g_ResearchCollider[35].SetActive(true);
				_gameManager._researchManager.g_ResearchCollider[36].SetActive(true);
				UIManager._uiManager._QuickSlotManager.InitQuickSlot();
            }
			
			break;
		case UIResearchMng.RSC_RECIPE_NPC_TOURIST_1:		// NPC 리샤
			_itemConsume = 2;
			if( UIResearchMng.m_iResearch_State_Index[UIResearchMng.RSC_RECIPE_NPC_TOURIST_1] == 1 && ItemData.GetItemIndex(5015) >= _itemConsume ){ // 연구가 진행 중일 때
				
				// Item 41 is added before anything else. If the bag has no room, the method
				// returns with no items taken and the state still 1, so exiting again after
				// freeing space can still give the reward.
				if( InventoryData.SetItemAmountInventory(41, 1) == false ){
					GlobalToast.Instance.ShowGlobalToast("가방에 공간이 부족합니다", "red");
					return;
				}

				_gameManager._itemManager.ItemDropText( "창고열쇠 획득!", 41);

				// The item state for this quest is recorded as 1 in both the array and
				// RSC_ITEM_STATE_41.
				UIResearchMng.m_iResearch_ItemState[UIResearchMng.RSC_RECIPE_NPC_TOURIST_1] = 1;
				UIResearchMng.RSC_ITEM_STATE_41 = 1;
				
				ItemData.SetItemIndex(5015, ItemData.GetItemIndex(5015)-_itemConsume );
				InventoryData.SetDeclineItemAmountInventory( 5015, _itemConsume );
				
				UIResearchMng.m_iResearch_State_Index[UIResearchMng.RSC_RECIPE_NPC_TOURIST_1] = 2;				
				UIResearchMng.RSC_STATE_INDEX_41 = UIResearchMng.m_iResearch_State_Index[UIResearchMng.RSC_RECIPE_NPC_TOURIST_1];
				UIManager._uiManager._uiPhoneManager.SetMemoNoticeImage(UIResearchMng.RSC_RECIPE_NPC_TOURIST_1);


				UIManager._uiManager._QuickSlotManager.InitQuickSlot();
            }
			
			break;
		}

	}	

	/// <summary>
	/// Lifts the base transform to height 13 and saves the main camera's local position and angles
	/// for CameraZoomOut. It then tweens the camera parent to the character's angles over 1.3
	/// seconds and the camera to a close offset over 1.8 seconds.
	/// </summary>
	public void CameraZoomIn(int _talkIndex){

		MyCharacter _myCharacter = MyCharacter._myCharacter;
			
		GameManager.m_bJoystickState = false;		
			
		_myCharacter._baseCharacterTransform.localPosition = new Vector3( 0, 13.0f, 0 );
			
		// These saved values are the pose CameraZoomOut returns to; each call here replaces them.
		_myCharacter.Vec3_PreMainCamerPos  = Camera.main.transform.localPosition;
		_myCharacter.Vec3_PreMainCamerAngle  = Camera.main.transform.localEulerAngles;
			
		HOTween.To( _myCharacter.g_CameraParent.transform, 1.3f, new TweenParms().Prop("localRotation", _myCharacter._baseCharacterTransform.localEulerAngles, false).Ease(EaseType.EaseOutExpo) );
			
		Vector3 _goalVector = Vector3.zero;
			
		// The second NPC gets a lower camera at height 0.25, and every other index uses 1.7; both
		// sit 2.1 behind.
		if( _talkIndex == UIResearchMng.RSC_RECIPE_NPC_TOURIST_1 ){
			_goalVector = new Vector3( 0,  0.25f, -2.1f);
		}else{
			_goalVector = new Vector3( 0,  1.7f, -2.1f);
		}
			
		HOTween.To( _myCharacter.t_mainCamera, 1.8f, new TweenParms().Prop("localPosition", _goalVector, false).Ease(EaseType.EaseOutExpo) );
		HOTween.To( _myCharacter.t_mainCamera, 1.8f, new TweenParms().Prop("localRotation", new Vector3(0,0,0), false).Ease(EaseType.EaseOutExpo) );

	}

	/// <summary>
	/// Turns the joystick flag back on and returns the base transform to the origin. It then tweens
	/// the camera over 1.4 seconds to the pose saved by the last CameraZoomIn; the camera parent's
	/// rotation is not tweened back here.
	/// </summary>
	public void CameraZoomOut(){

		MyCharacter _myCharacter = MyCharacter._myCharacter;
			
		GameManager.m_bJoystickState = true;		
			
		_myCharacter._baseCharacterTransform.localPosition = Vector3.zero;
			
		HOTween.To( _myCharacter.t_mainCamera, 1.4f, new TweenParms().Prop("localPosition", _myCharacter.Vec3_PreMainCamerPos, false).Ease(EaseType.EaseOutExpo) );
		HOTween.To( _myCharacter.t_mainCamera, 1.4f, new TweenParms().Prop("localRotation", _myCharacter.Vec3_PreMainCamerAngle, false).Ease(EaseType.EaseOutExpo) );

	}	

}
