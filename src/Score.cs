using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    public Text score;

    public static Score Instance;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Score is (health + kills) times wave; for example, 8 health, 5 kills and wave 3 give 39.
        score.text = "Score : " + ((GameObject.Find("Player").GetComponent<PlayerController>().health +
            GameObject.Find("Player").GetComponent<PlayerController>().kills) * 
            GameObject.Find("EnemySpawner").GetComponent<EnemySpawner>().waveNumber).ToString();
        
    }

    private void Awake()
    {
        // Only the first copy survives a scene reload.
        if(Instance != null) { Destroy(gameObject); return; }

        Instance = this;

        DontDestroyOnLoad(gameObject);
    }
}
