/*
 * Shows the stored cash value in the attached Text, reading it again every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CashUpdate : MonoBehaviour
{
    Text txt;

    void Start()
    {
        txt = this.GetComponent<Text>();
    }

    void Update()
    {
        txt.text = GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.gameCashKey).ToString();
    }
}
