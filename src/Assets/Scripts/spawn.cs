/*
 * Enemy spawner that wakes when the player comes within distanciatranquila of the body. It then
 * keeps spawning mob with an appearance effect on a cooldown while the player lives. Once atacar
 * is set it stays set, so moving away does not stop the spawning.
 */
using UnityEngine;

public class spawn : MonoBehaviour
{
    public GameObject cuerpo;
    private Transform player;
    public GameObject mob;
    public GameObject efectoaparicion;
    public Transform puntodespawn;
    public float distanciatranquila;
    public bool atacar;
    public bool fin;

    private float tiempoentrespawns;
    public float empezartiempoentrespawns;

  

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }


    
    void Update()
    {
        fin =GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().muerto;
     
        if(Vector2.Distance(cuerpo.transform.position, player.position) > distanciatranquila && !atacar)
        {
            
        }else if(!fin){
            atacar=true;
            spawnear();
        }else if(fin){
            atacar=false;
        }
    }

    public void spawnear(){

        
        // The timer starts at 0, so the first mob appears on the first active frame. With
        // empezartiempoentrespawns at 4, later ones come about every 4 seconds.
        if(tiempoentrespawns <= 0)
        {
            //efecto aparicion
            Instantiate(efectoaparicion, puntodespawn.position, transform.rotation);
            //aparicion de enemigo
            Instantiate(mob, puntodespawn.position, puntodespawn.rotation);
            tiempoentrespawns = empezartiempoentrespawns;

        }else if(!fin){
            tiempoentrespawns -= Time.deltaTime;
        }else{

        }
        
    }
}
