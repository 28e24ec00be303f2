/*
 * Turns the object about Z every frame so that its X axis points at the player. It stops turning
 * once PlayerController reports the player dead.
 */
using UnityEngine;

public class cierra : MonoBehaviour
{
    private Transform player;
    public bool atacar;
    public bool fin;

  

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }


    void Update()
    {
        fin =GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().muerto;
     
        if(!fin){
            atacar=true;
            ataque();
        }else if(fin){
            atacar=false;
        }
    }

    public void ataque(){

        Vector3 difference = player.position - transform.position; 
        // The angle is in degrees: a player straight below gives -90 and one straight to the right
        // gives 0.
        float rotZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg; 
        transform.rotation = Quaternion.Euler(0f, 0f, rotZ);
        
       
    }
}
