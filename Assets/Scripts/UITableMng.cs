using UnityEngine;

// 업적 테이블과 시간 문자열.
public class UITableMng : MonoBehaviour
{
	// 남은 시간(초) -> "mm:ss"
	public static string TimeString(float _seconds)
	{
		int iTime = (int)Mathf.Ceil(Mathf.Max(0f, _seconds));
		return string.Format("{0:00}:{1:00}", iTime / 60, iTime % 60);
	}

	// 업적 목표치 [업적, 보상 단계 0..19]. Values are not in the code [guess]; each must be > 0 (gauge divisor).
	public static float[,] m_fArchieveCondition = new float[,] {
		{1, 2, 3, 5, 7, 10, 15, 20, 25, 30, 40, 50, 60, 70, 80, 90, 100, 120, 150, 200},						// 0 생존 일수
		{1, 2, 3, 5, 7, 10, 15, 20, 25, 30, 40, 50, 60, 70, 80, 90, 100, 120, 150, 200},						// 1 사망 횟수
		{1, 2, 3, 5, 7, 10, 15, 20, 25, 30, 40, 50, 60, 70, 80, 90, 100, 120, 150, 200},						// 2 (no counter in code)
		{1, 2, 3, 5, 7, 10, 15, 20, 25, 30, 40, 50, 60, 70, 80, 90, 100, 120, 150, 200},						// 3 (no counter in code)
		{1, 2, 3, 5, 7, 10, 15, 20, 25, 30, 40, 50, 60, 70, 80, 90, 100, 120, 150, 200},						// 4 (no counter in code)
		{10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 110, 120, 130, 140, 150, 160, 170, 180, 190, 200},			// 5 나무 베기
		{10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 110, 120, 130, 140, 150, 160, 170, 180, 190, 200},			// 6 바위 캐기
		{5, 10, 15, 20, 25, 30, 35, 40, 45, 50, 55, 60, 65, 70, 75, 80, 85, 90, 95, 100},						// 7 희귀 광석 캐기
		{1, 2, 3, 5, 7, 10, 15, 20, 25, 30, 40, 50, 60, 70, 80, 90, 100, 120, 150, 200},						// 8 무기 제작
		{1, 2, 3, 5, 7, 10, 15, 20, 25, 30, 40, 50, 60, 70, 80, 90, 100, 120, 150, 200},						// 9 건축물 건설
		{5, 10, 15, 20, 25, 30, 35, 40, 45, 50, 55, 60, 65, 70, 75, 80, 85, 90, 95, 100},						// 10 요리
	};

	// 업적 내용 (rows 2-4 have no counter in code: empty)
	public static string m_sArchieveContents(int _index)
	{
		switch(_index)
		{
			case 0: return "생존 일수";
			case 1: return "사망 횟수";
			case 5: return "나무 베기";
			case 6: return "바위 캐기";
			case 7: return "희귀 광석 캐기";
			case 8: return "무기 제작";
			case 9: return "건축물 건설";
			case 10: return "요리하기";
		}
		return string.Empty;
	}
}
