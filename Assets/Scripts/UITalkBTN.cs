/*
 * Routes a talk-box button click to UITalkManager, always passing the current research index from
 * UIResearchMng's static state.
 */
using UnityEngine;

public class UITalkBTN : MonoBehaviour {

	public UIResearchMng _researchManager;
	public UITalkManager _uiTalkManager;

	public enum TalkButtonType{
		TALK_START, TALK_NEXT, TALK_CONFIRM, TALK_CANCEL, TALK_EXIT
	}

	public TalkButtonType _talkButtonType;
	
	void OnClick()
	{
		SetTalk();
	}
	
	void SetTalk(){

		switch(_talkButtonType){

		case TalkButtonType.TALK_START:
			_uiTalkManager.ShowTalk( UIResearchMng.m_iResearchIndex, UIResearchMng.m_iResearchStep );
			break;
		case TalkButtonType.TALK_NEXT:
			// The next step is the stored step plus one, kept in a local, so
			// UIResearchMng.m_iResearchStep is not changed. With step 1 stored, this shows step 2.
			int _nextTalkStep = UIResearchMng.m_iResearchStep;
			_nextTalkStep +=1;
			_uiTalkManager.ShowTalk( UIResearchMng.m_iResearchIndex, _nextTalkStep);
			break;
		case TalkButtonType.TALK_CONFIRM:
			_uiTalkManager.TalkConfirm( UIResearchMng.m_iResearchIndex );
			break;
		case TalkButtonType.TALK_CANCEL:
			_uiTalkManager.TalkCancel( UIResearchMng.m_iResearchIndex );
			break;
		case TalkButtonType.TALK_EXIT:
			_uiTalkManager.TalkExit( UIResearchMng.m_iResearchIndex );
			break;
		}
	}
}
