using UnityEngine.SceneManagement;
using UnityEngine;

public class EscenasManager : MonoBehaviour
{
    public void CargaNivel(string supervivencia)
    {
        Debug.Log("Cambiando al Nivel ");

        SceneManager.LoadScene(supervivencia);


        Time.timeScale = 1f;
    }

    public void Salir()
	{
		print ("Saliendo del juego");
		Application.Quit();
	}
}
