/*
 * Shows a loading panel whose label cycles through trailing dots. ShowLoading switches the panel
 * off and on, stops any running text coroutine and starts a new one, so at most one animation runs
 * at a time. The coroutine loops while the panel is active, changing the label every 0.6 seconds,
 * and ends on its own once the panel is deactivated.
 */
using UnityEngine;
using System.Collections; 
public class LoadingUI : MonoBehaviour {
    private static LoadingUI _instance;

    public GameObject g_Loading;
    public UILabel lbl_Loading;

    public UILabel lbl_NpcName;
    public UILabel lbl_LoadingTip;

    private Coroutine loadingTextRoutine;

    public void ShowLoading()
    {
        // Turning the panel off and straight back on makes a repeated call restart its enable
        // logic even if the panel was already showing.
        g_Loading.SetActive(false);
        g_Loading.SetActive(true);

        if (loadingTextRoutine != null)
        {
            StopCoroutine(loadingTextRoutine);
        }
        loadingTextRoutine = StartCoroutine(delayText());

    }
    IEnumerator delayText()
    {
        // The active check runs only once per 2.4-second cycle, so after the panel is hidden the
        // label can still change up to three more times before the loop exits.
        while (g_Loading.activeSelf)
        {
            yield return new WaitForSeconds(0.6f);
            lbl_Loading.text = "Loading";
            yield return new WaitForSeconds(0.6f);
            lbl_Loading.text = "Loading.";
            yield return new WaitForSeconds(0.6f);
            lbl_Loading.text = "Loading..";
            yield return new WaitForSeconds(0.6f);
            lbl_Loading.text = "Loading...";
        }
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
            Destroy(gameObject);
        }
    }
    public static LoadingUI Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(LoadingUI)) as LoadingUI;

                if (_instance == null)
                {

                    _instance = new GameObject("LoadingUI").AddComponent<LoadingUI>();
                }
            }
            return _instance;
        }
    }
}
