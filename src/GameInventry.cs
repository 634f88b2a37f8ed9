/*
 * Start and Update are empty, so this component does nothing.
 */
using UnityEngine;

public class GameInventry : MonoBehaviour
{
    
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
