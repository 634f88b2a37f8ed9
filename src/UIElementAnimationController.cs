/*
 * On each enable, snaps a UI element to its start position and, after startWait seconds, tweens it
 * to its target with LeanTween.
 */
using UnityEngine;

public class UIElementAnimationController : MonoBehaviour {

    public Vector3 startPos;
    public Vector3 moveToPos;

    public float startWait;

    public float speed = 0.1f;
    public LeanTweenType type = LeanTweenType.easeOutBack;

    private void OnEnable()
    {
       
        GetComponent<RectTransform>().anchoredPosition = startPos;
        Invoke("animateElement", startWait);
      
    }

    private void animateElement()
    {
        // speed is the tween's duration in seconds, so a larger value moves more slowly.
        LeanTween.move(GetComponent<RectTransform>(), moveToPos, speed).setEase(type);
    }

    public void SetStartPos(Vector3 pos)
    {
        startPos = pos;
    }
}
