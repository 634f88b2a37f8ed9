/*
 * Fades an Image's alpha over a set time after a delay. FadeIn takes alpha from 1 to 0 and then
 * disables the image. FadeOut takes it from 0 to 1 and leaves the image enabled.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections;

public class UIFader : MonoBehaviour
{
    public enum FADE
    {
        FadeIn = 0,
        FadeOut = 1,
    }

    public Image img;

    public void Fade(FADE fadeDir, float fadeDuration,float StartDelay)
    {
        if(img != null)
        {
            if(fadeDir == FADE.FadeIn)
            {
                StartCoroutine(FadeCoroutine(1, 0, fadeDuration,StartDelay,true));
            }
            if(fadeDir == FADE.FadeOut)
            {
                StartCoroutine(FadeCoroutine(0, 1, fadeDuration, StartDelay, false));
            }
        }
    }

    IEnumerator FadeCoroutine(float From, float To, float Duration, float StartDelay, bool DisableOnFinish)
    {
        yield return new WaitForSeconds(StartDelay);
        
        float t = 0f;
        Color col = img.color;
        img.enabled = true;
        img.color = new Color(col.r, col.g, col.b, From);
        while (t < 1)
        {
            float alpha = Mathf.Lerp(From, To, t);
            img.color = new Color(col.r, col.g, col.b, alpha);
            // With Duration 2 at 60 fps, t grows by about 0.0083 per frame, so the fade takes
            // about 120 frames. A Duration of 0 makes the step infinite and ends the loop after
            // one frame.
            t += Time.deltaTime / Duration;
            yield return 0;
        }
        img.color = new Color(col.r, col.g, col.b, To);
        img.enabled = !DisableOnFinish;
    }
}
