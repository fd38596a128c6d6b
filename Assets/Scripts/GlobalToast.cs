/*
 * Shows short toast messages through one persistent toast object, using three ShowGlobalToast
 * overloads. The overloads that take an index tint the background sprite by color name and get
 * their text from TextIndex, which keeps the passed text unless the index has a built-in message.
 * The text-only overload instead swaps the background sprite name for red or green and shows the
 * text directly. Every call restarts the scale and alpha tweens and activates the toast, so each
 * new call overwrites the text on screen.
 */
using UnityEngine;
public class GlobalToast : MonoBehaviour {
    private static GlobalToast _instance;

    public GameObject oGlobalToast;
    GameObject CurrentToast;

    public TweenAlpha _tweenAlpha;
    public TweenScale _tweenScale;

    public UISprite sprite_BG;
 
    string MSG = string.Empty;
    #region GlobalToast
    public UILabel lbl_Msg;//메세지

    /// <summary>
    /// Passes string.Empty to TextIndex, so index 1 shows its built-in message and any other index
    /// shows an empty label.
    /// </summary>
    public void ShowGlobalToast(int index, string isColor)
    {
        // Each color check is independent, and any other name keeps the sprite's previous tint.
        if(isColor == "red")
        {
            sprite_BG.color = new Color(255.0f / 255.0f, 21.0f / 255.0f, 15.0f / 255.0f, 255.0f / 255.0f);
        }
        if (isColor == "green")
        {
            sprite_BG.color = new Color(0.0f / 255.0f, 144.0f / 255.0f, 67.0f / 255.0f, 255.0f / 255.0f);
        }
        if (isColor == "blue")
        {
            sprite_BG.color = new Color(4.0f / 255.0f, 87.0f / 255.0f, 169.0f / 255.0f, 255.0f / 255.0f);
        }
        if (isColor == "purple")
        {
            sprite_BG.color = new Color(98.0f / 255.0f, 51.0f / 255.0f, 156.0f / 255.0f, 255.0f / 255.0f);
        }
        if(isColor == "orange")
        {
            sprite_BG.color = new Color(138.0f / 255.0f, 82.0f / 255.0f, 12.0f / 255.0f, 255.0f / 255.0f);
        }
        
        TextIndex(index, string.Empty);
        _tweenScale.enabled = true;
        _tweenAlpha.enabled = true;
        _tweenScale.ResetToBeginning();
        _tweenAlpha.ResetToBeginning();
        oGlobalToast.SetActive(true);

        lbl_Msg.text = MSG;
    }
    
    /// <summary>
    /// Changes only spriteName and never sprite_BG.color, so a tint left by an earlier index call
    /// stays. Colors other than red and green, such as blue, keep the previous sprite name.
    /// </summary>
    public void ShowGlobalToast(string Text, string isColor)
    {
        if (isColor == "red")
        {
            sprite_BG.spriteName = "lightpopup3_bg";
        }
        if (isColor == "green")
        {
            sprite_BG.spriteName = "lightpopup2_bg";
        }
       
        _tweenScale.enabled = true;
        _tweenAlpha.enabled = true;
        _tweenScale.ResetToBeginning();
        _tweenAlpha.ResetToBeginning();
        oGlobalToast.SetActive(true);

        lbl_Msg.text = Text;
    }
    /// <summary>
    /// Works like the index-only overload, except that for any index other than 1 the given text is
    /// shown.
    /// </summary>
    public void ShowGlobalToast(int index, string text , string isColor)
    {
        if (isColor == "red")
        {
            sprite_BG.color = new Color(255.0f / 255.0f, 21.0f / 255.0f, 15.0f / 255.0f, 255.0f / 255.0f);
        }
        if (isColor == "green")
        {
            sprite_BG.color = new Color(0.0f / 255.0f, 144.0f / 255.0f, 67.0f / 255.0f, 255.0f / 255.0f);
        }
        if (isColor == "blue")
        {
            sprite_BG.color = new Color(4.0f / 255.0f, 87.0f / 255.0f, 169.0f / 255.0f, 255.0f / 255.0f);
        }
        if (isColor == "purple")
        {
            sprite_BG.color = new Color(98.0f / 255.0f, 51.0f / 255.0f, 156.0f / 255.0f, 255.0f / 255.0f);
        }
        if (isColor == "orange")
        {
            sprite_BG.color = new Color(138.0f / 255.0f, 82.0f / 255.0f, 12.0f / 255.0f, 255.0f / 255.0f);
        }
        TextIndex(index, text);
        _tweenScale.enabled = true;
        _tweenAlpha.enabled = true;
        _tweenScale.ResetToBeginning();
        _tweenAlpha.ResetToBeginning();
        oGlobalToast.SetActive(true);

        lbl_Msg.text = MSG;
    }
    /// <summary>
    /// MSG is first set to the given text and then replaced for index 1; for example, index 1 with
    /// any text still shows the built-in message.
    /// </summary>
    void TextIndex(int index , string sz_text)
    {
        MSG = sz_text;
        switch (index)
        {
            case 1:
                MSG = "재료가 부족합니다";
                break;
        }
    }
    #endregion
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
            // Unlike the achievement and effect managers, this destroys the whole duplicate
            // GameObject, along with its toast children.
            Destroy(gameObject);
        }
    }
    public static GlobalToast Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(GlobalToast)) as GlobalToast;

                if (_instance == null)
                {
                    Debug.Log("GlobalToast Instance Create");

                    GameObject newgameObject = new GameObject("GlobalToast");

                    _instance = newgameObject.AddComponent<GlobalToast>();
                }
            }
            return _instance;
        }
    }
}
