using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GlobalStats;

/// <summary>
/// A persistent singleton holding every game item, and the ones of the selected types for the radar.
/// </summary>
public class ItemsController : MonoBehaviour
{
    public static ItemsController Instance;
    public List<radarGameItem> allItems;
    public List<radarGameItem> genericalItemsList = new List<radarGameItem>();

    void Awake()
    {
        // As NativeFeatues: the copy made by reloading the selection scene destroys itself.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void genericNewActualItemList(radarItems items)
    {
        genericalItemsList = allItems.Where(gi => items.itemsList.Any(i => i.isSelected && i.IType == gi.itemT_Type)).ToList();
    }
}
