/*
 * Turns this object toward the mouse cursor every frame and flips the body to face that side.
 */
using UnityEngine;

public class arm : MonoBehaviour
{
    public GameObject cuerpo;
    public float offset;

    void Update() 
    {

        Vector3 difference = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position; 
        // Atan2 gives the angle in degrees, so a cursor straight above gives 90, which offset then
        // shifts.
        float rotZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg; 
        transform.rotation = Quaternion.Euler(0f, 0f, rotZ + offset);

        // With the cursor on the left, the body turns 180 degrees about Y and the arm gets a Y
        // scale of -1, which mirrors it to match.
        if(difference.x <0) 
        {

            cuerpo.transform.eulerAngles = new Vector3(0,180,0);
            transform.localScale = new Vector3(1,-1,1);
        }else{
            cuerpo.transform.eulerAngles = new Vector3(0,0,0);
            transform.localScale = new Vector3(1,1,1);
        }

    }
}
