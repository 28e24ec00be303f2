/*
 * Loads the scene named nombreescena as soon as the player enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class pasarescena : MonoBehaviour
{
    public string nombreescena;

    void OnTriggerEnter2D(Collider2D other) {
        if (other.CompareTag("Player"))
        {
            SceneManager.LoadScene(nombreescena);
        }
    }

}
