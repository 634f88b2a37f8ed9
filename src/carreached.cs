/*
 * The trigger handler has an empty body, so contact does nothing.
 */
using UnityEngine;

public class carreached : MonoBehaviour
{
    void OnTriggerEnter (Collider other)
    {
     
    }
}
