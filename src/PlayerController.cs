/*
 * Moves the player from the keyboard axes, forward or back along its facing and turning about the
 * up axis, and shows health and kills each frame; touching a Good-tagged trigger destroys that
 * object and adds one health.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    public float Speed = 5f;

    public float turnSpeed = 5f;

    private float horizontalInput;

    private float forwardInput;

    private Rigidbody playerRb;

    public Text CounterText;

    public Text KillText;

    public int health = 10;

    public int kills;

    private void Start()
    {
        playerRb = GetComponent<Rigidbody>();
    }
    private void Update()
    {
        Inputs();
    }

    public void Inputs()
    {
        horizontalInput = Input.GetAxis("Horizontal");
        forwardInput = Input.GetAxis("Vertical");

        // A full Vertical axis at Speed 5 covers 5 units a second along local forward.
        transform.Translate(Vector3.forward * Time.deltaTime * Speed * forwardInput);
        transform.Rotate(Vector3.up * Time.deltaTime * turnSpeed * horizontalInput);


        // HP and kill text refresh every frame, so other scripts can change health and kills
        // directly.
        CounterText.text = "HP : " + health;
        KillText.text = "Kills : " + kills;
    }

    private void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("Good"))
        {
            Destroy(other.gameObject);
            health++;
        }
    }

}
