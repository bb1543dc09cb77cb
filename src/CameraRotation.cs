using UnityEngine;

public class CameraRotation : MonoBehaviour
{
    public float speed;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        float horizontalInput = Input.GetAxis("Horizontal");

        // Reads the same Horizontal axis as the player, so both turn together.
        transform.Rotate(Vector3.up, horizontalInput * speed * Time.deltaTime);
    }
}
