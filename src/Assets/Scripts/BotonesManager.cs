using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows its child buttons once the tagged Player's vida reaches zero or below.
/// </summary>
public class BotonesManager : MonoBehaviour
{
    private float vida;
    


    // Start is called before the first frame update
    void Start()
    {
        foreach (Transform boton in transform) boton.gameObject.SetActive(false);//oculta los botones, no su objeto, para que Update siga corriendo
    }

    // Update is called once per frame
    void Update()
    {
        // Looked up every frame, so exactly one object must carry the Player tag and have a
        // PlayerController.
        vida = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().vida;
        if(vida <= 0)
        {
            foreach (Transform boton in transform) boton.gameObject.SetActive(true);
        }
    }
}
