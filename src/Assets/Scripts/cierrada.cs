/*
 * Damage zone: each time the player enters its trigger it deals daño and spawns a cutting effect.
 * It is not destroyed, so it can hit again.
 */
using UnityEngine;

public class cierrada : MonoBehaviour
{
    public float daño;
    public GameObject efectocierracortando;


    // Start is called before the first frame update
    void Start()
    {
        
    }


    void OnTriggerEnter2D(Collider2D other){
        if(other.CompareTag("Player")){
            other.GetComponent<PlayerController>().recibirdaño(daño);
            Instantiate(efectocierracortando, transform.position, Quaternion.identity);
        }
    }
}
