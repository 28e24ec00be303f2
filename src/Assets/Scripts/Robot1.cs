using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Enemy that idles until the player comes within distanciatranquila or it loses vida. Then it
/// chases, holds or retreats.
/// </summary>
public class Robot1 : MonoBehaviour
{
    public float speed; //velocidad al igual que las otras variables
    public float stopingDistance;
    public float retreatDistance;
    public float distanciatranquila;
    public bool perseguir;
    private Vector2 moveVelocity;
    private Transform player;
    private Rigidbody2D rb;
    private Vector2 movevelocity;
    private Animator anim;
    public float vida;
    public float vidainicial;

    public GameObject efectodemuerte;

    private AudioSource sonidosrobot;
    public bool tienedrop;
    public GameObject dropeo;
    public int scoreValue = 10;

  

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        sonidosrobot = GetComponent<AudioSource>();
        anim = GetComponent <Animator>();
        rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        // The death checks come first, so a robot at zero vida never chases on that frame.
        if(vida<=0f && !tienedrop)//murio y no tiene drop instanciado
        {
            Instantiate(efectodemuerte, transform.position,Quaternion.identity);//efecto
            // score is a static shared counter. Destroy stops further Updates, so each robot adds
            // scoreValue once.
            ScoreManager.score += scoreValue;
            Destroy(gameObject);//matar
        }else if(vida<=0f && tienedrop){//murio y tiene drop instanciado
            Instantiate(efectodemuerte, transform.position,Quaternion.identity);
            Instantiate(dropeo, transform.position,Quaternion.identity);
            ScoreManager.score += scoreValue;
            Destroy(gameObject); //si tiene un objeto predefinido en tiene drop(de dropeo itema),{lo que dropee y matarse}
            
        }else if(Vector2.Distance(transform.position, player.position) > distanciatranquila && !perseguir && vida == vidainicial)// cuando la distancia es mayor a la tranquila y no persigue con vida maxima que no persiga(nada)
        {
            
        }
        else{//cuando la vida no esta llena y poner a persecucion en true
            // perseguir stays true once set, so the robot keeps chasing even if the player moves
            // away. Any lost vida also wakes it.
            perseguir=true;
            persecucion();
        }

    }

    private void persecucion(){//se mueve pausado
        
        // There are three bands. Beyond stopingDistance it approaches, between retreatDistance and
        // stopingDistance it holds, and inside retreatDistance it backs away. retreatDistance must
        // be smaller than stopingDistance.
        if(Vector2.Distance( transform.position, player.position) > stopingDistance)
        { //si la distancia es mayor a stopingdistance que se vaya moviendo hasta el comparado
         transform.position = Vector2.MoveTowards(transform.position,player.position, speed *Time.deltaTime); //hasta donde lo va a seguir
         anim.SetBool("moviendose",true);
         } else if(Vector2.Distance(transform.position,player.position) < stopingDistance && Vector2.Distance(transform.position, player.position) > retreatDistance)
         {
             transform.position = transform.position;//solo si esta entre stopping distance y retreat no se moverá
             anim.SetBool("moviendose",false);
         } else if(Vector2.Distance(transform.position, player.position) < retreatDistance)
         {
             // A negative step makes MoveTowards move away from the player.
             transform.position = Vector2.MoveTowards(transform.position,player.position, -speed *Time.deltaTime);
             anim.SetBool("moviendose",false);
         }

     float MoveX = 0f;//el robot no se mueve con el teclado del jugador
        float MoveY = 0f;

        Vector2 movInput = new Vector2(MoveX,MoveY);
        
        moveVelocity = movInput.normalized * speed;
        rb.MovePosition(rb.position + moveVelocity * Time.fixedDeltaTime);

        if(MoveX == 0 & MoveY ==0 && Vector2.Distance(transform.position, player.position) < stopingDistance && Vector2.Distance(transform.position, player.position) > retreatDistance)
        {
            anim.SetBool("moviendose",false);
        }else{
        
        }
    }

    public void recibirdaño(float daño){ //funcion para recibir daño
        // The AudioSource clip plays on every hit, including the killing one.
        sonidosrobot.Play();
        vida = vida - daño;
    }
}
