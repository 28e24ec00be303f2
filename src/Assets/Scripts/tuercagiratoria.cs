using UnityEngine;

public class tuercagiratoria : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Turns 26 degrees per second. It is scaled by deltaTime, so it stops while timeScale is
        // 0.
        transform.Rotate(new Vector3(0, 0, 26) * Time.deltaTime);
    }
}
