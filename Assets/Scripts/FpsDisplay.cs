/*
 * Measures the frame rate over windows of about 0.2 seconds and draws it as white text along the
 * bottom of the screen.
 */
using UnityEngine;

/// <summary>
/// FPS表示テストOBJ.
/// </summary>
public class FpsDisplay : MonoBehaviour
{

    float startTime; // 計測開始.
    float dt;        // 経過時間.
    int flameCnt;    // フレームカウント.
    int fps;          // フレームレート.

    float interval = 0.2f; // 計測間隔(秒).

    void LateUpdate()
    {
        // 経過時間.
        dt = Time.time - startTime;

        // フレームカウント.
        flameCnt++;

        // 値を求める.
        if (dt >= interval)
        {
            // Example: 12 frames counted over 0.2 seconds gives 60; the int cast truncates any
            // fraction.
            fps = (int)(flameCnt / dt);

            // 初期化.
            flameCnt = 0;

            // 開始時間を入れ替える.
            startTime = Time.time;
        }
    }

    void OnGUI()
    {
        int w = Screen.width, h = Screen.height;
        GUIStyle style = new GUIStyle();
        // The label strip is one twenty-fifth of the screen height with integer division; at a
        // height of 1080 it is 43 pixels tall, starts at y 1037 and uses a 43-point font.
        Rect rect = new Rect(0, h - h / 25, w, h / 25);
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = h / 25;
        style.normal.textColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        string text = string.Format("FPS:{0}", fps);
        
        GUI.Label(rect, text, style);
    }
}
