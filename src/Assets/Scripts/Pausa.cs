using UnityEngine;
using UnityEngine.SceneManagement;


public class Pausa : MonoBehaviour
{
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
        if (Input.GetKeyDown("p"))
        {
            Debug.Log("Cambiando al Nivel ");

            active =!active;
            canvas.enabled=active;
            // A timeScale of 0 stops deltaTime-based movement and physics, but GetKeyDown still
            // works, so P can unpause.
            Time.timeScale = active?0f:1f;

        }
    }
}
