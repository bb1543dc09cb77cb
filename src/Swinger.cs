using UnityEngine;
using UnityEngine.UI;
public class Swinger : MonoBehaviour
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
        if (Input.GetMouseButton(0))
        {
            SwingRight();
        }
        if (Input.GetMouseButton(1))
        {
            SwingLeft();
        }
    }
    private void SwingRight()
    {
        // While the button is held, each frame moves a tenth of the remaining way toward the
        // right-side point; SwingLeft mirrors this.
        transform.localPosition = Vector3.Slerp(gameObject.transform.localPosition, new Vector3(0.7f, 0, 0.1f), 0.1f);
    }

    private void SwingLeft()
    {
        transform.localPosition = Vector3.Slerp(gameObject.transform.localPosition, new Vector3(-0.7f, 0, 0.1f), 0.1f);

    }


}
