using UnityEngine;
using UnityEngine.UI;

public class Count : MonoBehaviour
{
    private GameObject playerRef;

    public Text CounterText;

    // Start is called before the first frame update
    void Start()
    {
        playerRef = GameObject.Find("Player");


    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("Enemy"))
        {
            // Each enemy entering this trigger adds one kill to the player's count and refreshes
            // the kill text.
            playerRef.GetComponent<PlayerController>().kills++;

            CounterText.text = "Kills : " + playerRef.GetComponent<PlayerController>().kills;

        }
    }
}
