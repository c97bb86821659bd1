/*
 * Shared data types: the two scan types, a serializable selection list, sprite entries for the
 * game, and static GlobalObserver fields that keep the choices across scene loads.
 */
using System.Collections.Generic;
using UnityEngine;
namespace GlobalStats
{
    public static class GlobalObserver
    {
        public static radarItems actualListItems;
        /// <summary>
        /// Written by Selector.Loadgame before the next scene loads.
        /// </summary>
        public static int chosenBag = 0;
    }

    public enum scanItemsType { boy, girl }

    [System.Serializable]
    public class radarItems
    {
        public List<radarItem> itemsList;
    }

    [System.Serializable]
    public class radarItem
    {
        public scanItemsType IType;
        public bool isSelected;
    }

    [System.Serializable]
    public class radarGameItem
    {
        public scanItemsType itemT_Type;
        public Sprite sprite;
    }
}
