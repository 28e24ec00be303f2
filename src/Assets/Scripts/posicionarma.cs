using UnityEngine;

public class posicionarma : MonoBehaviour
{
    public Transform mano;
    public GameObject objetos;//arrastrar los prefabs al inspector de mano
   
    // Start is called before the first frame update
    void Start()
    {
        // Replaces the prefab reference with the spawned instance, parented to mano so it follows
        // the hand.
        objetos = Instantiate(objetos,mano);//lo pone como un hijo del objeto mano
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
