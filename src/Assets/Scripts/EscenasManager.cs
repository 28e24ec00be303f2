/*
 * Handlers for buttons that load a scene by name with time scale set back to normal, or quit the
 * application.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class EscenasManager : MonoBehaviour
{
    public void CargaNivel(string nivel)
    {
        Debug.Log("Cambiando al Nivel ");

        SceneManager.LoadScene(nivel);


        Time.timeScale = 1f;
    }

    public void Salir()
	{
		print ("Saliendo del juego");
		Application.Quit();
	}
}
