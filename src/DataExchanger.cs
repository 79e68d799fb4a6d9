/*
 * Shows a message in an input field, and sends that field's current text to the static
 * setDataFromUnity method on the current Android activity.
 */
using UnityEngine;

public class DataExchanger : MonoBehaviour
{
    public void ShowMessage(string message)
    {
        fld.text = message;
    }

    public UnityEngine.UI.InputField fld;

    public void PassDataToAndroid()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.CallStatic("setDataFromUnity", fld.text);
    }
}
