/*
 * Draws a wire sphere of the chosen size and colour around this object while it is selected in the
 * editor.
 */
using UnityEngine;

public class DrawGizmo : MonoBehaviour {

    [SerializeField] private float size = 1f;
    [SerializeField] private Color color = Color.yellow;

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = color;
        Gizmos.DrawWireSphere(transform.position, size);
    }
}
