using UnityEngine;
using UnityEngine.SceneManagement;

public class BotonesManager : MonoBehaviour
{
    private float vida;
    


    // Start is called before the first frame update
    void Start()
    {
        this.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        vida = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().vida;
        if(vida > 0)
        {

        }
        this.gameObject.SetActive(true);
    }
}
