/*
 * Two-barrel click weapon: each accepted click spawns an effect and a projectile at both firing
 * points, each using the rotation of its own point.
 */
using UnityEngine;

public class disparo2 : MonoBehaviour
{
    public GameObject proyectil;
    public Transform puntodedisparo1;
    public Transform puntodedisparo2;
    public GameObject disparo;

    private float tiempoentredisparos;
    public float empezartiempoentredisparos;


    // Update is called once per frame
    void Update()
    {

    // With empezartiempoentredisparos at 0.5, the next click is accepted about 0.5 seconds after a
    // shot, and earlier clicks are ignored.
    if(tiempoentredisparos <= 0)
    {
        if(Input.GetMouseButtonDown(0)){
            
            Instantiate(disparo, puntodedisparo1.position, puntodedisparo1.transform.rotation);
            Instantiate(disparo, puntodedisparo2.position, puntodedisparo2.transform.rotation);
            Instantiate(proyectil, puntodedisparo1.position, puntodedisparo1.transform.rotation);
            Instantiate(proyectil, puntodedisparo2.position, puntodedisparo2.transform.rotation);
            tiempoentredisparos = empezartiempoentredisparos;

        }
        }else{
            tiempoentredisparos -= Time.deltaTime;
        }

    }
}
