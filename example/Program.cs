/*
 * Runs a text-driven frame loop over the engine classes. Main takes the weapon from the first
 * argument (default "pistola"), registers the scenes, loads "intro", then reads standard input one
 * line at a time. Each line becomes an optional repeat count plus tokens written into the static
 * Input fields. The same input is replayed for every repeated Engine.Step, and one status line is
 * printed after the whole input line. Pulsar fires a named button before each step, and Estado
 * builds the summary from the active Engine.objects.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Hace la parte del motor: registra las escenas, lee un fotograma por linea de la entrada y muestra el estado.
public static class Programa
{
    static void Main(string[] args)
    {
        Escenas.arma = args.Length > 0 ? args[0] : "pistola";
        Escenas.Registrar();
        Engine.Load("intro");
        int fotogramas = 0;
        string linea;
        // Stops at end of input or once a step sets Engine.quit.
        while (!Engine.quit && (linea = Console.ReadLine()) != null)
        {
            var tokens = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
            int veces = 1;
            // TryParse writes 0 into veces when it fails, so the else branch has to restore 1. For
            // example, "3 h=1 click" runs three frames, while "0 click" runs none but still prints
            // the state.
            if (tokens.Count > 0 && int.TryParse(tokens[0], out veces)) tokens.RemoveAt(0);
            else veces = 1;
            // Axes and hold reset for every line so they do not carry over, but mousePosition is
            // left as it was and persists.
            Input.horizontal = Input.vertical = 0;
            Input.hold = false;
            bool click = false;
            string tecla = null, boton = null;
            foreach (var t in tokens)
            {
                var partes = t.Split('=', 2);
                var valor = partes.Length > 1 ? partes[1] : "";
                var xy = valor.Split(',');
                if (partes[0] == "h" && float.TryParse(valor, out var h)) Input.horizontal = h;
                else if (partes[0] == "v" && float.TryParse(valor, out var v)) Input.vertical = v;
                else if (partes[0] == "mouse" && xy.Length == 2 && float.TryParse(xy[0], out var x) && float.TryParse(xy[1], out var y)) Input.mousePosition = new Vector3(x, y, 0);
                else if (t == "click") click = true;
                else if (t == "hold") Input.hold = true;
                else if (partes[0] == "key" && valor != "") tecla = valor;
                else if (partes[0] == "button" && valor != "") boton = valor;
                else Console.Error.WriteLine("token desconocido: " + t);
            }
            for (int i = 0; i < veces && !Engine.quit; i++)
            {
                // Click and key are set again for each repeated frame because the engine clears
                // them after a frame. A button press is likewise repeated on every frame.
                Input.click = click;
                Input.key = tecla;
                if (boton != null) Pulsar(boton);
                Engine.Step();
                fotogramas++;
            }
            Console.WriteLine(Estado(fotogramas));
        }
    }

    // Pulsa el boton activo de ese nombre.
    static void Pulsar(string nombre)
    {
        var boton = Engine.objects.FirstOrDefault(g => g.name == nombre && g.activeInHierarchy)?.GetComponent<Button>();
        if (boton == null) Console.Error.WriteLine("no hay boton: " + nombre);
        else boton.onClick.Invoke();
    }

    static string Estado(int fotogramas)
    {
        var activos = Engine.objects.Where(g => g.activeInHierarchy).ToList();
        var jugador = GameObject.FindGameObjectWithTag("Player");
        // Elapsed time counts 0.02 seconds per stepped frame and ignores Time.timeScale; for
        // example, 150 frames prints t=3.00.
        var estado = $"t={fotogramas * 0.02:0.00} escena={Engine.scene}";
        if (jugador != null)
        {
            var p = jugador.transform.position;
            estado += $" jugador=({p.x:0.00},{p.y:0.00}) vida={jugador.GetComponent<PlayerController>().healthBar.value:0}";
        }
        // Uses the first active object that has a ScoreManager and prints that object's Text.
        var puntaje = activos.Select(g => g.GetComponent<ScoreManager>()).FirstOrDefault(s => s != null);
        if (puntaje != null) estado += $" [{puntaje.GetComponent<Text>().text}]";
        estado += " enemigos=" + activos.Count(g => g.tag == "Enemy");
        // Objects without a Canvas give null, which fails the == true test, so only enabled
        // canvases are listed.
        var lienzos = activos.Where(g => g.GetComponent<Canvas>()?.enabled == true).Select(g => g.name);
        return estado + " lienzos=[" + string.Join(",", lienzos) + "]";
    }
}
