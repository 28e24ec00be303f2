using UnityEngine;
using UnityEngine.UI;

public class GameOverManager : MonoBehaviour
{
    Animator anim;
    private float vida;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        vida = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().vida;
        if(vida <= 0)
        {
            // The trigger is set again on every frame while dead, not just once.
            anim.SetTrigger("muerto");

        }
    }
}
