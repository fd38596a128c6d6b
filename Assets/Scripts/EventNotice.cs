/*
 * Shows a tinted notice by reusing one toast object and restarting its scale and alpha tweens.
 * ShowEventNotice sets the label color from a color name, takes its text from TextIndex, resets
 * both tweens to their start and activates the toast. Only index 121 sets the message; any other
 * index leaves MSG at its previous value, which starts out empty.
 */
using UnityEngine;
public class EventNotice : MonoBehaviour {

    public GameObject oGlobalToast;
    GameObject CurrentToast;

    private static EventNotice _instance;


    public UILabel lbl_Msg;//메세지
    public UISprite sprite_BG;
    string MSG = string.Empty;

    public TweenAlpha _tweenAlpha;
    public TweenScale _tweenScale;

    public void ShowEventNotice(int index , string text , string isColor)
    {
        // Each color check is independent, and an unknown name leaves the label's previous color
        // in place.
        if (isColor == "gold")
        {
            lbl_Msg.color = new Color(255.0f / 255.0f, 195.0f / 255.0f, 0.0f / 255.0f, 255.0f / 255.0f);
        }
        if (isColor == "green")
        {
            lbl_Msg.color = new Color(113.0f / 255.0f, 223.0f / 255.0f, 92.0f / 255.0f, 255.0f / 255.0f);
        }
        if (isColor == "blue")
        {
            lbl_Msg.color = new Color(100.0f / 255.0f, 223.0f / 255.0f, 248.0f / 255.0f, 255.0f / 255.0f);
        }
        if (isColor == "red")
        {
            lbl_Msg.color = new Color(255.0f / 255.0f, 41.0f / 255.0f, 41.0f / 255.0f, 255.0f / 255.0f);
        }
        TextIndex(index , text);
        _tweenScale.enabled = true;
        _tweenAlpha.enabled = true;
        // ResetToBeginning restarts both tweens from their first value even when the previous
        // notice is still animating.
        _tweenScale.ResetToBeginning();
        _tweenAlpha.ResetToBeginning();
        oGlobalToast.SetActive(true);

        lbl_Msg.text = MSG;
    }
    /// <summary>
    /// Only case 121 writes MSG; for example, index 5 with any text shows whatever the last call to
    /// index 121 stored.
    /// </summary>
    void TextIndex(int index , string sz_text)
    {
        switch (index)
        {
            case 121:
                MSG = sz_text;
                break;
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
            Destroy(this);
        }
    }
    public static EventNotice Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(EventNotice)) as EventNotice;

                if (_instance == null)
                {
                    Debug.Log("EventNotice Instance Create");

                    GameObject newgameObject = new GameObject("EventNotice");

                    _instance = newgameObject.AddComponent<EventNotice>();
                }
            }
            return _instance;
        }
    }
}
