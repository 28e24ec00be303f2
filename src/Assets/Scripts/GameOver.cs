using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Hidden at start, this Canvas is shown once the Player's vida is zero or below.
/// </summary>
public class GameOver : MonoBehaviour
{
     private float vida;

     bool active;
    private Canvas canvas;

    // Start is called before the first frame update
    void Start()
    {
        canvas = GetComponent<Canvas>();
        canvas.enabled=false;
    }

    // Update is called once per frame
    void Update()
    {
        vida = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().vida;
        if(vida <= 0)
        {
            Debug.Log("Cambiando al Nivel ");

            active =true;
            canvas.enabled=active;
            // Resets time so a pause that was active at death does not freeze the game-over
            // screen.
            Time.timeScale = 1f;
        }
    }
}
