/*
 * Spawns enemies on a timer at a random spawn point, choosing the prefab from a random value that
 * is refreshed every frame. Spawning stops once the referenced player's health reaches zero.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour
{
    
    
    public PlayerController PlayerController;
    public GameObject Enemigossimples;
    public GameObject Enemigoscondrop;
    private int rand;
    
	public Transform[] spawnPoints;	
	public float spawnTime = 3f;

    void Start()
    {
        // The first call comes after spawnTime seconds and then repeats every spawnTime seconds,
        // so with the default 3 spawns come at 3, 6 and 9 seconds.
        InvokeRepeating("Spawn", spawnTime,spawnTime); 
    }

    void Update()
    {
        rand = Random.Range(0,3);
    }

    void Spawn () {
        if(PlayerController.vida <= 0f){
            return;
        }
        int spawnPointIndex = Random.Range(0, spawnPoints.Length); //los slots de donde puede spawnear
        // Random.Range with int bounds excludes the upper one, so rand is 0, 1 or 2. Values 0 and
        // 1 give a simple enemy and 2 gives one with a drop, so about two spawns in three are
        // simple.
        if(rand == 0){
            Instantiate(Enemigossimples, spawnPoints[spawnPointIndex].position, spawnPoints[spawnPointIndex].rotation);
        }else if(rand == 1){        
            Instantiate(Enemigossimples, spawnPoints[spawnPointIndex].position, spawnPoints[spawnPointIndex].rotation);            
        }else if(rand == 2){
            Instantiate(Enemigoscondrop, spawnPoints[spawnPointIndex].position, spawnPoints[spawnPointIndex].rotation);            
        }else if(rand == 3){
            Instantiate(Enemigoscondrop, spawnPoints[spawnPointIndex].position, spawnPoints[spawnPointIndex].rotation);        
        }
    }

}
