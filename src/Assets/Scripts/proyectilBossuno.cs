/*
 * Homing boss projectile: every frame it moves toward the player's current position. It damages
 * the player on contact, or expires after tiempodevida seconds, and spawns an effect either way.
 */
using UnityEngine;

public class proyectilBossuno : MonoBehaviour
{
    public float speed;
    public float tiempodevida;
    public GameObject efectodestructivo;

    public float daño;
    private Transform player;

      void Start()
    {
        // The player's transform is found once at spawn, and movement then follows wherever that
        // transform is in each frame.
        player = GameObject.FindGameObjectWithTag("Player").transform;
        Invoke("Destruirproyectil", tiempodevida);//destruira la bala a los segundos asignados en el inspector
    }


    void Update()
    {
    
        transform.position = Vector2.MoveTowards(transform.position,player.position, speed *Time.deltaTime); 
    }

  

    void Destruirproyectil() { 

        Instantiate(efectodestructivo, transform.position, Quaternion.identity); 
        Destroy(gameObject); //elimina el gameobject(la bala)

    }

    private void OnTriggerEnter2D(Collider2D other) {
        if(other.CompareTag("Player")) {
            other.GetComponent<PlayerController>().recibirdaño(daño);
            Destruirproyectil();
        }
    }
}
