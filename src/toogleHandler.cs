using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reports its Toggle's changes for one item type to AllToogleHandler.
/// </summary>
public class toogleHandler : MonoBehaviour
{
    public GlobalStats.scanItemsType thisToogleType;

    void Start()
    {
        GetComponent<Toggle>().onValueChanged.AddListener(value =>
        {
            AllToogleHandler.Instance.setItem(thisToogleType, value);
        });
    }
}
