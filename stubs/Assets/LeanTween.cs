// Stand-in for the LeanTween tweening asset: move() slides a RectTransform's anchoredPosition to a target
// over the given seconds, frame by frame, along the chosen ease curve.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
    linear,
    easeOutBack
}

public class LTDescr
{
    internal RectTransform rect;
    internal Vector3 from, to;
    internal float time, passed;
    LeanTweenType ease = LeanTweenType.linear;

    public LTDescr setEase(LeanTweenType easeType)
    {
        ease = easeType;
        return this;
    }

    // Returns true once the tween has reached its target.
    internal bool Update()
    {
        passed += Time.deltaTime;
        float t = time > 0 ? Math.Min(passed / time, 1f) : 1f;
        if (ease == LeanTweenType.easeOutBack)
            t = (t - 1) * (t - 1) * (2.70158f * (t - 1) + 1.70158f) + 1;
        rect.anchoredPosition = from + (to - from) * t;
        return passed >= time;
    }
}

public class LeanTween : MonoBehaviour
{
    static LeanTween runner;
    List<LTDescr> tweens = new List<LTDescr>();

    public static LTDescr move(RectTransform rectTrans, Vector3 to, float time)
    {
        if (!runner)
        {
            GameObject go = new GameObject("LeanTween");
            DontDestroyOnLoad(go);
            runner = go.AddComponent<LeanTween>();
        }
        LTDescr tween = new LTDescr { rect = rectTrans, from = rectTrans.anchoredPosition, to = to, time = time };
        runner.tweens.Add(tween);
        return tween;
    }

    void Update()
    {
        tweens.RemoveAll(tween => !tween.rect || tween.Update());
    }
}
