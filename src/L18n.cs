/*
 * Fills this object's Text with the localized string for key once, at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class L18n : MonoBehaviour
{
    public string key;
    void Start()
    {
        GetComponent<Text>().text = Localization.inst.GetString(key);
    }

    void Update()
    {
        
    }
}
