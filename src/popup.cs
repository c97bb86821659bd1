using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Offers to unlock a locked tile for a rewarded video.
/// </summary>
public class popup : MonoBehaviour
{
    public static popup inst;
    public GameObject panel;
    public Button _Do;
    public Button _Close;
    // The tile's object name, which is also its PlayerPrefs key.
    private string key;

    void Awake()
    {
        inst = this;
    }

    void Start()
    {
        _Do.onClick.AddListener(() =>
        {
            AdMobController.Instance.ShowRewardedVideo(() =>
            {
                PlayerPrefs.SetInt(key, 1);
                GameObject.Find(key).GetComponent<Selector>().Unlocker();
                panel.SetActive(false);
            }, () =>
            {
                NativeFeatues.inst.ShowShortToast(Localization.inst.GetString("ErrAds"));
            });
        });
        _Close.onClick.AddListener(() =>
        {
            panel.SetActive(false);
        });
    }

    public void Init(string key)
    {
        this.key = key;
        panel.SetActive(true);
    }
}
