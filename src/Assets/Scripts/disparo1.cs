/*
 * Player weapon that fires one effect and one projectile for each mouse click, with a cooldown
 * between shots.
 */
using UnityEngine;

public class disparo1 : MonoBehaviour
{
    public GameObject proyectil;
    public Transform puntodedisparo;
    public GameObject disparo;

    
    private float tiempoentredisparos;
    public float empezartiempoentredisparos;


    // Update is called once per frame
    void Update()
    {

    // The timer counts down only while it is above zero, and at zero it waits for a click. A click
    // made during the cooldown is dropped, not queued.
    if(tiempoentredisparos <= 0)
    {
        if(Input.GetMouseButtonDown(0)){
            
             Instantiate(disparo, puntodedisparo.position, transform.rotation);
            Instantiate(proyectil, puntodedisparo.position, transform.rotation);
            tiempoentredisparos = empezartiempoentredisparos;
        }
        }else{
            tiempoentredisparos -= Time.deltaTime;
        }

    }
}
