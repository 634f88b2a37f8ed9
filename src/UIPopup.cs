/*
 * Drives a reusable modal popup with up to three buttons, whose children (Title, Description,
 * Buttons with Button1 to Button3) are found by name in Awake. Show fills the texts, binds
 * caller-supplied actions to the buttons and grows the popup with a SmoothDamp scale animation run
 * from Update. The effect overload instead snaps the popup to full size and lets
 * UIElementAnimationController slide it in. Dismiss shrinks the popup to 0, after which ResetPopup
 * clears listeners and re-enables the buttons. A FadeInOut tagged "Fader" is shown behind the
 * popup and hidden on dismiss.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class UIPopup : MonoBehaviour
{
    /// <summary>
    /// Backing field of isVisible, serialized but hidden in the inspector.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    private bool visibility = true;

    private CanvasGroup canvasGroup;

    private Text title;
    private Text description;

    private Text button1Text;
    private Text button2Text;
    private Text button3Text;

    private Button button1;
    private Button button2;
    private Button button3;

    private GameObject buttons;

    /// <summary>
    /// True while Update should keep driving the scale animation.
    /// </summary>
    private bool isScaling = false;

    private float targetScale;
    private float currentScale;
    /// <summary>
    /// SmoothDamp's approximate time, in seconds, to reach targetScale.
    /// </summary>
    private float timeToScale = 0.15f;

    /// <summary>
    /// Velocity that SmoothDamp carries between calls by ref; it is never reset between animations.
    /// </summary>
    private float currentVelocity = 0.0f;

    private UIElementAnimationController uiCom;
    private FadeInOut fade;

    /// <summary>
    /// Setting this only picks the target scale and starts the animation; the popup's content stays
    /// as it is.
    /// </summary>
    public bool isVisible
    {
        get { return visibility; }

        set
        {
            visibility = value;

            if (value == true)
                targetScale = 1.0f;
            else
                targetScale = 0.0f;

            isScaling = true;
        }
    }

    void Awake()
    {
        canvasGroup = transform.GetComponent<CanvasGroup>();

        // Title sits two levels down the first child, while the other lookups are direct children.
        // Changing the prefab hierarchy makes these lookups throw a null reference.
        title = transform.GetChild(0).GetChild(0).Find("Title").GetComponent<Text>();
        description = transform.Find("Description").GetComponent<Text>();

        buttons = transform.Find("Buttons").gameObject;

        button1 = buttons.transform.Find("Button1").GetComponent<Button>();
        button2 = buttons.transform.Find("Button2").GetComponent<Button>();
        button3 = buttons.transform.Find("Button3").GetComponent<Button>();

        button1Text = button1.transform.GetChild(0).GetComponent<Text>();
        button2Text = button2.transform.GetChild(0).GetComponent<Text>();
        button3Text = button3.transform.GetChild(0).GetComponent<Text>();

        uiCom = GetComponent<UIElementAnimationController>();
        
        // An object tagged "Fader" with a FadeInOut must exist when Awake runs; otherwise
        // FindGameObjectWithTag returns null and this line throws.
        fade = GameObject.FindGameObjectWithTag("Fader").GetComponent<FadeInOut>(); 
    }

    void Update()
    {
        if (isScaling) ScaleAnimation();
    }

    /// <summary>
    /// Scale and alpha move together, so the popup fades as it shrinks. Within 0.01 of the target,
    /// both snap to it and the animation stops; reaching 0 also resets the buttons.
    /// </summary>
    void ScaleAnimation()
    {
        currentScale = Mathf.SmoothDamp(transform.localScale.x, targetScale, ref currentVelocity, timeToScale);

        transform.localScale = new Vector3(currentScale, currentScale, currentScale);
        canvasGroup.alpha = currentScale;

        if (IsApproximately(transform.localScale.x, targetScale, 0.01f))
        {
            transform.localScale = new Vector3(targetScale, targetScale, targetScale);
            canvasGroup.alpha = targetScale;
            isScaling = false;

            if (targetScale == 0.0f) ResetPopup();
        }
    }

    bool IsApproximately(float a, float b, float tolerance)
    {
        return Mathf.Abs(a - b) < tolerance;
    }

    /// <summary>
    /// Show adds new listeners on every call, so without this clearing a button would also run the
    /// actions of every earlier popup.
    /// </summary>
    void ResetPopup()
    {
        buttons.SetActive(true);

        button1.gameObject.SetActive(true);
        button2.gameObject.SetActive(true);
        button3.gameObject.SetActive(true);

        button1.onClick.RemoveAllListeners();
        button2.onClick.RemoveAllListeners();
        button3.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// buttonparams needs at least as many entries as the type has buttons, or indexing throws
    /// IndexOutOfRangeException. The whole call does nothing when fade is null. The scale-up starts
    /// from the popup's current scale.
    /// </summary>
    public void Show(UIPopupType type, string title, string description, params KeyValuePair<string, Action>[] buttonparams)
    {
        if (fade != null)
        {
            fade.SetAlpha(1f);
            ResetPopup();

            if (type == UIPopupType.OneButtonPopup)
            {
                this.title.text = title;
                this.description.text = description;

                button1Text.text = buttonparams[0].Key;
                // The lambda captures the array, so the action runs on click, not now.
                button1.onClick.AddListener(() => { buttonparams[0].Value(); });

                button2.gameObject.SetActive(false);
                button3.gameObject.SetActive(false);
            }
            else if (type == UIPopupType.TwoButtonPopup)
            {
                this.title.text = title;
                this.description.text = description;

                button1Text.text = buttonparams[0].Key;
                button2Text.text = buttonparams[1].Key;

                button1.onClick.AddListener(() => { buttonparams[0].Value(); });

                button2.onClick.AddListener(() => { buttonparams[1].Value(); });

                button3.gameObject.SetActive(false);
            }
            else if (type == UIPopupType.ThreeButtonPopup)
            {
                this.title.text = title;
                this.description.text = description;
                

                button1Text.text = buttonparams[0].Key;
                button2Text.text = buttonparams[1].Key;
                button3Text.text = buttonparams[2].Key;

                button1.onClick.AddListener(() => { buttonparams[0].Value(); });

                button2.onClick.AddListener(() => { buttonparams[1].Value(); });

                button3.onClick.AddListener(() => { buttonparams[2].Value(); });
            }
            else if (type == UIPopupType.LoadingPopup)
            {
                this.title.text = title;
                this.description.text = description;

                // Hides the whole button row; the next ResetPopup turns it back on.
                buttons.SetActive(false);
            }

            targetScale = 1.0f;
            isScaling = true;
        }
    }

    /// <summary>
    /// Unlike the other overload, this one uses fade without a null check. It sets scale and alpha
    /// to 1 at once and stops the scale animation. The entrance instead comes from
    /// UIElementAnimationController, starting one canvas width or height away.
    /// </summary>
    public void Show(PopupInEffects effect,UIPopupType type, string title, string description, params KeyValuePair<string, Action>[] buttonparams)
    {
        fade.SetAlpha(1f);
        ResetPopup();

        // Offsets come from the size of whichever Canvas FindObjectOfType returns.
        RectTransform canvasObj = FindObjectOfType<Canvas>().GetComponent<RectTransform>();

        switch (effect)
        {
            case PopupInEffects.Left:
                uiCom.SetStartPos(new Vector3(-canvasObj.sizeDelta.x, 0, 0));
                Debug.Log(canvasObj.anchoredPosition.x);
                break;
            case PopupInEffects.Right:
                uiCom.SetStartPos(new Vector3(canvasObj.sizeDelta.x, 0, 0));
                break;
            case PopupInEffects.Top:
                uiCom.SetStartPos(new Vector3(0, canvasObj.sizeDelta.y, 0));
                break;
            case PopupInEffects.Bottom:
                uiCom.SetStartPos(new Vector3(0, -canvasObj.sizeDelta.y, 0));
                break;
        }

        if (type == UIPopupType.OneButtonPopup)
        {
            this.title.text = title;
            this.description.text = description;

            button1Text.text = buttonparams[0].Key;
            button1.onClick.AddListener(() => { buttonparams[0].Value(); });

            button2.gameObject.SetActive(false);
            button3.gameObject.SetActive(false);
        }
        else if (type == UIPopupType.TwoButtonPopup)
        {
            this.title.text = title;
            this.description.text = description;

            button1Text.text = buttonparams[0].Key;
            button2Text.text = buttonparams[1].Key;

            button1.onClick.AddListener(() => { buttonparams[0].Value(); });

            button2.onClick.AddListener(() => { buttonparams[1].Value(); });

            button3.gameObject.SetActive(false);
        }
        else if (type == UIPopupType.ThreeButtonPopup)
        {
            this.title.text = title;
            this.description.text = description;


            button1Text.text = buttonparams[0].Key;
            button2Text.text = buttonparams[1].Key;
            button3Text.text = buttonparams[2].Key;

            button1.onClick.AddListener(() => { buttonparams[0].Value(); });

            button2.onClick.AddListener(() => { buttonparams[1].Value(); });

            button3.onClick.AddListener(() => { buttonparams[2].Value(); });
        }
        else if (type == UIPopupType.LoadingPopup)
        {
            this.title.text = title;
            this.description.text = description;

            buttons.SetActive(false);
        }

        GetComponent<UIElementAnimationController>().enabled = true;
        isScaling = false;
        transform.localScale = new Vector3(1, 1, 1);
        canvasGroup.alpha = 1;
    }

    /// <summary>
    /// Listeners stay bound until the shrink finishes and ResetPopup runs, so buttons can still
    /// fire during the shrink.
    /// </summary>
    public void Dismiss()
    {
        uiCom.enabled = false;
        targetScale = 0.0f;
        isScaling = true;
        fade.SetAlpha(0f);
    }
}
