using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public bool isGameActive = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Restarts only below zero, so the player survives at exactly 0 health; scene 0 reloads.
        if (GameObject.Find("Player").GetComponent<PlayerController>().health < 0)
        {

            isGameActive = false;

            SceneManager.LoadScene(0);
        }
    }

    public void StartGame()
    {
        isGameActive = true;
    }

    public void StopGame()
    {
        isGameActive = false;

    }
}
