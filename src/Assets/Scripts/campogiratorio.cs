using UnityEngine;

public class campogiratorio : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Turns a fixed 6 degrees per frame, so 60 fps gives 360 degrees per second. It keeps
        // turning while timeScale is 0.
        transform.Rotate(new Vector3 (0,0,6)); 
    }
}
