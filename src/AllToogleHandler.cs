/*
 * Keeps an editable radarItems selection in sync with a set of toggle controls and hands that
 * selection to the game scene. setItem writes one item's flag, pushes every item's flag back onto
 * the toggle of the same type, and re-selects boy whenever nothing is left selected. move_to_game
 * publishes the list through GlobalObserver and ItemsController before loading scene 2.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GlobalStats;
using System.Linq;

public class AllToogleHandler : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last instance to wake is the one other scripts reach.
    /// </summary>
    public static AllToogleHandler Instance;
    public List<toogleHandler> toogleList;
    [SerializeField]
    public radarItems editingItemsList;
    
    private void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start ()
    {
		
	}

    public void setItem(GlobalStats.scanItemsType value, bool boolValue)
    {
        var cItem = editingItemsList.itemsList.FirstOrDefault(tval => tval.IType == value);
        if (cItem != null)
            cItem.isSelected = boolValue;

        foreach (var tHandler in toogleList.Where(tl => tl != null))
        {
            var tItem = editingItemsList.itemsList.FirstOrDefault(tval => tval.IType == tHandler.thisToogleType);
            if (tItem != null)
                tHandler.GetComponent<Toggle>().isOn = tItem.isSelected;
        }

        // Keeps at least one item on: clearing the last selection switches boy back on, and the
        // recursive call re-syncs the toggles.
        if (editingItemsList.itemsList.FirstOrDefault(t => t.isSelected) == null)
            setItem(scanItemsType.boy, true);
    }

    public void move_to_game()
    {
        SoundController.Instance.Play("click");
        GlobalObserver.actualListItems = editingItemsList;
        ItemsController.Instance.genericNewActualItemList(editingItemsList);
        SceneManager.LoadScene(2);
        // LoadScene finishes on the next frame, so this call still runs in the current scene.
        AdMobController.Instance.SceneLoading();
    }
	 
	// Update is called once per frame
	void Update ()
    {
	}
}
