using System;
using DG.Tweening;
using UnityEngine;

public static class Util
{
    /// <summary> The button breathes, 1 to 1.1 and back for ever, time seconds each way. </summary>
    public static void DoBtnLoopAnim(Transform tr, float time)
    {
        tr.DOScale(1.1f, time).SetLoops(-1, LoopType.Yoyo);
    }

    /// <summary> One press, to 0.9 and back in time seconds, then callback. </summary>
    public static void DoBtnAnim(Transform tr, float time, Action callback)
    {
        tr.DOScale(0.9f, time / 2).SetLoops(2, LoopType.Yoyo).OnComplete(() =>
        {
            if (callback != null)
            {
                callback();
            }
        });
    }
}
