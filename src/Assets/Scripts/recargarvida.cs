using UnityEngine;

public class recargarvida : MonoBehaviour
{
    public GameObject efectodestructivo;
    public float vida;
    

    void Destruirbotiquin() { 

        Instantiate(efectodestructivo, transform.position, Quaternion.identity); 
        Destroy(gameObject); //destruye el botiquin una vez entro en contacto con el jugador
    }
    
    void OnTriggerEnter2D(Collider2D other) { 
        if(other.CompareTag("Player")) { 
            // Here vida is the heal amount passed to curarse, not this object's health.
            other.GetComponent<PlayerController>().curarse(vida);
            Destruirbotiquin();
        }
    }
}
