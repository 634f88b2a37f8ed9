/*
 * Each frame, spins the wheel about its local x axis by CarTransformer.instance.wheelMovement
 * degrees.
 */
using UnityEngine;

public class WheelRotator : MonoBehaviour
{
    public bool FrontWheel;
    void Update()
    {
        if (CarTransformer.instance)
        {
            transform.Rotate(Vector3.right * CarTransformer.instance.wheelMovement);
        }
    }
}
