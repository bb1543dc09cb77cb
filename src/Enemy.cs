/*
 * Each enemy pushes toward the object named Player every frame, faces it, and destroys itself
 * below y -10 or on touching a Weapon-tagged collider; touching the Player takes one health.
 */
using UnityEngine;
using UnityEngine.UI;

public class Enemy : MonoBehaviour
{
    public float speed = 10f;
    private Rigidbody enemyRB;
    private GameObject playerRef;

    public Text CounterText;

    public ParticleSystem boom;
    // Start is called before the first frame update
    void Start()
    {
        enemyRB = GetComponent<Rigidbody>();
        playerRef = GameObject.Find("Player");
        boom.Play();

    }

    // Update is called once per frame
    void Update()
    {
        Vector3 lookDirection = (playerRef.transform.position - transform.position).normalized;
        // Scaling by deltaTime over fixedDeltaTime evens out the push per physics step; at 60 fps
        // and 0.02 s steps, speed 10 gives about 8.3 per frame.
        enemyRB.AddForce(lookDirection * (speed * Time.deltaTime / Time.fixedDeltaTime));


        if (transform.position.y < -10)
        {
            Destroy(gameObject);
        }

        gameObject.transform.LookAt(playerRef.transform);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Weapon"))
        {
            Destroy(gameObject);
        }
        else if (other.gameObject.CompareTag("Player"))
        {
            playerRef.GetComponent<PlayerController>().health--;
        
        }
    }
}
