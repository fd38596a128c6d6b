/*
 * Applies the look chosen in the lobby to the player model and holds scene references used by
 * other scripts. Awake always sets hairstyle and hair colour from LobbyManager's static indices.
 * It sets skin colour only when bLobbyState is on. A colour index of 0 keeps the model's default
 * material.
 */
using UnityEngine;using System.Collections;public class PlayerContainer : MonoBehaviour{public WeaponContainer R_WeaponContainer;public WeaponContainer L_WeaponContainer;public GameObject[] g_Padd;public GameObject g_HeadLight;public Transform t_HairContainer;public HeadContainer _HeadContainer;public BagContainer _bagContainer;public FoodContainer FoodContainer_Right;public Transform t_FoodContainer_Left;public Transform t_PlayerEtc;public ObjectPool _PunchHitEffectPool;public Transform Trs_BuildParent;private MeshRenderer PlayerMesh_Hair; 	public SkinnedMeshRenderer PlayerMesh_Skin; public MeshRenderer[] _HairDesign = null; 	public Material[] Mat_Hair = null; 	public Material[] Mat_Skin = null; 	public bool bLobbyState = false;

	void Awake() 
	{
		//머리와 옷의 디자인 적용.
		HairInit(LobbyManager.PLAYER_HAIR_INDEX);

		// 로비에서만 별도로 작동  피부 스킨.
		if( bLobbyState )
			SkinInit( PlayerMesh_Skin );

	}

	// 설정되어있는 헤어에 따른 컬러 지정  기본 게임씬에서는 초기 설정값이 들어감.
	public void HairInit( int _hairIndex ) 
	{
		int _customHair = _hairIndex;
		int _customHairColor = LobbyManager.PLAYER_HAIRCOLOR_INDEX;
		
		// 일단 머리카락은 다 꺼
		for( int i= 0 ;i<_HairDesign.Length; i++ )
			if( _HairDesign[i] != null ) _HairDesign[i].gameObject.SetActive( false );

		// Every hair is switched off first so only the chosen one shows; if that slot is empty, no
		// hair stays visible and no colour is applied.
		if( _HairDesign[_customHair] !=null )
			_HairDesign[_customHair].gameObject.SetActive( true );
		else
			return;

		if( _customHairColor == 0 )
			return;

		PlayerMesh_Hair = _HairDesign[_customHair];
		// Colour materials start at index 1, so hair colour 2 uses Mat_Hair[1].
		PlayerMesh_Hair.material = Mat_Hair[ _customHairColor - 1 ];
	}

	// 로비에서만 사용되는 스킨  스킨색상.   
	public void SkinInit( SkinnedMeshRenderer _playerMeshSkin )
	{
		SkinnedMeshRenderer _PlayerMesh_Skin  =  _playerMeshSkin;

		int _customSkinColor = LobbyManager.PLAYER_SKIN_INDEX;

		if( _customSkinColor ==0 )
			return;

		// The materials getter returns a copy, so slot 1 is replaced in that array and the whole
		// array is assigned back; changing the element alone would not reach the renderer.
		Material[] _MatTemp = _PlayerMesh_Skin.materials; 
		_MatTemp[1] = Mat_Skin[ _customSkinColor-1 ];
		_PlayerMesh_Skin.materials = _MatTemp;
	}
}
