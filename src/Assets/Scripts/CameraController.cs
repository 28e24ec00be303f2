using UnityEngine;

public class CameraController : MonoBehaviour
{
    public GameObject player; //dejar como esta
    private Vector3 offset; //dejar como esta

    void Start()
    {
        // The offset comes from where both objects sit in the scene at start, so moving the camera
        // in the editor changes it.
        offset = transform.position - player.transform.position; //dejar como esta
    }


    void FixedUpdate()
    {
        transform.position = player.transform.position + offset; //dejar como esta. la camara siempre con la misma distancia del player.
    }
}
