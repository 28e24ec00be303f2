using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the player's vida. Other scripts read vida and muerto to decide when the game is over.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public float amount;
    public float amountvida;
    public float speed;
    private Rigidbody2D rb;
    private Vector2 moveVelocity;
    private Animator anim;
    public GameObject brazo;

    public Slider healthBar; 
    public float vida; 
    public float vidainicial;

    public GameObject efectodemuerte;
    public bool muerto;
    private AudioSource sonidosjugador;
    public AudioClip sonidomuerto;
    public AudioClip sonidorecoger;
    public AudioClip sonidoherido;



  
void Start()
 {  
    anim = GetComponent<Animator>(); 
    rb = GetComponent<Rigidbody2D>();
    sonidosjugador = GetComponent<AudioSource>();
  }

// Update is called once per frame
void Update()
    {
        healthBar.value = vida;//dejar como esta
        // muerto makes death run only once, even though vida stays at or below zero.
        if(vida <= 0f && !muerto)//si la vida es 0 y no esta muerto, morira
        {

            muerte();
        }else if(!muerto){ //si no esta muerto, se podra mover normalmente
           
            movimiento();
          
        }
           
    }

    
   
    public void recibirdaño(float daño){ //funcion para recibir daño
        // amount only keeps the last damage taken.
        amount=daño;

        sonidosjugador.clip = sonidoherido;
        sonidosjugador.Play();
        // vida is not clamped here and can go negative. Checks elsewhere use <= 0.
        vida = vida - daño;
        
    }

    public void curarse(float curacion){ //funcion para recibir curacion
        // amountvida holds vida from before this heal.
        amountvida=vida;

        sonidosjugador.clip = sonidorecoger;
        sonidosjugador.Play();
        vida = vida + curacion;
        if(vida > 100f)//si la vida es mayor a cien(se se pasara de vida maxima) entonces se pondra en 100 directamente
        {
            vida = 100f;
        }
        
    }

    public void muerte() //funcion para la muerte
    {
        sonidosjugador.clip = sonidomuerto;
        sonidosjugador.Play();
        // Removing the arm stops it aiming after death.
        Destroy(brazo);
        anim.SetTrigger("muerto");
        Instantiate(efectodemuerte, transform.position,Quaternion.identity);
        muerto = true;
        
        
    }

     private void movimiento()//el jugador si puede moverse pero la animacion de corriendo se adaptara aparte
    {

        float MoveX = Input.GetAxisRaw("Horizontal");
        float MoveY = Input.GetAxisRaw("Vertical");

        Vector2 movInput = new Vector2(MoveX,MoveY);
        
        // normalized keeps diagonal speed equal to straight speed. For example, (1,1) becomes
        // about (0.71,0.71).
        moveVelocity = movInput.normalized * speed;
        rb.MovePosition(rb.position + moveVelocity * Time.fixedDeltaTime);

        if(MoveX == 0 & MoveY ==0)
        {
            anim.SetBool("corriendo",false);
        }else{
            anim.SetBool("corriendo",true); 
        }
    
    }
}
