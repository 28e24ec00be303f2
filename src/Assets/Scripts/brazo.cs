/*
 * Enemy arm that stays idle until the player comes within distanciatranquila of the body. From
 * then on it aims at the player and fires on a cooldown, and it stops only when PlayerController
 * reports the player dead. Once atacar is set it stays set while the player lives, so moving back
 * out of range does not stop the attack.
 */
using UnityEngine;

public class brazo : MonoBehaviour
{
    public GameObject cuerpo;
    private Transform player;
    public GameObject proyectil;
    public GameObject disparo;
    public Transform puntodedisparo;
    public float distanciatranquila;
    public bool atacar;
    public bool fin;

    private float tiempoentredisparos;
    public float empezartiempoentredisparos;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }


    // Update is called once per frame
    void Update()
    {
        // The player's death flag is looked up again by tag every frame.
        fin =GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().muerto;
     
        // This empty branch is the idle state: the player is far away and the arm has not been
        // provoked yet.
        if(Vector2.Distance(cuerpo.transform.position, player.position) > distanciatranquila && !atacar)
        {
            
        } else if(!fin){
            atacar=true;
            disparar();
        }else if(fin){
            atacar=false;
        }
    }
    void disparar()
    {
        Vector3 difference = player.position - transform.position; 
        float rotZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg; 
        transform.rotation = Quaternion.Euler(0f, 0f, rotZ);

        if(difference.x <0) 
        {

            cuerpo.transform.eulerAngles = new Vector3(0,180,0);
            transform.localScale = new Vector3(1,-1,1);
        }else{
            cuerpo.transform.eulerAngles = new Vector3(0,0,0);
            transform.localScale = new Vector3(1,1,1);
        }



        // The timer starts at 0, so the first shot comes on the first attacking frame. After that,
        // with empezartiempoentredisparos at 1.5, shots come about every 1.5 seconds. The effect
        // uses the arm's rotation and the projectile uses the firing point's rotation.
        if(tiempoentredisparos <= 0)
        {
            
            Instantiate(disparo, puntodedisparo.position, transform.rotation);
            Instantiate(proyectil, puntodedisparo.position, puntodedisparo.rotation);
            tiempoentredisparos = empezartiempoentredisparos;

        }else if(!fin){
            tiempoentredisparos -= Time.deltaTime;
        }else{

        }
    }
}
