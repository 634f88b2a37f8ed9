/*
 * A dialog reached through a static instance, which types its message one letter at a time. It
 * reveals the OK button a second after the last letter and runs the stored callback when closed.
 * Each call to ShowPopUp replaces the previous title, text and callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class popup : MonoBehaviour {

    public static popup instance;
    [SerializeField] private GameObject DialogBox;
    [SerializeField] private Text Header;
    [SerializeField] private Text Details;
    [SerializeField] private GameObject okButton;

    private Action _callBack;

    private void Awake()
    {
        instance = this;
    }

    public void ShowPopUp(string title, string details, Action callBack)
    {
        Header.text = title;
        if (callBack != null)
        {
            _callBack = callBack;
        }
        else
        {
            _callBack = null;
        }
        // Stops any typing still running, so the new message does not mix with the old one.
        StopAllCoroutines();
        Details.text = "";
        okButton.SetActive(false);
        StartCoroutine(TypeText(Details, details, 0.1f));
        DialogBox.SetActive(true);

    }
    
    public IEnumerator TypeText(Text textComp, string message, float timeOffset)
    {
        foreach (char letter in message.ToCharArray())
        {
            textComp.text += letter;
            yield return new WaitForSeconds(timeOffset);
        }
        // A 20-letter message shows OK after about 3 seconds: 20 × 0.1 plus 1.
        yield return new WaitForSeconds(1);
        okButton.SetActive(true);
    }

    public void ClosePopup()
    {
        DialogBox.SetActive(false);
        // The callback stays stored after it runs, so closing again without a new ShowPopUp runs
        // it again.
        if(_callBack != null)
        {
            _callBack();
        }
    }

}
