/*
 * Reports achievements and leaderboard scores through Unity's Social API from a single persistent
 * instance. Callers pass 1-based indexes, which are shifted onto the 0-based code arrays, and
 * completion is reported as 100 percent; both callbacks ignore the result. Awake keeps the first
 * instance across scene loads, and the Instance getter finds or creates one on demand.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Cs_AchievementManager : MonoBehaviour {  

    private static Cs_AchievementManager _instance;

	public string[] m_szAchievementCode = new string[]
    {
        "ACHIEVEMENT_ID_1",
        "ACHIEVEMENT_ID_2",
        "ACHIEVEMENT_ID_3",
        "ACHIEVEMENT_ID_4",
        "ACHIEVEMENT_ID_5",
    };

    public string[] m_szLeaderBoardCode = new string[]
    {
        ""
    };

    /// <summary>
    /// An _index of 1 maps to element 0; 0, or anything above the array length of 5, throws an
    /// index-out-of-range exception.
    /// </summary>
    public void AchievementComplete(int _index)
    {
        Social.ReportProgress(Instance.m_szAchievementCode[_index-1], 100.0f, (bool success) =>
        {
        });
    }

    /// <summary>
    /// The leaderboard array has one element, so only _index 1 is valid here.
    /// </summary>
    public void SaveLeaderBoard(int _index , long saveScore)
    {
        Social.ReportScore(saveScore, Instance.m_szLeaderBoardCode[_index-1], (bool success) =>
        {
        });
    }

    public void ShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }

    private void Awake()
    {

        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (_instance != this)
        {
            Debug.LogWarning("A singleton already exists! Destroying new one.");
            // Destroy(this) removes only the duplicate component and leaves its GameObject in the
            // scene.
            Destroy(this);
        }
    }
    public static Cs_AchievementManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(Cs_AchievementManager)) as Cs_AchievementManager;

                if (_instance == null)
                {
                    Debug.Log("AchievementManager Instance Create");

                    GameObject newgameObject = new GameObject("AchievementManager");

                    _instance = newgameObject.AddComponent<Cs_AchievementManager>();
                }
            }
            return _instance;
        }
    }
}
