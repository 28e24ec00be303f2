using UnityEngine;

public class curaciondelbotiquin : MonoBehaviour
{
    public GameObject efectodebotiquin;
    public float curacion;

    void Destruirelbotiquin() { 

        Instantiate(efectodebotiquin, transform.position, Quaternion.identity); 
        Destroy(gameObject); //destruye el botiquin una vez entro en contacto con el jugador
    }
    
    void OnTriggerEnter2D(Collider2D other) { 
        if(other.CompareTag("Player")) { 
            // Heals and then destroys itself, so one kit heals once. curarse caps vida at 100.
            other.GetComponent<PlayerController>().curarse(curacion);
            Destruirelbotiquin();
        }
    }
}
