using UnityEngine;

/// <summary>
/// Player bullet that moves along its local right and damages Enemy-tagged objects.
/// </summary>
public class proyectil : MonoBehaviour
{
    public float speed;
    public float tiempodevida;
    public GameObject efectodestructivo;
 
    public float daño;

    void Start()
    {
        Invoke("Destruirproyectil", tiempodevida);//destruira la bala a los segundos asignados en el inspector
    }


    void Update()
    {
        transform.Translate(Vector2.right * speed * Time.deltaTime); //mueve la bala de derecha a izquierda(esta pensado para que sea en derecha)
    }  
    void Destruirproyectil() { 

        Instantiate(efectodestructivo, transform.position, Quaternion.identity); 
        Destroy(gameObject); //elimina el gameobject(la bala)

    }

    private void OnTriggerEnter2D(Collider2D other) {
        if(other.CompareTag("Enemy")) {
            // Every Enemy-tagged collider needs a Robot1, or GetComponent returns null and this
            // call throws.
            other.GetComponent<Robot1>().recibirdaño(daño);
            Destruirproyectil();
        }
    }
}
