using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Cada prueba arranca en la escena supervivencia del ejemplo, ya con su primer fotograma.
public abstract class Prueba
{
    protected Prueba()
    {
        // Engine, Input, Time and Escenas.arma are static and outlive each test. So every field a
        // test may change is reset here before the scene loads.
        Time.timeScale = 1;
        Engine.quit = false;
        Input.horizontal = Input.vertical = 0;
        Input.hold = false;
        Input.mousePosition = new Vector3(400, 300, 0);
        Registrar("pistola");
        Engine.Load("supervivencia");
        Pasos(1);
    }

    protected static void Registrar(string arma)
    {
        Escenas.arma = arma;
        Escenas.Registrar();
    }

    protected static void Pasos(int n)
    {
        for (int i = 0; i < n; i++)
        {
            Engine.Step();
        }
    }

    // El primero con ese nombre: el prefab antes que sus clones.
    protected static GameObject Buscar(string nombre) => Engine.objects.FirstOrDefault(g => g.name == nombre);

    /// <summary>
    /// Instantiate gives the clone no parent, so it is active even though its prefab sits under the
    /// inactive prefabs object.
    /// </summary>
    protected static GameObject Crear(string prefab, float x, float y, float giro = 0) =>
        Object.Instantiate(Buscar(prefab), new Vector3(x, y, 0), Quaternion.Euler(0, 0, giro));

    protected static int Contar(string nombre) => Engine.objects.Count(g => g.name == nombre && g.activeInHierarchy);

    protected static PlayerController Jugador => Buscar("jugador").GetComponent<PlayerController>();

    protected static Vector3 Posicion(string nombre) => Buscar(nombre).transform.position;

    // Hacia donde apunta la derecha del objeto.
    protected static Vector3 Frente(GameObject g) => g.transform.rotation * new Vector3(1, 0, 0);
}
