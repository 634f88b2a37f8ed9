using UnityEngine;

public class InputManager : MonoBehaviour
{
    public delegate void InputEvent(Vector2 dir);
    public static event InputEvent onInputEvent;

    void Update()
    {
        if (onInputEvent != null)
        {
            onInputEvent(new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical")));
        }
    }
}
