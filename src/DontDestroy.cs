using UnityEngine;

public class DontDestroy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void Awake()
    {
        // Keeps this object alive across scene reloads, including the restart on death.
        DontDestroyOnLoad(gameObject);
    }
}
