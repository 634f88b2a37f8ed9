/*
 * Moves the car forward at a steady rate and steers it sideways from the direction InputManager
 * sends, but only within a band around its starting z. On trigger contact it breaks objects, hits
 * enemies, or hands control to the next part. The skin chosen on the selection screen decides
 * which car model is shown.
 */
using UnityEngine;

public class CarTransformer : MonoBehaviour
{
    private Vector3 startPosition;
    public float moveSpeed;
    public GameObject Part2;
    public UIManager ui;
    public float turnSpeed;
    DamageObject damage;
    public float wheelMovement;
    public float wheelRotation;
    public static CarTransformer instance;
    public Vector2 inputDirection;
    public GameObject[] players;
    private void OnEnable()
    {
        InputManager.onInputEvent += InputEvent;
    }

    private void OnDisable()
    {
        // Removing the handler here pairs with OnEnable, so the static event keeps no handler for
        // a disabled car.
        InputManager.onInputEvent -= InputEvent;
    }

    void Awake () {
        instance = this;
        startPosition = transform.position;
        // Shows the model for the skin index saved by ChrachterSelection; that index must fall
        // inside the players array.
        players[GameConfiguration.GetIntegerGameKeyValue(ChrachterSelection.Skin)].SetActive(true);
    }
        
    void InputEvent(Vector2 dir)
    {
        inputDirection = dir;
    }
    void Update()
    {
        // Steering applies only while pushing up with world z above start minus 2.3, or pushing
        // down with z below start plus 1. For example, y=1, turnSpeed 2 and moveSpeed 10 give a
        // local move of (-2, 0, 5) per second.
        if (transform.position.z > startPosition.z - 2.3f && inputDirection.y > 0)
        {
            transform.Translate(new Vector3(-inputDirection.y * turnSpeed, 0, 0.5f * moveSpeed) * Time.deltaTime);
        }
        else if (transform.position.z < startPosition.z + 1 && inputDirection.y < 0)
        {
            transform.Translate(new Vector3(-inputDirection.y * turnSpeed, 0, 0.5f * moveSpeed) * Time.deltaTime);
        }
        else
        {
            transform.Translate(new Vector3(0 * turnSpeed, 0, 0.5f * moveSpeed) * Time.deltaTime);
        }
    }

    void OnTriggerEnter(Collider collision)
    {
        Debug.Log(collision.gameObject.name);
        if (collision.gameObject.layer == 13)
        {
            damage = new DamageObject(80, gameObject);//build the damage object
            damage.damage = 80;
            damage.duration = 0.5f;
            damage.hitSFX = collision.gameObject.GetComponent<BreakableObject>().hitSFX;
            damage.inflictor = gameObject;
            collision.GetComponent<BreakableObject>().Hit(damage);
        }
        else if (collision.gameObject.layer == 8)
        {
            collision.GetComponent<EnemyAI>().CarHit();
        }
        else if(collision.gameObject.layer == 15)
        {
            Destroy(FindObjectOfType<InputManager>().gameObject);
            Part2.GetComponent<PartManager>().ChangePart();
        }
    }
}
