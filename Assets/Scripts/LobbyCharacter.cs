/*
 * Holds static profile tables for the two lobby characters. On Start it plays one animation chosen
 * by this character's index: 1 sits in a chair and 2 idles.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Examples; 

public class LobbyCharacter : MonoBehaviour {
	/** @brief 캐릭터 이름 배열 */
	public static string[]	CharacterName = { "로버트" , "케이트" };
	/** @brief 캐릭터 나이 배열 */
	public static string[]	CharacterAge = { "29살" , "23살" };
	/** @brief 캐릭터 성별 배열 */
	public static int[]		CharacterGender = { 1 , 2 };
	/** @brief 캐릭터 상세 설명 */
	public static string[]	CharacterDetail = { "로버트 캐릭터 설명" , "제인 캐릭터 설명" };
		
	/** @brief 라운지에 배치될 캐릭터를 구분짓는 인덱스값, 1 : Robert , 2 : Kate */
	public int				_lobbyCharacterIndex;
	
	/** @brief 라운지에 배치될 캐릭터의 Animator */
	public Animator			_lobbyAnim;
	/** @brief 라운지에 배치될 캐릭터의 Collider */
	public Collider			_collider;

	private void Start()
	{
		// Any index other than 1 or 2 plays no animation, leaving the Animator in its default
		// state.
		switch ( _lobbyCharacterIndex )
		{
		case 1:
			_lobbyAnim.Play("Chair-Sit");
			break;
		case 2: 
			_lobbyAnim.Play("HumanoidIdle");
			break;
		}

	}
}//class
