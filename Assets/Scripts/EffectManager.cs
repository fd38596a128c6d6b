/*
 * Spawns effect prefabs from a single persistent instance whose prefab references are set in the
 * Inspector. One overload sets only the clone's position. The other also parents and scales the
 * clone and places it in local or world coordinates. Awake keeps the first instance across scene
 * loads, and Instance finds or creates one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;



public class EffectManager : MonoBehaviour
{

    public GameObject g_FishMakeEff;
    public GameObject g_HitEffect;
    public GameObject g_GetCollectionEff;
    public GameObject g_BossDieEffect;
    private static EffectManager _instance;

    void Awake()
    {

        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (_instance != this)
        {
            Debug.LogWarning("A singleton already exists! Destroying new one.");
            Destroy(this);
        }
    }

    public void MakeEffect(GameObject Effect, Vector3 MakePos)
    {
        GameObject Eff = (GameObject)Instantiate(Effect);
        // The clone has no parent, so its localPosition is the same as its world position.
        Eff.transform.localPosition = MakePos;
    }
    public void MakeEffect(GameObject Effect, Vector3 MakePos, Vector3 MakeScale ,Transform Parent , bool isLocal)
    {
        GameObject Eff = (GameObject)Instantiate(Effect);
        // The parent is set before the position so that, when isLocal is true, MakePos is measured
        // relative to Parent.
        Eff.transform.parent = Parent;

        if(isLocal)
        {
            Eff.transform.localPosition = MakePos;
        }
        else
        {
            Eff.transform.position = MakePos;
        }
        // localScale is relative to the new parent, so the final world size also depends on
        // Parent's scale.
        Eff.transform.localScale = MakeScale;
    }
  

    public static EffectManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(EffectManager)) as EffectManager;

                if (_instance == null)
                {
                    Debug.Log("UserInfo Instance Create");

                    GameObject newgameObject = new GameObject("EffectManager");

                    _instance = newgameObject.AddComponent<EffectManager>();
                }
            }
            return _instance;
        }
    }
}
