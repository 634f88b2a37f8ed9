/*
 * Each frame copies the saved XP into a slider and the saved rank into a text label, skipping
 * whichever reference is unassigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class XpCalculator : MonoBehaviour {

    public Text Rank;
    public Slider Xp;

	// Update is called once per frame
	void Update () {

        if (Xp != null)
        {
            Xp.value = GameConfiguration.GetXP();
        }

        if (Rank != null)
        {
            Rank.text = GameConfiguration.GetRank().ToString();
        }
	}
}
