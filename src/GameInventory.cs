/*
 * Holds two panel transforms and two lists of GameObjects, with no behaviour of its own.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameInventory : MonoBehaviour
{
    public Transform panel_Category;
    public Transform panel_Details;

    public List<GameObject> ref_Category = new List<GameObject>();
    public List<GameObject> ref_Details = new List<GameObject>();
}
