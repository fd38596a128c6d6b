/*
 * Runs the passive training screen, where players spend training points to start timed upgrades in
 * up to three slots, and each collected upgrade raises a per-training level kept in
 * EncryptedPlayerPrefs. Trainings are identified by codes 101–120, 201–220 and 301–320: the
 * hundreds digit picks one of three parallel table pages and the remainder picks the row, and the
 * static getters turn a code into title, detail, icon, cost, duration and cap. SetTraining fills
 * the first usable slot and persists its code and remaining minutes. The per-frame countdown
 * lowers those minutes and saves them every six seconds, and SetCompleteTraining raises the level
 * and frees the slot. Levels, slot codes and remaining times live in static arrays, so the static
 * getters read the same values the UI methods change; InitUI, called from Start, rebuilds slots,
 * point label, icons and lines from whatever those arrays hold at that moment.
 */
using UnityEngine;
using System;
using System.Collections;

public class UITrainingManager : MonoBehaviour {
	public GameManager _gameManager;
	/// <summary>
	/// Each of these static properties reads or writes one EncryptedPlayerPrefs entry whose key
	/// equals the property name, so every get and set goes to storage rather than to a cached
	/// field. TRAINING_POINT holds the balance that TrainingPoint keeps in step with
	/// m_iGetTrainingPoint.
	/// </summary>
	public static int TRAINING_POINT {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_POINT");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_POINT", value);
		}
	}
	/// <summary>
	/// Unlock flags for slots 2 and 3: GetOpenSlot treats 1 as open, SetTraining treats 0 as
	/// locked, and SetOpenSlot writes 1. Slot 1 has no flag.
	/// </summary>
	public static int TRAINING_LEARNOPEN02 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEARNOPEN02");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEARNOPEN02", value);
		}
	}
	public static int TRAINING_LEARNOPEN03 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEARNOPEN03");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEARNOPEN03", value);
		}
	}
	/// <summary>
	/// Training code occupying each slot, with 0 meaning empty; written when a training starts, is
	/// cancelled or is collected.
	/// </summary>
	public static int TRAINING_LEARNINDEX01 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEARNINDEX01");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEARNINDEX01", value);
		}
	}
	public static int TRAINING_LEARNINDEX02 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEARNINDEX02");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEARNINDEX02", value);
		}
	}
	public static int TRAINING_LEARNINDEX03 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEARNINDEX03");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEARNINDEX03", value);
		}
	}
	/// <summary>
	/// Remaining minutes for each slot as last saved; the countdown writes them every six seconds
	/// and zeroes one when it finishes, so the stored value can trail the in-memory countdown by up
	/// to six seconds of play.
	/// </summary>
	public static float TRAINING_LEARNTIME01 {
		get {
			return EncryptedPlayerPrefs.GetFloat("TRAINING_LEARNTIME01");
		}
		set {
			EncryptedPlayerPrefs.SetFloat("TRAINING_LEARNTIME01", value);
		}
	}
	public static float TRAINING_LEARNTIME02 {
		get {
			return EncryptedPlayerPrefs.GetFloat("TRAINING_LEARNTIME02");
		}
		set {
			EncryptedPlayerPrefs.SetFloat("TRAINING_LEARNTIME02", value);
		}
	}
	public static float TRAINING_LEARNTIME03 {
		get {
			return EncryptedPlayerPrefs.GetFloat("TRAINING_LEARNTIME03");
		}
		set {
			EncryptedPlayerPrefs.SetFloat("TRAINING_LEARNTIME03", value);
		}
	}
	/// <summary>
	/// Persisted level per training code; SetTrainingLevel and GetTrainingLevel map codes onto
	/// these, and codes without a property here, such as 109 or 214, have no stored level.
	/// </summary>
	public static int TRAINING_LEVEL_101 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_101");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_101", value);
		}
	}
	public static int TRAINING_LEVEL_102 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_102");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_102", value);
		}
	}
	public static int TRAINING_LEVEL_103 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_103");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_103", value);
		}
	}
	public static int TRAINING_LEVEL_104 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_104");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_104", value);
		}
	}
	public static int TRAINING_LEVEL_105 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_105");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_105", value);
		}
	}
	public static int TRAINING_LEVEL_106 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_106");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_106", value);
		}
	}
	public static int TRAINING_LEVEL_107 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_107");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_107", value);
		}
	}
	public static int TRAINING_LEVEL_108 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_108");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_108", value);
		}
	}
	public static int TRAINING_LEVEL_112 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_112");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_112", value);
		}
	}
	public static int TRAINING_LEVEL_114 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_114");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_114", value);
		}
	}
	public static int TRAINING_LEVEL_115 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_115");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_115", value);
		}
	}
	public static int TRAINING_LEVEL_116 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_116");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_116", value);
		}
	}
	public static int TRAINING_LEVEL_117 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_117");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_117", value);
		}
	}
	public static int TRAINING_LEVEL_118 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_118");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_118", value);
		}
	}
	public static int TRAINING_LEVEL_201 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_201");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_201", value);
		}
	}
	public static int TRAINING_LEVEL_202 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_202");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_202", value);
		}
	}
	public static int TRAINING_LEVEL_203 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_203");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_203", value);
		}
	}
	public static int TRAINING_LEVEL_204 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_204");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_204", value);
		}
	}
	public static int TRAINING_LEVEL_211 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_211");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_211", value);
		}
	}
	public static int TRAINING_LEVEL_212 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_212");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_212", value);
		}
	}
	public static int TRAINING_LEVEL_213 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_213");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_213", value);
		}
	}
	public static int TRAINING_LEVEL_301 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_301");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_301", value);
		}
	}
	public static int TRAINING_LEVEL_302 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_302");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_302", value);
		}
	}
	public static int TRAINING_LEVEL_303 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_303");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_303", value);
		}
	}
	public static int TRAINING_LEVEL_304 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_304");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_304", value);
		}
	}
	public static int TRAINING_LEVEL_305 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_305");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_305", value);
		}
	}
	public static int TRAINING_LEVEL_306 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_306");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_306", value);
		}
	}
	public static int TRAINING_LEVEL_312 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_312");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_312", value);
		}
	}
	public static int TRAINING_LEVEL_313 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_313");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_313", value);
		}
	}
	public static int TRAINING_LEVEL_314 {
		get {
			return EncryptedPlayerPrefs.GetInt("TRAINING_LEVEL_314");
		}
		set {
			EncryptedPlayerPrefs.SetInt("TRAINING_LEVEL_314", value);
		}
	}

	/// <summary>
	/// Rows of every per-page table line up: position p on page n describes code n*100 + 1 + p, so
	/// 101 is position 0 and 112 is position 11. Positions with an empty title and a cap of 0 are
	/// not listed in iTrainingIndexTable.
	/// </summary>
	public static string[] GetTrainingTitle_Page01 = new string[]{
		"HP 증가",
		"체력 단련",
		"획득 훈련포인트 증가",
		"보조가방 슬롯 추가",
		"산소 게이지량 증가",
		"칼 공격력 증가",
		"창 공격력 증가",
		"활 공격력 증가",
		"",
		"",
		"",
		"스테미너 회복속도 증가",
		"",
		"보조가방 공간 확장",
		"산소 게이지 증가량 감소",
		"칼 공격속도 증가",
		"창 공격속도 증가",
		"활 명중률 증가",
		"",
		""
	};
	public static string[] GetTrainingTitle_Page02 = new string[]{
		"나무 채집 속도 증가",
		"광물 채집 속도 증가",
		"동물 가죽 드랍률 증가",
		"배고픔 증가량 감소",
		"",
		"",
		"",
		"",
		"",
		"",
		"나무 채집량 증가",
		"광물 채집량 증가",
		"동물 특수 재료 드랍률 증가",
		"",
		"",
		"",
		"",
		"",
		"",
		""
	};
	public static string[] GetTrainingTitle_Page03 = new string[]{
		"요리 완성 시간 감소",
		"제작대 제작슬롯 개방",
		"베틀 제작슬롯 개방",
		"용광로 제작",
		"상급 쉘터 제작",
		"상급 배 제작",
		"",
		"",
		"",
		"",
		"",
		"제작대 제작속도 증가",
		"베틀 제작속도 증가",
		"용광로 가공속도 증가",
		"",
		"",
		"",
		"",
		"",
		""
	};
	/// <summary>
	/// Detail lines for the popup, in the same row layout as the titles.
	/// </summary>
	public static string[] GetTrainingDetail_Page01 = new string[]{
		"HP 최대치가 증가합니다",
		"스테미너 최대치가 증가합니다",
		"훈련포인트 획득시\n얻는 훈련포인트량이 증가합니다",
		"보조가방 슬롯이 새로 추가됩니다",
		"산소 게이지량의 최대치가 증가합니다",
		"공격시 칼의 공격력이 증가합니다",
		"공격시 창의 공격력이 증가합니다",
		"공격시 활의 공격력이 증가합니다",
		"",
		"",
		"",
		"스테미너 회복속도가 증가합니다",
		"",
		"보조가방 슬롯의 공간이 확장합니다",
		"산소 게이지가 더욱 늦게 감소합니다",
		"칼의 공격속도가 증가합니다",
		"창의 공격속도가 증가합니다",
		"화살 명중시 빗나감 확률이 감소합니다",
		"",
		""
	};
	public static string[] GetTrainingDetail_Page02 = new string[]{
		"도끼의 공격속도가 증가합니다",
		"곡괭이의 공격속도가 증가합니다",
		"동물에게서 가죽이 나올 확률이 증가합니다",
		"액션에 따른 배고픔 증가량이 감소합니다",
		"",
		"",
		"",
		"",
		"",
		"",
		"나무에서 재료의 양이 많아집니다",
		"광물에서 재료의 양이 많아집니다",
		"동물에게서 특수 재료가 나올 확률이 증가합니다",
		"",
		"",
		"",
		"",
		"",
		"",
		""
	};
	public static string[] GetTrainingDetail_Page03 = new string[]{
		"요리의 완성 시간이 감소합니다",
		"제작대에서 제작슬롯이 1개 개방됩니다",
		"베틀에서 제작슬롯이 1개 개방됩니다",
		"용광로 건설이 가능해집니다",
		"더 좋은 쉘터 건설이 가능해집니다",
		"더 좋은 배 제작이 가능해집니다",
		"",
		"",
		"",
		"",
		"",
		"제작대에서 더 빠르게 제작합니다",
		"베틀에서 더 빠르게 제작합니다",
		"용광로에서 더 빠르게 가공합니다",
		"",
		"",
		"",
		"",
		"",
		""
	};
	/// <summary>
	/// Sprite names put on a slot icon when its training runs or is restored, in the same row
	/// layout as the titles.
	/// </summary>
	public static string[] GetTrainingSpriteName_Page01 = new string[]{
		"passive_icon0100",
		"passive_icon0200",
		"passive_icon1800",
		"passive_icon0300",
		"passive_icon0400",
		"passive_icon0600",
		"passive_icon0700",
		"passive_icon0800",
		"",
		"",
		"",
		"passive_icon0201",
		"",
		"passive_icon0301",
		"passive_icon0401",
		"passive_icon0601",
		"passive_icon0701",
		"passive_icon0801",
		"",
		""
	};
	public static string[] GetTrainingSpriteName_Page02 = new string[]{
		"passive_icon0900",
		"passive_icon1000",
		"passive_icon1100",
		"passive_icon0500",
		"",
		"",
		"",
		"",
		"",
		"",
		"passive_icon0901",
		"passive_icon1001",
		"passive_icon1101",
		"",
		"",
		"",
		"",
		"",
		"",
		""
	};
	public static string[] GetTrainingSpriteName_Page03 = new string[]{
		"passive_icon1500",
		"passive_icon1200",
		"passive_icon1300",
		"passive_icon1400",
		"passive_icon1600",
		"passive_icon1700",
		"",
		"",
		"",
		"",
		"",
		"passive_icon1201",
		"passive_icon1301",
		"passive_icon1401",
		"",
		"",
		"",
		"",
		"",
		""
	};
	/// <summary>
	/// Base point cost at level 0; GetTrainingLearnPoint adds a level-based surcharge on top.
	/// </summary>
	public static int[] GetTrainingLearnPoint_Page01 = new int[]{
		3,
		2,
		3,
		2,
		2,
		2,
		2,
		2,
		0,
		0,
		0,
		3,
		0,
		3,
		3,
		3,
		3,
		3,
		0,
		0
	};
	public static int[] GetTrainingLearnPoint_Page02 = new int[]{
		2,
		2,
		3,
		2,
		0,
		0,
		0,
		0,
		0,
		0,
		3,
		3,
		3,
		0,
		0,
		0,
		0,
		0,
		0,
		0
	};
	public static int[] GetTrainingLearnPoint_Page03 = new int[]{
		2,
		3,
		3,
		2,
		3,
		3,
		0,
		0,
		0,
		0,
		0,
		2,
		2,
		2,
		0,
		0,
		0,
		0,
		0,
		0
	};
	/// <summary>
	/// Base durations in minutes, since GetLearnTimeString reads values as minutes: 60*48 is 2880
	/// minutes, shown as 2 days 0 hours 0 minutes, and 60*32 is 1920 minutes, shown as 1 day 8
	/// hours.
	/// </summary>
	public static float[] GetTrainingLearnTime_Page01 = new float[]{
		(60f * 48f),
		(60f * 32f),
		(60f * 48f),
		(60f * 32f),
		(60f * 32f),
		(60f * 32f),
		(60f * 32f),
		(60f * 32f),
		0,
		0,
		0,
		(60f * 48f),
		0,
		(60f * 48f),
		(60f * 48f),
		(60f * 48f),
		(60f * 48f),
		(60f * 48f),
		0,
		0
	};
	public static float[] GetTrainingLearnTime_Page02 = new float[]{
		(60f * 32f),
		(60f * 32f),
		(60f * 48f),
		(60f * 32f),
		60f,
		60f,
		60f,
		60f,
		0,
		0,
		(60f * 48f),
		(60f * 48f),
		(60f * 48f),
		60f,
		60f,
		60f,
		60f,
		60f,
		0,
		0
	};
	public static float[] GetTrainingLearnTime_Page03 = new float[]{
		(60f * 32f),
		(60f * 48f),
		(60f * 48f),
		(60f * 32f),
		(60f * 48f),
		(60f * 48f),
		0,
		0,
		0,
		0,
		0,
		(60f * 32f),
		(60f * 32f),
		(60f * 32f),
		0,
		0,
		0,
		0,
		0,
		0
	};
	/// <summary>
	/// Level cap per row; a cap of 0 marks an unused row, which InitUI skips when drawing icons.
	/// </summary>
	public static int[] GetTrainingMaxLevel_Page01 = new int[]{
		3,
		5,
		2,
		1,
		5,
		5,
		5,
		5,
		0,
		0,
		0,
		3,
		0,
		7,
		3,
		3,
		3,
		3,
		0,
		0
	};
	public static int[] GetTrainingMaxLevel_Page02 = new int[]{
		5,
		5,
		3,
		5,
		0,
		0,
		0,
		0,
		0,
		0,
		2,
		2,
		3,
		0,
		0,
		0,
		0,
		0,
		0,
		0
	};
	public static int[] GetTrainingMaxLevel_Page03 = new int[]{
		5,
		2,
		2,
		1,
		2,
		3,
		0,
		0,
		0,
		0,
		0,
		5,
		5,
		5,
		0,
		0,
		0,
		0,
		0,
		0
	};
	/// <summary>
	/// Code of the training whose popup ShowIcon opened last, kept in a shared static.
	/// </summary>
	public static int m_iCurrentSelectTrainingIndex = 0;
	/// <summary>
	/// Per-level surcharge of 960 minutes (16 hours), which GetTrainingLearnTime multiplies by the
	/// current level and, for some codes, by 2 or 5.
	/// </summary>
	public static float INCREASE_TRAINING_LEARNTIME = (60f * 16f);
	/// <summary>
	/// Every code that has a line sprite, in the order of sprite_LineImage. GetTrainingIndexFlow
	/// returns positions in this same order, and RenewUI uses Array.IndexOf on it to test whether a
	/// code exists.
	/// </summary>
	public static int[] iTrainingIndexTable = new int[]{
		101,
		102,
		103,
		104,
		105,
		106,
		107,
		108,
		112,
		114,
		115,
		116,
		117,
		118,
		201,
		202,
		203,
		204,
		211,
		212,
		213,
		301,
		302,
		303,
		304,
		305,
		306,
		312,
		313,
		314
	};
	/// <summary>
	/// Current level indexed directly by training code, so 320 entries cover codes up to 314
	/// without offsets; the low entries are never addressed by the codes in use.
	/// </summary>
	public static int[] m_iTrainingLevel = new int[320];
	/// <summary>
	/// Code running in each of the three slots, 0 when empty; slot numbers passed to the public
	/// slot methods are 1-based and index this array minus one.
	/// </summary>
	public static int[] m_iTrainingLearnIndex = new int[3]{0,0,0};
	/// <summary>
	/// Remaining minutes per slot. A value of 0 alongside a nonzero code in m_iTrainingLearnIndex
	/// means the training has finished and waits to be collected.
	/// </summary>
	public static float[] m_fTrainingLearnTime = new float[3]{0,0,0};
	/// <summary>
	/// Divisor in the countdown: each real second removes 1440 / m_fTrainingLearnSpeed minutes, so
	/// a value of 1440 would run one training minute per second.
	/// </summary>
	public static float m_fTrainingLearnSpeed;
	/// <summary>
	/// In-memory point balance; TrainingPoint keeps it and TRAINING_POINT in step.
	/// </summary>
	public static int m_iGetTrainingPoint = 0;
	/// <summary>
	/// Main screen root; its active state decides whether InitUI may show the package banner and
	/// whether SetMenuNoticeImage raises the outer badge.
	/// </summary>
	public GameObject g_MainUIObject;
	/// <summary>
	/// Per-slot badges, shown when a slot's training finishes and hidden on collection.
	/// </summary>
	public GameObject[] g_CompleteNoticeImage;
	/// <summary>
	/// Page 1 icon widgets are indexed by code minus 100, so element 1 belongs to code 101 and
	/// element 0 is not reached by RenewUI, InitUI or SetTrainingRingEffect.
	/// </summary>
	public UISprite[] sprite_IconGauge_Page01;
	public UISprite[] sprite_IconImage_Page01;
	public UILabel[] lbl_TrainingLevel_Page01;
	public GameObject[] g_TrainingRingEffect_Page01;

	/// <summary>
	/// Same layout as page 1, indexed by code minus 200.
	/// </summary>
	public UISprite[] sprite_IconGauge_Page02;
	public UISprite[] sprite_IconImage_Page02;
	public UILabel[] lbl_TrainingLevel_Page02;
	public GameObject[] g_TrainingRingEffect_Page02;

	/// <summary>
	/// Same layout as page 1, indexed by code minus 300.
	/// </summary>
	public UISprite[] sprite_IconGauge_Page03;
	public UISprite[] sprite_IconImage_Page03;
	public UILabel[] lbl_TrainingLevel_Page03;
	public GameObject[] g_TrainingRingEffect_Page03;

	/// <summary>
	/// One line sprite per entry of iTrainingIndexTable, each set to one of the three
	/// LineSpriteName entries.
	/// </summary>
	public UISprite[] sprite_LineImage;
	public UILabel lbl_TrainingPoint;
	public GameObject g_TrainingPopup;
	public UILabel lbl_TrainingPopupTitle;
	public UILabel lbl_TrainingPopupDetail;
	public UILabel lbl_TrainingPopupPoint;
	public UILabel lbl_TrainingPopupTime;
	public UILabel lbl_TrainingPopupButtonText;
	public GameObject g_PopupButton;
	/// <summary>
	/// Per-slot state objects: Training shows a running or finished slot, NotUse an open empty
	/// slot, Lock a slot not yet opened.
	/// </summary>
	public GameObject[] g_TrainingSlot_Training;
	public GameObject[] g_TrainingSlot_NotUse;
	public GameObject[] g_TrainingSlot_Lock;
	public UISprite[] sprite_TrainingIcon_Training;
	public UILabel[] lbl_TrainingText_Training;
	public UISprite[] sprite_TrainingGauge_Training;
	public UILabel[] lbl_TrainingGaugeTime_Training;
	/// <summary>
	/// Cancel and Complete buttons are swapped per slot as its training runs or finishes.
	/// </summary>
	public GameObject[] g_TrainingCancel;
	public GameObject[] g_TrainingComplete;
	/// <summary>
	/// Picks the page from the code's range and the row from the remainder, e.g. 213 gives page 2
	/// row 12. Codes below 101, or with a remainder past 19 on a page, index outside the 20-entry
	/// tables and throw; 400 and above return an empty string.
	/// </summary>
	public static string GetTrainingTitleText(int _trainingIndex)
	{
		if(_trainingIndex < 200)
		{
			return GetTrainingTitle_Page01[_trainingIndex - 101];
		}
		else if(_trainingIndex < 300)
		{
			return GetTrainingTitle_Page02[_trainingIndex - 201];
		}
		else if(_trainingIndex < 400)
		{
			return GetTrainingTitle_Page03[_trainingIndex - 301];
		}
		else
		{
			return string.Empty;
		}
	}
	/// <summary>
	/// Same code-to-row mapping as GetTrainingTitleText, applied to the detail texts.
	/// </summary>
	public static string GetTrainingDetailText(int _trainingIndex)
	{
		if(_trainingIndex < 200)
		{
			return GetTrainingDetail_Page01[_trainingIndex - 101];
		}
		else if(_trainingIndex < 300)
		{
			return GetTrainingDetail_Page02[_trainingIndex - 201];
		}
		else if(_trainingIndex < 400)
		{
			return GetTrainingDetail_Page03[_trainingIndex - 301];
		}
		else
		{
			return string.Empty;
		}
	}
	/// <summary>
	/// Same code-to-row mapping as GetTrainingTitleText, applied to the sprite names.
	/// </summary>
	public static string GetTrainingSpriteName(int _trainingIndex)
	{
		if(_trainingIndex < 200)
		{
			return GetTrainingSpriteName_Page01[_trainingIndex -101];
		}
		else if(_trainingIndex < 300)
		{
			return GetTrainingSpriteName_Page02[_trainingIndex - 201];
		}
		else if(_trainingIndex < 400)
		{
			return GetTrainingSpriteName_Page03[_trainingIndex - 301];
		}
		else
		{
			return string.Empty;
		}
	}
	/// <summary>
	/// Cost grows with the current level: table base plus level times 2 for 101 and 114, times 5
	/// for 103, times 3 for 302, 303 and 305, times 2 for 306, and times 1 for every other code.
	/// Example: 101 at level 2 costs 3 + 2*2 = 7; 204 at level 3 costs 2 + 3 = 5.
	/// </summary>
	public static int GetTrainingLearnPoint(int _trainingIndex)
	{
		if(_trainingIndex < 200)
		{
			int finalResult = 0;
			int tableValue = GetTrainingLearnPoint_Page01[_trainingIndex - 101];
			
			if(_trainingIndex == 101)
			{
				finalResult += (tableValue + (m_iTrainingLevel[_trainingIndex] * 2));
			}
			else if(_trainingIndex == 103)
			{
				finalResult += (tableValue + (m_iTrainingLevel[_trainingIndex] * 5));
			}
			else if(_trainingIndex == 114)
			{
				finalResult += (tableValue + (m_iTrainingLevel[_trainingIndex] * 2));
			}
			else
			{
				finalResult = tableValue + m_iTrainingLevel[_trainingIndex];
			}
			return finalResult;
		}
		else if(_trainingIndex < 300)
		{
			return GetTrainingLearnPoint_Page02[_trainingIndex - 201] + (m_iTrainingLevel[_trainingIndex]);
		}
		else if(_trainingIndex < 400)
		{
			int finalResult = 0;
			int tableValue = GetTrainingLearnPoint_Page03[_trainingIndex - 301];
			
			if(_trainingIndex == 302)
			{
				finalResult += (tableValue + (m_iTrainingLevel[_trainingIndex] * 3));
			}
			else if(_trainingIndex == 303)
			{
				finalResult += (tableValue + (m_iTrainingLevel[_trainingIndex] * 3));
			}
			else if(_trainingIndex == 305)
			{
				finalResult += (tableValue + (m_iTrainingLevel[_trainingIndex] * 3));
			}
			else if(_trainingIndex == 306)
			{
				finalResult += (tableValue + (m_iTrainingLevel[_trainingIndex] * 2));
			}
			else
			{
				finalResult = tableValue + m_iTrainingLevel[_trainingIndex];
			}
			return finalResult;
		}
		else
		{
			return 0;
		}
	}
	/// <summary>
	/// Duration in minutes: table base plus level times 2*960 for 101, 114, 302, 303, 305 and 306,
	/// level times 5*960 for 103, and level times 960 for every page-2 code; other page-1 and
	/// page-3 codes keep the base at every level. Example: 101 at level 1 takes 2880 + 1920 = 4800
	/// minutes, 3 days 8 hours.
	/// </summary>
	public static float GetTrainingLearnTime(int _trainingIndex)
	{
		if(_trainingIndex < 200)
		{
			float finalResult;
			finalResult = GetTrainingLearnTime_Page01[_trainingIndex - 101];
			
			if(_trainingIndex == 101)
			{
				finalResult += m_iTrainingLevel[_trainingIndex] * (2.0f * INCREASE_TRAINING_LEARNTIME);
			}
			else if(_trainingIndex == 103)
			{
				finalResult += m_iTrainingLevel[_trainingIndex] * (5.0f * INCREASE_TRAINING_LEARNTIME);
			}
			else if(_trainingIndex == 114)
			{
				finalResult += m_iTrainingLevel[_trainingIndex] * (2.0f * INCREASE_TRAINING_LEARNTIME);
			}
			return finalResult;
		}
		else if(_trainingIndex < 300)
		{
			return GetTrainingLearnTime_Page02[_trainingIndex -201] + (m_iTrainingLevel[_trainingIndex] * INCREASE_TRAINING_LEARNTIME);
		}
		else if(_trainingIndex < 400)
		{
			float finalResult;
			finalResult = GetTrainingLearnTime_Page03[_trainingIndex - 301];
			
			if(_trainingIndex == 302)
			{
				finalResult += m_iTrainingLevel[_trainingIndex] * (2.0f * INCREASE_TRAINING_LEARNTIME);
			}
			else if(_trainingIndex == 303)
			{
				finalResult += m_iTrainingLevel[_trainingIndex] * (2.0f *INCREASE_TRAINING_LEARNTIME);
			}
			else if(_trainingIndex == 305)
			{
				finalResult += m_iTrainingLevel[_trainingIndex] * (2.0f * INCREASE_TRAINING_LEARNTIME);
			}
			else if(_trainingIndex == 306)
			{
				finalResult += m_iTrainingLevel[_trainingIndex] * (2.0f * INCREASE_TRAINING_LEARNTIME);
			}
			return finalResult;
		}
		else
		{
			return 0;
		}
	}
	/// <summary>
	/// Same code-to-row mapping as the other getters; codes 400 and above return a cap of 0.
	/// </summary>
	public static int GetTrainingMaxLevel(int _trainingIndex)
	{
		if(_trainingIndex < 200)
		{
			return GetTrainingMaxLevel_Page01[_trainingIndex - 101];
		}
		else if(_trainingIndex < 300)
		{
			return GetTrainingMaxLevel_Page02[_trainingIndex - 201];
		}
		else if(_trainingIndex < 400)
		{
			return GetTrainingMaxLevel_Page03[_trainingIndex - 301];
		}
		else
		{
			return 0;
		}
	}



	




	/// <summary>
	/// Line sprite states: 0 for an upper-row node whose prerequisite is not maxed, 1 for an
	/// available node, 2 for a maxed node.
	/// </summary>
	string[] LineSpriteName = new string[]{"passive_line01","passive_line02","passive_line03"};
	/// <summary>
	/// Per-slot timers for the in-progress text animation: fTextTime accumulates seconds and
	/// iTextNum counts steps 1 to 4.
	/// </summary>
	float[] fTextTime = new float[3];
	int[] iTextNum = new int[3];
	/// <summary>
	/// Seconds since the remaining times were last written to storage; fSaveTime sets that interval
	/// at 6 seconds.
	/// </summary>
	private float fSaveTimer = 0;
	private float fSaveTime = 6.0f;
	// Use this for initialization
	void Start ()
	{
		InitUI();
	}
	// Update is called once per frame
	void Update () 
	{
		trainingUpdate();
	}
	void trainingUpdate()
	{
		// StartCoroutine runs _trainingUpdate up to its single yield right away, so all the
		// countdown work happens inside this frame's Update, and the coroutine then ends on the
		// next frame.
		StartCoroutine(_trainingUpdate());
	}
	IEnumerator _trainingUpdate()
	{
	 
		// After each 6 seconds of accumulated frame time, all three remaining times are written to
		// storage, including slots that are empty or already at 0.
		fSaveTimer += Time.deltaTime;
		if( fSaveTimer >= fSaveTime)
		{
			fSaveTimer = 0;                  
			TRAINING_LEARNTIME01 = m_fTrainingLearnTime[0];
			TRAINING_LEARNTIME02 = m_fTrainingLearnTime[1];
			TRAINING_LEARNTIME03 = m_fTrainingLearnTime[2];
		}
		// Slots with no time left are skipped, so empty and finished slots keep their last text
		// and gauge.
		for(int i=0; i < m_fTrainingLearnTime.Length; i++)
		{
			if(m_fTrainingLearnTime[i] > 0)
			{
				// Each frame removes deltaTime * 1440 / m_fTrainingLearnSpeed minutes; with
				// m_fTrainingLearnSpeed at 1440, a 2880-minute training would take 2880 real
				// seconds.
				m_fTrainingLearnTime[i] -=  Time.deltaTime / m_fTrainingLearnSpeed * (60.0f * 24.0f);
				fTextTime[i] += Time.deltaTime;
				// Every 0.7 s the label steps through the title plus the in-progress suffix
				// followed by zero, one, two or three dots, then wraps back to zero dots.
				if(fTextTime[i] >= 0.7f)
				{
					fTextTime[i] = 0.0f;
					iTextNum[i] ++;
					if(iTextNum[i] == 1)
					{
						lbl_TrainingText_Training[i].text = GetTrainingTitleText(m_iTrainingLearnIndex[i]) + " 훈련중";
					}
					else if(iTextNum[i] == 2)
					{
						lbl_TrainingText_Training[i].text = GetTrainingTitleText(m_iTrainingLearnIndex[i]) + " 훈련중.";
					}
					else if(iTextNum[i] == 3)
					{
						lbl_TrainingText_Training[i].text = GetTrainingTitleText(m_iTrainingLearnIndex[i]) + " 훈련중..";
					}
					else if(iTextNum[i] == 4)
					{
						lbl_TrainingText_Training[i].text = GetTrainingTitleText(m_iTrainingLearnIndex[i]) + " 훈련중...";
						iTextNum[i] = 0;
					}
				}
				// Gauge shows the remaining share of the full duration computed from the slot
				// code's current level, draining from 1 toward 0.
				sprite_TrainingGauge_Training[i].fillAmount = m_fTrainingLearnTime[i] / GetTrainingLearnTime(m_iTrainingLearnIndex[i]);
				lbl_TrainingGaugeTime_Training[i].text = "남은 시간 : " + GetLearnTimeString(m_fTrainingLearnTime[i]);
				// Less than one minute left counts as finished: stored and in-memory time go to 0
				// and the slot switches to its complete state. The level is not raised here but
				// only when SetCompleteTraining collects the slot.
				if(m_fTrainingLearnTime[i] < 1.0f)
				{
					switch(i)
					{
					case 0:
						TRAINING_LEARNTIME01 = 0.0f;
						break;
					case 1:
						TRAINING_LEARNTIME02 = 0.0f;
						break;
					case 2:
						TRAINING_LEARNTIME03 = 0.0f;
						break;
					}
					m_fTrainingLearnTime[i] = 0;
					// SetMenuNoticeImage raises the outer badge only while the main screen object
					// is inactive.
					SetMenuNoticeImage();
					g_CompleteNoticeImage[i].SetActive(true);
					Debug.Log("Complete!" + m_fTrainingLearnTime[i]);
					lbl_TrainingText_Training[i].text = GetTrainingTitleText(m_iTrainingLearnIndex[i]) + " 훈련 완료!";
					g_TrainingCancel[i].SetActive(false);
					g_TrainingComplete[i].SetActive(true);
					// Ring effect off marks that the training no longer runs, even though the slot
					// stays occupied until collection.
					SetTrainingRingEffect(m_iTrainingLearnIndex[i], false);
				}
			}
		}
		yield return null;
		
	}

	/// <summary>
	/// Collects a finished training from a 1-based slot. The pre-increment raises the in-memory
	/// level, and SetTrainingLevel writes the same value again and persists it before RenewUI
	/// redraws the icon and lines for the new level.
	/// </summary>
	public void SetCompleteTraining(int _slotIndex)
	{
		SetTrainingLevel(m_iTrainingLearnIndex[_slotIndex-1], ++m_iTrainingLevel[m_iTrainingLearnIndex[_slotIndex-1]]);
		RenewUI(m_iTrainingLearnIndex[_slotIndex-1]);

		// Only these code and new-level pairs call ShowGetRecipeNotice; every other completion
		// shows no recipe notice.
		if (m_iTrainingLearnIndex[_slotIndex-1] == 305 && m_iTrainingLevel[m_iTrainingLearnIndex[_slotIndex-1]] == 1) {
			UIManager._uiManager.ShowGetRecipeNotice(7007);
		} else if (m_iTrainingLearnIndex[_slotIndex-1] == 305 && m_iTrainingLevel[m_iTrainingLearnIndex[_slotIndex-1]] == 2) {
			UIManager._uiManager.ShowGetRecipeNotice(7009);
		} else if (m_iTrainingLearnIndex[_slotIndex-1] == 304 && m_iTrainingLevel[m_iTrainingLearnIndex[_slotIndex-1]] == 1) {
			UIManager._uiManager.ShowGetRecipeNotice(7027);
		} else if (m_iTrainingLearnIndex[_slotIndex-1] == 306 && m_iTrainingLevel[m_iTrainingLearnIndex[_slotIndex-1]] == 1) {
			UIManager._uiManager.ShowGetRecipeNotice(8003);
		} else if (m_iTrainingLearnIndex[_slotIndex-1] == 306 && m_iTrainingLevel[m_iTrainingLearnIndex[_slotIndex-1]] == 2) {
			UIManager._uiManager.ShowGetRecipeNotice(8006);
		} else if (m_iTrainingLearnIndex[_slotIndex-1] == 306 && m_iTrainingLevel[m_iTrainingLearnIndex[_slotIndex-1]] == 3) {
			UIManager._uiManager.ShowGetRecipeNotice(8008);
		}

		switch(m_iTrainingLearnIndex[_slotIndex-1])
		{
		case 101:
			//체력 UI 떄문에 리뉴얼 진행
			PlayerStatus.Instance.fStartHP = PlayerInfo.GetStartHP();
			PlayerStatus.Instance.SetHP(0, string.Empty, 0);
			break;
		}
		g_CompleteNoticeImage[_slotIndex -1].SetActive(false);
		// Only the slot code is reset and persisted here; the remaining time is left as the
		// countdown set it.
		m_iTrainingLearnIndex[_slotIndex-1] = 0;
		switch(_slotIndex-1)
		{
		case 0:
			TRAINING_LEARNINDEX01 = 0;
			break;
		case 1:
			TRAINING_LEARNINDEX02 = 0;
			break;
		case 2:
			TRAINING_LEARNINDEX03 = 0;
			break;
		}
		
		g_TrainingSlot_Training[_slotIndex-1].SetActive(false);
		g_TrainingSlot_NotUse[_slotIndex-1].SetActive(true);
	}
	/// <summary>
	/// Abandons a running training in a 1-based slot: hides its ring effect and clears both code
	/// and time in memory and in storage. The balance is not changed here, so points spent in
	/// SetTraining stay spent, and the level is untouched.
	/// </summary>
	public void SetCancelTraining(int _slotIndex)
	{
		SetTrainingRingEffect(m_iTrainingLearnIndex[_slotIndex -1], false);
		m_fTrainingLearnTime[_slotIndex-1] = 0;
		m_iTrainingLearnIndex[_slotIndex-1] = 0;
		switch(_slotIndex-1)
		{
		case 0:
			TRAINING_LEARNINDEX01 = 0;
			TRAINING_LEARNTIME01 = 0;
			break;
		case 1:
			TRAINING_LEARNINDEX02 = 0;
			TRAINING_LEARNTIME02 = 0;
			break;
		case 2:
			TRAINING_LEARNINDEX03 = 0;
			TRAINING_LEARNTIME03 = 0;
			break;
		}
		
		g_TrainingSlot_Training[_slotIndex-1].SetActive(false);
		g_TrainingSlot_NotUse[_slotIndex-1].SetActive(true);
	}
	/// <summary>
	/// Fills the popup for a code and remembers it in m_iCurrentSelectTrainingIndex. At or above
	/// the cap the button is disabled and cost and duration read as MAX; otherwise they show the
	/// next level's cost and duration, e.g. 103 at level 1 shows 8 points and 5 days 8 hours.
	/// </summary>
	public void ShowIcon(int _index)
	{
		g_TrainingPopup.SetActive(true);
		m_iCurrentSelectTrainingIndex = _index;
		lbl_TrainingPopupTitle.text = GetTrainingTitleText(_index) + " (" + m_iTrainingLevel[_index] + "/" + GetTrainingMaxLevel(_index) +")" ;
		lbl_TrainingPopupDetail.text = GetTrainingDetailText(_index);
		if(m_iTrainingLevel[_index] >= GetTrainingMaxLevel(_index))
		{
			Utility.ButtonDisable(g_PopupButton);
			lbl_TrainingPopupButtonText.text = "MAX";
			lbl_TrainingPopupPoint.text = "필요 훈련 포인트 : " + 0;
			lbl_TrainingPopupTime.text = "훈련 기간 : " + "MAX";
		}
		else
		{
			Utility.ButtonEnable(g_PopupButton);
			lbl_TrainingPopupButtonText.text = "훈련 시작";
			lbl_TrainingPopupPoint.text = "필요 훈련 포인트 : " + GetTrainingLearnPoint(_index);
			lbl_TrainingPopupTime.text = "훈련 기간 : " + GetLearnTimeString(GetTrainingLearnTime(_index));
		}
	}
	/// <summary>
	/// Starts a training in the first usable slot after checks in this order: prerequisite, already
	/// running, all slots busy, then per-slot lock and cost. Each failure shows a red toast and
	/// returns before any state changes.
	/// </summary>
	public void SetTraining(int _index)
	{
		int index = _index;

		// Upper-row codes need the code ten below at its cap, e.g. 114 needs 104 at level 1 and
		// 211 needs 201 at level 5.
		if ((index == 112) || (index == 114) || (index == 115) || (index == 116) || (index == 117) || (index == 118)) {
			if (m_iTrainingLevel[index-10] < GetTrainingMaxLevel(index-10)) {
				GlobalToast.Instance.ShowGlobalToast("앞의 훈련을 모두 배워야 합니다", "red");
				return;
			}
		}
		if ((index == 211) || (index == 212) || (index == 213)) {
			if (m_iTrainingLevel[index-10] < GetTrainingMaxLevel(index-10)) {
				GlobalToast.Instance.ShowGlobalToast("앞의 훈련을 모두 배워야 합니다", "red");
				return;
			}
		}
		if ((index == 312) || (index == 313) || (index == 314)) {
			if (m_iTrainingLevel[index-10] < GetTrainingMaxLevel(index-10)) {
				GlobalToast.Instance.ShowGlobalToast("앞의 훈련을 모두 배워야 합니다", "red");
				return;
			}
		} 
		
		// A code may run in only one slot at a time.
		for(int i=0 ; i < m_iTrainingLearnIndex.Length ; i ++)
		{
			if(m_iTrainingLearnIndex[i] == _index)
			{
				GlobalToast.Instance.ShowGlobalToast("이미 훈련 중입니다", "red");
				return;
			}
		}
		// All three codes nonzero means no slot is free.
		if(m_iTrainingLearnIndex[0] > 0 && m_iTrainingLearnIndex[1] > 0 && m_iTrainingLearnIndex[2] > 0)
		{
			GlobalToast.Instance.ShowGlobalToast("훈련 가능한 슬롯이 없습니다", "red");
			return;
		}
		// Takes the first empty slot in order. An unopened slot 2 is skipped so slot 3 can still
		// be used, but reaching an unopened slot 3 ends the search with the no-slot toast.
		for(int i=0; i < m_iTrainingLearnIndex.Length ; i ++)
		{
			if(m_iTrainingLearnIndex[i] <= 0) // 진행중이던 훈련이 아닌경우
			{
				if(i == 1 && TRAINING_LEARNOPEN02 == 0)
				{
					continue;
				}
				if(i == 2 && TRAINING_LEARNOPEN03 == 0)
				{
					GlobalToast.Instance.ShowGlobalToast("훈련 가능한 슬롯이 없습니다", "red");
					return;
				}
				// Too few points stops the search with break instead of trying later slots, since
				// the cost is the same for every slot.
				if(m_iGetTrainingPoint < GetTrainingLearnPoint(_index))// 훈련포인트가 충분하지 않은 경우
				{
					GlobalToast.Instance.ShowGlobalToast("훈련포인트가 부족합니다", "red");
					break;
				}
				
				// Deducting through TrainingPoint persists the new balance and updates the label
				// in one step.
				TrainingPoint(-GetTrainingLearnPoint(_index));
				m_iTrainingLearnIndex[i] = _index;
				lbl_TrainingText_Training[i].text = GetTrainingTitleText(m_iTrainingLearnIndex[i]) + " 훈련중";
				sprite_TrainingIcon_Training[i].spriteName = GetTrainingSpriteName(m_iTrainingLearnIndex[i]);
				
				// Code and full duration are persisted at start; after that the countdown
				// refreshes the stored time every 6 seconds.
				switch(i)
				{
				case 0:
					TRAINING_LEARNINDEX01 = _index;
					TRAINING_LEARNTIME01 = GetTrainingLearnTime(_index);
					break;
				case 1:
					TRAINING_LEARNINDEX02 = _index;
					TRAINING_LEARNTIME02 = GetTrainingLearnTime(_index);
					break;
				case 2:
					TRAINING_LEARNINDEX03 = _index;
					TRAINING_LEARNTIME03 = GetTrainingLearnTime(_index);
					break;
				}
				SetTrainingRingEffect(_index, true);
				// A positive time is what makes the countdown start processing this slot.
				m_fTrainingLearnTime[i] = GetTrainingLearnTime(_index);
				g_TrainingPopup.SetActive(false);
				g_TrainingSlot_Training[i].SetActive(true);
				g_TrainingSlot_NotUse[i].SetActive(false);
				g_TrainingCancel[i].SetActive(true);
				g_TrainingComplete[i].SetActive(false);
				break;
			}
		}
	}
	/// <summary>
	/// Rebuilds slot widgets from the static slot arrays. A positive time shows a running slot with
	/// its ring effect and Cancel button; a zero time shows a finished one with its Complete button
	/// and badge until SetCompleteTraining collects it. Empty slots are left as they are.
	/// </summary>
	public void GetTraining()
	{
		for (int i=0 ; i < m_iTrainingLearnIndex.Length ; i++) 
		{
			if(m_iTrainingLearnIndex[i] > 0)
			{
				int index = m_iTrainingLearnIndex[i];
				
				g_TrainingSlot_Training[i].SetActive(true);
				g_TrainingSlot_NotUse[i].SetActive(false);
				sprite_TrainingIcon_Training[i].spriteName = GetTrainingSpriteName(m_iTrainingLearnIndex[i]);
				if(m_fTrainingLearnTime[i] > 0)
				{
					lbl_TrainingText_Training[i].text = GetTrainingTitleText(m_iTrainingLearnIndex[i]) + " 훈련중";
					
					SetTrainingRingEffect(index, true);
					g_TrainingCancel[i].SetActive(true);
					g_TrainingComplete[i].SetActive(false);
				}
				else
				{
					lbl_TrainingText_Training[i].text = GetTrainingTitleText(m_iTrainingLearnIndex[i]) + " 훈련 완료!";
					// With time 0 the gauge fill is 0 and the label reads 0 days 0 hours 0
					// minutes.
					sprite_TrainingGauge_Training[i].fillAmount = m_fTrainingLearnTime[i] / GetTrainingLearnTime(m_iTrainingLearnIndex[i]);
					lbl_TrainingGaugeTime_Training[i].text = "남은 시간 : " + GetLearnTimeString(m_fTrainingLearnTime[i]);
					
					SetTrainingRingEffect(index, false);
					g_TrainingCancel[i].SetActive(false);
					g_TrainingComplete[i].SetActive(true);
					g_CompleteNoticeImage[i].SetActive(true);
				}
			}
		}
	}
	/// <summary>
	/// Adds a signed delta to the balance, persists it and redraws the label; TrainingPoint(0) only
	/// refreshes the label from m_iGetTrainingPoint.
	/// </summary>
	public void TrainingPoint(int _num)
	{
		m_iGetTrainingPoint += _num;
		TRAINING_POINT = m_iGetTrainingPoint;
		lbl_TrainingPoint.text = "보유 훈련 포인트 : " + m_iGetTrainingPoint;
	}

	/// <summary>
	/// Tween for the package banner that ShowPackage slides into view.
	/// </summary>
	public TweenPosition _tweenPosition_Package;
	
	/// <summary>
	/// When Utility.bProbability(35) is true and SHOP_PACKAGE_01 is 0, the banner tweens from y 50
	/// down to y -205; otherwise it is placed at y 50 with no tween.
	/// </summary>
	void ShowPackage()
	{
		if( Utility.bProbability(35) && ShopManager.SHOP_PACKAGE_01 == 0)
		{
			_tweenPosition_Package.ResetToBeginning();
			_tweenPosition_Package.enabled = true;
			_tweenPosition_Package.from = new Vector3(0.0f, 50.0f, 0.0f);
			_tweenPosition_Package.to = new Vector3(0.0f, -205.0f, 0.0f);
		}
		else
		{
			_tweenPosition_Package.transform.localPosition = new Vector3(0.0f, 50.0f, 0.0f);
		}
	}
	/// <summary>
	/// Full redraw: package banner, tutorial highlight, slot locks, stored slots, point label,
	/// every icon on the three pages, then every line sprite. GetOpenSlot runs before GetTraining,
	/// so an opened slot first shows as empty and is then switched to its training state if it
	/// holds a code.
	/// </summary>
	public void InitUI()
	{
		if(g_MainUIObject.activeSelf == true)
		{
			ShowPackage();
		}
		// The tutorial highlight on the training entry is turned off whenever the screen is built.
		if(GameManager._gameManager._tutorialManager.g_SelectEffect_Training.activeSelf)
		{
			GameManager._gameManager._tutorialManager.g_SelectEffect_Training.SetActive(false);
		}
		
		GetOpenSlot();
		GetTraining();
		TrainingPoint(0);
		
		// Loop variable i is the widget index (code minus 100), while the tables use i - 1, so i =
		// 1 reads row 0 and code 101. Rows with a cap of 0 keep their widgets untouched. Example:
		// code 105 at level 2 of 5 gets fill 0.4 and label 2/5.
		for ( int i = 1; i < GetTrainingMaxLevel_Page01.Length; i ++ )
		{
			if(GetTrainingMaxLevel_Page01[i-1] > 0)
			{
				if(m_iTrainingLevel[i + 100] > 0)
				{
					sprite_IconImage_Page01[i].color = Color.white;
					lbl_TrainingLevel_Page01[i].color = Color.white;
				}
				else
				{
					sprite_IconImage_Page01[i].color = Color.gray;
					lbl_TrainingLevel_Page01[i].color = Color.gray;
				}
				sprite_IconGauge_Page01[i].fillAmount = ((float)m_iTrainingLevel[i + 100])/((float)GetTrainingMaxLevel_Page01[i - 1]);
				lbl_TrainingLevel_Page01[i].text = m_iTrainingLevel[i + 100] + "/" + GetTrainingMaxLevel_Page01[i - 1];
			}
		}
		// Same pass for page 2, with i = 1 standing for code 201.
		for ( int i = 1; i < GetTrainingMaxLevel_Page02.Length; i ++ )
		{
			if(GetTrainingMaxLevel_Page02[i-1] > 0)
			{
				if(m_iTrainingLevel[i + 200] > 0)
				{
					sprite_IconImage_Page02[i].color = Color.white;
					lbl_TrainingLevel_Page02[i].color = Color.white;
				}
				else
				{
					sprite_IconImage_Page02[i].color = Color.gray;
					lbl_TrainingLevel_Page02[i].color = Color.gray;
				}

				sprite_IconGauge_Page02[i].fillAmount = ((float)m_iTrainingLevel[i + 200])/((float)GetTrainingMaxLevel_Page02[i - 1]);
				lbl_TrainingLevel_Page02[i].text = m_iTrainingLevel[i + 200] + "/" + GetTrainingMaxLevel_Page02[i - 1];
			}
		}
		// Same pass for page 3, with i = 1 standing for code 301.
		for ( int i = 1; i < GetTrainingMaxLevel_Page03.Length; i ++ )
		{
			if(GetTrainingMaxLevel_Page03[i-1] > 0)
			{
				if(m_iTrainingLevel[i + 300] > 0)
				{
					sprite_IconImage_Page03[i].color = Color.white;
					lbl_TrainingLevel_Page03[i].color = Color.white;
				}
				else
				{
					sprite_IconImage_Page03[i].color = Color.gray;
					lbl_TrainingLevel_Page03[i].color = Color.gray;
				}

				sprite_IconGauge_Page03[i].fillAmount = ((float)m_iTrainingLevel[i + 300])/((float)GetTrainingMaxLevel_Page03[i - 1]);
				lbl_TrainingLevel_Page03[i].text = m_iTrainingLevel[i + 300] + "/" + GetTrainingMaxLevel_Page03[i - 1];
			}
		}

		// An upper-row code shows line state 0 until the code ten below is maxed, then 1, and 2
		// once it is maxed itself; every other code shows 1 or 2.
		for ( int i = 0; i < iTrainingIndexTable.Length; i ++ )
		{
			int index = iTrainingIndexTable[i];


			if ((index == 112) || (index == 114) || (index == 115) || (index == 116) || (index == 117) || (index == 118)
			    || (index == 211) || (index == 212) || (index == 213) || (index == 312) || (index == 313) || (index == 314)){

				if (m_iTrainingLevel[index-10] >= GetTrainingMaxLevel(index-10)) {
					if (m_iTrainingLevel[index] >= GetTrainingMaxLevel(index)) {
						sprite_LineImage[i].spriteName = LineSpriteName[2];
					} else {
						sprite_LineImage[i].spriteName = LineSpriteName[1];
					}
				} else {
					sprite_LineImage[i].spriteName = LineSpriteName[0];
				}
			}
			else {
				if(m_iTrainingLevel[index] >= GetTrainingMaxLevel(index))
				{
					sprite_LineImage[i].spriteName = LineSpriteName[2];
				}
				else
				{
					sprite_LineImage[i].spriteName = LineSpriteName[1];
				}
			}
		}
	}
	/// <summary>
	/// Turns one code's ring effect on or off; the widget arrays use the code minus the page base
	/// 100, 200 or 300, and codes 400 and above are ignored.
	/// </summary>
	public void SetTrainingRingEffect(int _index, bool _bEnable)
	{
		if(_bEnable)
		{
			if(_index < 200)
			{
				g_TrainingRingEffect_Page01[_index-100].SetActive(true);
			}
			else if(_index < 300)
			{
				g_TrainingRingEffect_Page02[_index-200].SetActive(true);
			}
			else if(_index < 400)
			{
				g_TrainingRingEffect_Page03[_index-300].SetActive(true);
			}
		}
		else
		{
			if(_index < 200)
			{
				g_TrainingRingEffect_Page01[_index-100].SetActive(false);
			}
			else if(_index < 300)
			{
				g_TrainingRingEffect_Page02[_index-200].SetActive(false);
			}
			else if(_index < 400)
			{
				g_TrainingRingEffect_Page03[_index-300].SetActive(false);
			}
		}
	}
	/// <summary>
	/// Redraws one code's icon, gauge and level label, then its line sprite. When a lower-row code
	/// reaches its cap and code + 10 is in iTrainingIndexTable, that upper node's line moves to
	/// state 1; e.g. maxing 104 sets the line of 114, while maxing 101 changes nothing else because
	/// 111 is not listed.
	/// </summary>
	public void RenewUI(int _index)
	{
		if(_index < 200)
		{
			if(m_iTrainingLevel[_index] > 0)
			{
				sprite_IconImage_Page01[_index - 100].color = Color.white;
				lbl_TrainingLevel_Page01[_index - 100].color = Color.white;
			}
			else
			{
				sprite_IconImage_Page01[_index - 100].color = Color.gray;
				lbl_TrainingLevel_Page01[_index - 100].color = Color.gray;
			}
			sprite_IconGauge_Page01[_index-100].fillAmount = ((float)m_iTrainingLevel[_index])/((float)GetTrainingMaxLevel(_index));
			lbl_TrainingLevel_Page01[_index-100].text = m_iTrainingLevel[_index] + "/" + GetTrainingMaxLevel(_index);
		}
		else if(_index < 300)
		{
			if(m_iTrainingLevel[_index] > 0)
			{
				sprite_IconImage_Page02[_index - 200].color = Color.white;
				lbl_TrainingLevel_Page02[_index - 200].color = Color.white;
			}
			else
			{
				sprite_IconImage_Page02[_index - 200].color = Color.gray;
				lbl_TrainingLevel_Page02[_index - 200].color = Color.gray;
			}

			sprite_IconGauge_Page02[_index-200].fillAmount = ((float)m_iTrainingLevel[_index])/((float)GetTrainingMaxLevel(_index));
			lbl_TrainingLevel_Page02[_index-200].text = m_iTrainingLevel[_index] + "/" + GetTrainingMaxLevel(_index);
		}
		else if(_index < 400)
		{
			if(m_iTrainingLevel[_index] > 0)
			{
				sprite_IconImage_Page03[_index - 300].color = Color.white;
				lbl_TrainingLevel_Page03[_index - 300].color = Color.white;
			}
			else
			{
				sprite_IconImage_Page03[_index - 300].color = Color.gray;
				lbl_TrainingLevel_Page03[_index - 300].color = Color.gray;
			}

			sprite_IconGauge_Page03[_index-300].fillAmount = ((float)m_iTrainingLevel[_index])/((float)GetTrainingMaxLevel(_index));
			lbl_TrainingLevel_Page03[_index-300].text = m_iTrainingLevel[_index] + "/" + GetTrainingMaxLevel(_index);
		}
		// Upper-row codes get line state 1 or 2 here without checking their prerequisite; state 0
		// is set only by InitUI.
		if ((_index == 112) || (_index == 114) || (_index == 115) || (_index == 116) || (_index == 117) || (_index == 118)
		    || (_index == 211) || (_index == 212) || (_index == 213) || (_index == 312) || (_index == 313) || (_index == 314)){
			if(m_iTrainingLevel[_index] >= GetTrainingMaxLevel(_index))
			{
				sprite_LineImage[GetTrainingIndexFlow(_index)].spriteName = LineSpriteName[2];
			}
			else
			{
				sprite_LineImage[GetTrainingIndexFlow(_index)].spriteName = LineSpriteName[1];							
			}
		} else {
			if(m_iTrainingLevel[_index] >= GetTrainingMaxLevel(_index))
			{
				sprite_LineImage[GetTrainingIndexFlow(_index)].spriteName = LineSpriteName[2];
				if (Array.IndexOf(iTrainingIndexTable, _index + 10) >= 0)
				{
					sprite_LineImage[GetTrainingIndexFlow(_index + 10)].spriteName = LineSpriteName[1];
				}
			}
			else
			{
				sprite_LineImage[GetTrainingIndexFlow(_index)].spriteName = LineSpriteName[1];
			}
		}
	}
	/// <summary>
	/// Unlocks the widgets of slots 2 and 3 when their flag is 1; any other flag value leaves the
	/// slot as it is.
	/// </summary>
	public void GetOpenSlot()
	{
		if(UITrainingManager.TRAINING_LEARNOPEN02 == 1)
		{
			g_TrainingSlot_Lock[1].SetActive(false);
			g_TrainingSlot_NotUse[1].SetActive(true);
		}
		if(UITrainingManager.TRAINING_LEARNOPEN03 == 1)
		{
			g_TrainingSlot_Lock[2].SetActive(false);
			g_TrainingSlot_NotUse[2].SetActive(true);
		}
	}
	public void SetMenuNoticeImage()
	{
		//main화면이 아니면 상위UI에 Noticeimage 출력
		if(g_MainUIObject.activeSelf == false)
		{
			UIManager._uiManager.g_NoticeImage_Training.SetActive(true);
		}
	}
	/// <summary>
	/// Persists the unlock of slot 2 or 3 (1-based) and swaps its lock for the empty-slot widget;
	/// for slot 1 only the widgets are swapped.
	/// </summary>
	public void SetOpenSlot(int _slotIndex)
	{
		switch(_slotIndex)
		{
		case 2:
			TRAINING_LEARNOPEN02 = 1;
			break;
		case 3:
			TRAINING_LEARNOPEN03 = 1;
			break;
		}
		
		g_TrainingSlot_Lock[_slotIndex-1].SetActive(false);
		g_TrainingSlot_NotUse[_slotIndex-1].SetActive(true);
	}
	/// <summary>
	/// Position of a code in iTrainingIndexTable and so in sprite_LineImage; unlisted codes return
	/// 0, the same as 101.
	/// </summary>
	public int GetTrainingIndexFlow(int _trainingIndex)
	{
		switch(_trainingIndex)
		{
		case 101:
			return 0;
		case 102:
			return 1;
		case 103:
			return 2;
		case 104:
			return 3;
		case 105:
			return 4;
		case 106:
			return 5;
		case 107:
			return 6;
		case 108:
			return 7;
		case 112:
			return 8;
		case 114:
			return 9;
		case 115:
			return 10;
		case 116:
			return 11;
		case 117:
			return 12;
		case 118:
			return 13;
		case 201:
			return 14;
		case 202:
			return 15;
		case 203:
			return 16;
		case 204:
			return 17;
		case 211:
			return 18;
		case 212:
			return 19;
		case 213:
			return 20;
		case 301:
			return 21;
		case 302:
			return 22;
		case 303:
			return 23;
		case 304:
			return 24;
		case 305:
			return 25;
		case 306:
			return 26;
		case 312:
			return 27;
		case 313:
			return 28;
		case 314:
			return 29;
		default:
			return 0;
		}
	}
	/// <summary>
	/// Treats the value as minutes and drops seconds: 4800 gives 3 days 8 hours 0 minutes, and 2880
	/// gives 2 days 0 hours 0 minutes.
	/// </summary>
	public string GetLearnTimeString(float _time)
	{
		TimeSpan ts = TimeSpan.FromMinutes(_time);
		return ts.Days + "일 " + ts.Hours + "시간 " + ts.Minutes + "분";
	}
	/// <summary>
	/// Clamps negative levels to 0, stores the level in memory and persists it for the 30 listed
	/// codes; other codes change only the in-memory array, and no upper bound from
	/// GetTrainingMaxLevel is applied.
	/// </summary>
	public static void SetTrainingLevel(int _Index, int _value)
	{
		if(_value <=0 )
		{
			_value = 0;
		}
		m_iTrainingLevel[_Index] = _value;

		switch(_Index) {
		case 101 :
			TRAINING_LEVEL_101 = _value;
			break;
		case 102 :
			TRAINING_LEVEL_102 = _value;
			break;
		case 103 :
			TRAINING_LEVEL_103 = _value;
			break;
		case 104 :
			TRAINING_LEVEL_104 = _value;
			break;
		case 105 :
			TRAINING_LEVEL_105 = _value;
			break;
		case 106 :
			TRAINING_LEVEL_106 = _value;
			break;
		case 107 :
			TRAINING_LEVEL_107 = _value;
			break;
		case 108 :
			TRAINING_LEVEL_108 = _value;
			break;
		case 112 :
			TRAINING_LEVEL_112 = _value;
			break;
		case 114 :
			TRAINING_LEVEL_114 = _value;
			break;
		case 115 :
			TRAINING_LEVEL_115 = _value;
			break;
		case 116 :
			TRAINING_LEVEL_116 = _value;
			break;
		case 117 :
			TRAINING_LEVEL_117 = _value;
			break;
		case 118 :
			TRAINING_LEVEL_118 = _value;
			break;
		case 201 :
			TRAINING_LEVEL_201 = _value;
			break;
		case 202 :
			TRAINING_LEVEL_202 = _value;
			break;
		case 203 :
			TRAINING_LEVEL_203 = _value;
			break;
		case 204 :
			TRAINING_LEVEL_204 = _value;
			break;
		case 211 :
			TRAINING_LEVEL_211 = _value;
			break;
		case 212 :
			TRAINING_LEVEL_212 = _value;
			break;
		case 213 :
			TRAINING_LEVEL_213 = _value;
			break;
		case 301 :
			TRAINING_LEVEL_301 = _value;
			break;
		case 302 :
			TRAINING_LEVEL_302 = _value;
			break;
		case 303 :
			TRAINING_LEVEL_303 = _value;
			break;
		case 304 :
			TRAINING_LEVEL_304 = _value;
			break;
		case 305 :
			TRAINING_LEVEL_305 = _value;
			break;
		case 306 :
			TRAINING_LEVEL_306 = _value;
			break;
		case 312 :
			TRAINING_LEVEL_312 = _value;
			break;
		case 313 :
			TRAINING_LEVEL_313 = _value;
			break;
		case 314 :
			TRAINING_LEVEL_314 = _value;
			break;
		}
	}
	/// <summary>
	/// Reads the level straight from storage rather than from m_iTrainingLevel; codes without a
	/// property return 0.
	/// </summary>
	public static int GetTrainingLevel(int _Index)
	{
		switch(_Index) {
		case 101 :
			return TRAINING_LEVEL_101;
		case 102 :
			return TRAINING_LEVEL_102;
		case 103 :
			return TRAINING_LEVEL_103;
		case 104 :
			return TRAINING_LEVEL_104;
		case 105 :
			return TRAINING_LEVEL_105;
		case 106 :
			return TRAINING_LEVEL_106;
		case 107 :
			return TRAINING_LEVEL_107;
		case 108 :
			return TRAINING_LEVEL_108;
		case 112 :
			return TRAINING_LEVEL_112;
		case 114 :
			return TRAINING_LEVEL_114;
		case 115 :
			return TRAINING_LEVEL_115;
		case 116 :
			return TRAINING_LEVEL_116;
		case 117 :
			return TRAINING_LEVEL_117;
		case 118 :
			return TRAINING_LEVEL_118;
		case 201 :
			return TRAINING_LEVEL_201;
		case 202 :
			return TRAINING_LEVEL_202;
		case 203 :
			return TRAINING_LEVEL_203;
		case 204 :
			return TRAINING_LEVEL_204;
		case 211 :
			return TRAINING_LEVEL_211;
		case 212 :
			return TRAINING_LEVEL_212;
		case 213 :
			return TRAINING_LEVEL_213;
		case 301 :
			return TRAINING_LEVEL_301;
		case 302 :
			return TRAINING_LEVEL_302;
		case 303 :
			return TRAINING_LEVEL_303;
		case 304 :
			return TRAINING_LEVEL_304;
		case 305 :
			return TRAINING_LEVEL_305;
		case 306 :
			return TRAINING_LEVEL_306;
		case 312 :
			return TRAINING_LEVEL_312;
		case 313 :
			return TRAINING_LEVEL_313;
		case 314 :
			return TRAINING_LEVEL_314;
		default :
			return 0;
		}
	}
}
