/*
 * On start, tints white each achievement image whose index is reported as earned; the others keep
 * their set colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankSeter : MonoBehaviour {

    public Image[] Achivements;
    // Use this for initialization
    void Start () {

        for (int i = 0; i < Achivements.Length; i++)
        {
            if(GameConfiguration.GetAchivementbyInt(i))
                Achivements[i].color = Color.white;
        }
	}
	
	
}
