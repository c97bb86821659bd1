using System.IO;
using UnityEngine;

/// <summary>
/// Saves the picture and hands it with the text to Android's share sheet.
/// </summary>
public class Share : MonoBehaviour
{
    public static Share Instance;

    void Awake()
    {
        Instance = this;
    }

    public void OnShareTextWithImage(string text, Texture2D tex, string name)
    {
        // The other app reads the picture from a file, so it is written out first.
        var path = Path.Combine(Application.persistentDataPath, name + ".png");
        File.WriteAllBytes(path, tex.EncodeToPNG());

        var intent = new AndroidJavaObject("android.content.Intent");
        intent.Call<AndroidJavaObject>("setAction", "android.intent.action.SEND");
        intent.Call<AndroidJavaObject>("setType", "image/png");
        intent.Call<AndroidJavaObject>("putExtra", "android.intent.extra.TEXT", text);
        var uri = new AndroidJavaClass("android.net.Uri").CallStatic<AndroidJavaObject>("parse", "file://" + path);
        intent.Call<AndroidJavaObject>("putExtra", "android.intent.extra.STREAM", uri);

        var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("startActivity", intent);
    }
}
