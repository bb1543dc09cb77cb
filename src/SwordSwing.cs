using UnityEngine;

public class SwordSwing : MonoBehaviour
{
    public Transform objectToRotateAround;
   

    // Start is called before the first frame update
    void Start()
    {
       
       
    }

    // Update is called once per frame
    void Update()
    {
        RotateAroundObject();

        hideWeapon();
    }

    void RotateAroundObject()
    {
        // Orbits the pivot at 90 degrees per second, a full circle every four seconds.
        transform.RotateAround(objectToRotateAround.position,Vector3.up , 90f * Time.deltaTime);

    }

    void hideWeapon()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            gameObject.SetActive(false);

        }
    }
}
