/*
 * Draws one text-less button styled by style_1. Its rectangle is laid out in a 1920x1080 design
 * space and scaled to the real screen, with separate landscape and portrait coordinates. A click
 * is passed on as a Button message to this GameObject.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI_Texture_Multiplescreens : MonoBehaviour
{
    public float native_width = 1920;
    public float native_height = 1080;
    public float xPositionPortrait = 1f;
    public float yPositionPortrait = 1f;
    public float xSizePortrait = 1f;
    public float ySizePortrait = 1f;
    public float xPositionLandScape = 1f;
    public float yPositionLandScape = 1f;
    public float xSizeLandScape = 1f;
    public float ySizeLandScape = 1f;
    public GUISkin guiSkin;
    public GUIStyle style_1;
    public int depth = 1;

    public virtual void OnGUI()
    {
        GUI.depth = depth;
        GUI.skin = guiSkin;
        // The two axes are scaled separately: a 960x540 screen gives 0.5 and 0.5, so a rect at x
        // 100 with width 200 draws at 50 with width 100.
        float scaleX = Screen.width / native_width;
        float scaleY = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(scaleX, scaleY, 1));
        // A screen exactly 800 pixels wide takes the landscape rect whatever the orientation.
        if (Screen.width == 800 || Screen.orientation == ScreenOrientation.Landscape || Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight)
        {
            if (GUI.Button(new Rect(xPositionLandScape, yPositionLandScape, xSizeLandScape, ySizeLandScape), string.Empty, style_1))
            {
                SendMessage("Button", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (GUI.Button(new Rect(xPositionPortrait, yPositionPortrait, xSizePortrait, ySizePortrait), string.Empty, style_1))
        {
            SendMessage("Button", SendMessageOptions.DontRequireReceiver);
        }
    }
}
