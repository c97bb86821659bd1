/*
 * Keeps one persistent component that forwards calls to an Android Java plugin class. The first
 * instance survives scene loads and passes the current activity to the plugin through SetContext,
 * and any later copy destroys its own object. Each public method calls a static Java method of the
 * same purpose and does nothing while nativeJavaClass is null.
 */
using UnityEngine;

public class NativeFeatues : MonoBehaviour
{
    public static NativeFeatues inst;
    void Awake()
    {
        if (inst == null)
        {
            inst = this;
            DontDestroyOnLoad(gameObject);
            nativeJavaClass = new AndroidJavaClass("ozgurgorgulu.unitydeviceinfoplugin.Native");
            var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            var context = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            // Runs before any method below can reach the plugin.
            nativeJavaClass.CallStatic("SetContext", new object[] { context });
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Static, so every instance shares it; only the first instance's Awake assigns it.
    /// </summary>
    static AndroidJavaClass nativeJavaClass = null;

    public void ShowShortToast(string mes)
    {
        if (nativeJavaClass != null)
        {
            // The second argument selects duration: false here, true in ShowLongToast.
            nativeJavaClass.CallStatic("ShowToast", new object[] { mes, false });
        }
    }

    public void ShowLongToast(string mes)
    {
        if (nativeJavaClass != null)
        {
            nativeJavaClass.CallStatic("ShowToast", new object[] { mes, true });
        }
    }

    public void ShowAlertDialog()
    {
        if (nativeJavaClass != null)
        {
            // Passes a fixed title, message and button text plus a true flag.
            nativeJavaClass.CallStatic("ShowAlertDialog", new object[] { "This is alert dialog title.", "Sample message", "Dismiss", true });
        }
    }

    public void Share()
    {
        if (nativeJavaClass != null)
        {
            nativeJavaClass.CallStatic("Share", new object[] { "This is shared text.", "Example share intent" });
        }
    }

    public void OpenCamera()
    {
        if (nativeJavaClass != null)
        {
            nativeJavaClass.CallStatic("OpenCamera", new object[] { });
        }
    }

    public void SendNotification()
    {
        if (nativeJavaClass != null)
        {
            nativeJavaClass.CallStatic("SendNotification", new object[] { "Notification title", "Notification content" });
        }
    }
}
