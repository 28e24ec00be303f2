/*
 * One-shot trigger: on player contact it plays an appearance effect where the hint stood and
 * removes the hint, then spawns the boss with a second effect at the spawn point and destroys
 * itself so it cannot fire again.
 */
using UnityEngine;

public class aparicionboss : MonoBehaviour
{
    public GameObject boss;
    public Transform spawn;
    public GameObject pista;
    public GameObject aparicion;


    private void OnTriggerEnter2D(Collider2D other) {
        if(other.CompareTag("Player")){
            Instantiate(aparicion, pista.transform.position, Quaternion.identity);
            Destroy(pista);
            Instantiate(aparicion, spawn.position, Quaternion.identity);
            Instantiate (boss, spawn.position,Quaternion.identity);
            Destroy(gameObject);

        }

    }
}
