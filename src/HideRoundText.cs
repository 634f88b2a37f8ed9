using System.Collections;
using UnityEngine;

public class HideRoundText : MonoBehaviour
{
    [SerializeField]
    float time;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    /// <summary>
    /// Each enable starts a new wait. Disabling early stops the coroutine, so the full time
    /// restarts on the next enable.
    /// </summary>
    private void OnEnable()
    {
        StartCoroutine(Hide(time));

    }

    IEnumerator Hide(float time)
    {
        yield return new WaitForSeconds(time);
        gameObject.SetActive(false);
    }
}
