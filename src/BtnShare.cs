/*
 * On click, shares a localized "share" text, the app name and a link together with the tex image.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnShare : MonoBehaviour
{
    public Texture2D tex;
    // Use this for initialization
    void Start ()
    {
        GetComponent<Button>().onClick.AddListener(() =>
        {
            var url = "#valvavio https://app.example/share";
            // Elapsed time in milliseconds with the point removed, e.g. Time.time 1.2345 gives
            // 1234.5 and the name img_12345.
            var name = "img_"+(Time.time*1000).ToString().Replace(".", string.Empty);
            var text = Localization.inst.GetString("share") + Localization.inst.GetString("appName") +url;
            Share.Instance.OnShareTextWithImage(text, tex, name);
        });
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
