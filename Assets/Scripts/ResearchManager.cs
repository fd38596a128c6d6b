/*
 * Sets up the research trigger objects of a scene from the research state arrays that
 * UIResearchMng holds in static fields. Start runs once and shows or hides entries of
 * g_ResearchCollider by research number. Entries 11 and 21 show only when their state is exactly
 * 1. The 31–36 group depends on state 31 being 2 or 3 and on item states 31–33. A state 41 of 3 or
 * more switches the cabin door to its opened form.
 */
using UnityEngine;

public class ResearchManager : MonoBehaviour {
    public static int m_iAnimalCount21 = 0;

    public TweenRotation _tweenRot_CabinDoor41;
    public Collider _Collision_CabinDoor41;
    public GameObject g_Collider_CabinDoor41;
    public TweenRotation _tweenRot_SafeLock42;
    public TweenRotation _tweenRot_Cabinet43;
    public TweenRotation _tweenRot_Cabinet44;

    /// <summary>
    /// The array is indexed by research number, not packed, so only slots such as 11, 21 and 31–36
    /// are read, and each of those slots must be assigned in the inspector.
    /// </summary>
    public GameObject[] g_ResearchCollider = new GameObject[100];

    void Start()
    {
        if (UIResearchMng.m_iResearch_State_Index[11] == 1)
        {
            g_ResearchCollider[11].SetActive(true);
        }
        else
        {
            g_ResearchCollider[11].SetActive(false);
        }

        if (UIResearchMng.m_iResearch_State_Index[21] == 1)
        {
            g_ResearchCollider[21].SetActive(true);
        }
        else
        {
            g_ResearchCollider[21].SetActive(false);
        }

        // Example: at state 3, slot 31 is not activated, slots 33 and 35 are always shown, and
        // slots 32, 34 and 36 appear only while item states 31, 32 and 33 are still 0.
        if (UIResearchMng.m_iResearch_State_Index[31] == 2 || UIResearchMng.m_iResearch_State_Index[31] == 3)
        {
            if (UIResearchMng.m_iResearch_State_Index[31] == 2)
            {
                g_ResearchCollider[31].SetActive(true);
            }

            if (UIResearchMng.m_iResearch_ItemState[31] == 0)
            {
                g_ResearchCollider[32].SetActive(true);
            }

            g_ResearchCollider[33].SetActive(true);

            if (UIResearchMng.m_iResearch_ItemState[32] == 0)
            {
                g_ResearchCollider[34].SetActive(true);
            }

            g_ResearchCollider[35].SetActive(true);

            if (UIResearchMng.m_iResearch_ItemState[33] == 0)
            {
                g_ResearchCollider[36].SetActive(true);
            }
        }
        else
        {
            // In any other state the whole 31–36 group is hidden; the activeSelf checks only skip
            // objects that are already inactive.
            if (g_ResearchCollider[31].activeSelf)
            {
                g_ResearchCollider[31].SetActive(false);
            }
            if (g_ResearchCollider[32].activeSelf)
            {
                g_ResearchCollider[32].SetActive(false);
            }
            if (g_ResearchCollider[33].activeSelf)
            {
                g_ResearchCollider[33].SetActive(false);
            }
            if (g_ResearchCollider[34].activeSelf)
            {
                g_ResearchCollider[34].SetActive(false);
            }
            if (g_ResearchCollider[35].activeSelf)
            {
                g_ResearchCollider[35].SetActive(false);
            }
            if (g_ResearchCollider[36].activeSelf)
            {
                g_ResearchCollider[36].SetActive(false);
            }
        }

        // From state 3 upward, the door's rotation tween is enabled and both its collider
        // component and its collider object are switched off.
        if (UIResearchMng.m_iResearch_State_Index[41] >= 3)
        {
            _tweenRot_CabinDoor41.enabled = true;
            _Collision_CabinDoor41.enabled = false;
            g_Collider_CabinDoor41.SetActive(false);
        }
    }
}
