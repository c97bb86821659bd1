// Stand-in for DOTween's shortcut to kill a component's tweens: nothing in this game starts a
// tween, so there is none to kill.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static int DOKill(this Component target)
        {
            return 0;
        }
    }
}
