/*
 * Key pickup: when the player touches it, it destroys the linked door, spawns a pickup effect and
 * removes itself.
 */
using UnityEngine;

public class abrirpuerta : MonoBehaviour
{
    public GameObject efectodepickup;
    public GameObject puerta;

    void OnTriggerEnter2D(Collider2D other) { 
        if(other.CompareTag("Player")){
            Destroy(puerta);
            Destruirllave();
        }
    }

    void Destruirllave() { 

        Instantiate(efectodepickup, transform.position, Quaternion.identity); 
        Destroy(gameObject); 

    }
}
