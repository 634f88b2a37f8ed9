/*
 * Fades the CanvasGroup on the same object toward a target alpha. SetAlpha records the target and
 * raises a flag, and Update then eases the alpha each frame until it lands. Input blocking follows
 * the fade: it is switched on only when a fade to exactly 1 finishes, and off when a fade to
 * exactly 0 finishes.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class FadeInOut : MonoBehaviour
{
    private CanvasGroup canvasGroup;
    private bool isFading;
    private float currentVelocity;
    private float targetAlpha;
    private float timeToFade = 0.1f;



    public virtual void Start()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        // Starts at whatever target has been set, which is 0 unless SetAlpha ran first.
        canvasGroup.alpha = targetAlpha;
        canvasGroup.blocksRaycasts = false;
    }

    void Update()
    {
        if (isFading)
        {
            FadeAnimation();
        }
    }

    public void SetAlpha(float val)
    {
        isFading = true;
        targetAlpha = val;
    }

    void FadeAnimation()
    {
        // At a time scale of 0.1 or less the alpha snaps to the target. The fading flag stays set,
        // so the smooth path takes over once time runs again.
        if (Time.timeScale <= 0.1f)
        {
            canvasGroup.alpha = targetAlpha;
            if (targetAlpha.Equals(1))
            {
                canvasGroup.blocksRaycasts = true;
            }
            else if (targetAlpha.Equals(0))
            {
                canvasGroup.blocksRaycasts = false;
            }
        }
        else
        {
            canvasGroup.alpha = Mathf.SmoothDamp(canvasGroup.alpha, targetAlpha, ref currentVelocity, timeToFade);

            // Once within 0.01 of the target the value is snapped and the fade stops. For example,
            // 0.995 on its way to 1 becomes exactly 1.
            if (IsApproximately(canvasGroup.alpha, targetAlpha, 0.01f))
            {
                canvasGroup.alpha = targetAlpha;
                isFading = false;
                if (targetAlpha.Equals(1))
                {
                    canvasGroup.blocksRaycasts = true;
                }
                else if (targetAlpha.Equals(0))
                {
                    canvasGroup.blocksRaycasts = false;
                }
            }
        }

    }

    bool IsApproximately(float a, float b, float tolerance)
    {
        return Mathf.Abs(a - b) < tolerance;

    }

}
