using UnityEngine;

public class CameraFollow : MonoBehaviour
{
   
    public GameObject Player;

    private Vector3 Offset = new Vector3(0f, 2f, -5f);
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    private void LateUpdate()
    {
        // LateUpdate places the camera after the player has moved this frame.
        transform.position = Player.transform.position + Offset;
    }
}
