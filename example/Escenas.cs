/*
 * Builds the game's three scenes in code and hands each builder to Engine.Register under its name,
 * so loading a name runs its builder from scratch. Objeto is the common step: it makes an object,
 * tags it and places it relative to an optional parent. Supervivencia keeps its templates
 * (bullets, robots, effects, pickups, the weapon) under one inactive object and passes them to the
 * components that clone them, while the live pieces of the level are placed directly. The static
 * arma is read only while Supervivencia runs, so it must be set before that scene is loaded.
 */
using UnityEngine;
using UnityEngine.UI;

// Las escenas del juego, armadas en codigo; efectos, arte y sonidos son objetos y clips vacios.
public static class Escenas
{
    /// <summary>
    /// Read by Arma at build time: "doble" and "rafaga" pick those weapons, and any other value,
    /// null included, gives the pistol.
    /// </summary>
    public static string arma = "pistola";

    public static void Registrar()
    {
        // Register overwrites a name already stored, so calling Registrar again, as the tests do
        // after changing arma, just replaces the same three entries.
        Engine.Register("intro", Intro);
        Engine.Register("menu", Menu);
        Engine.Register("supervivencia", Supervivencia);
    }

    public static GameObject Objeto(string nombre, float x, float y, Transform padre = null, string tag = "Untagged")
    {
        var g = new GameObject(nombre) { tag = tag };
        // The parent is set before localPosition, so x and y are offsets from padre, or world
        // coordinates when padre is null; z is always 0.
        g.transform.parent = padre;
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    static void Intro()
    {
        var intro = Objeto("intro", 0, 0).AddComponent<cargarnivel>();
        intro.nivel = "menu";
        // The tests expect the switch to menu between the 99th and 101st Step, two seconds at 1/50
        // s a Step.
        intro.duracionv = 2;
    }

    static void Menu()
    {
        var escenas = Objeto("escenas", 0, 0).AddComponent<EscenasManager>();
        // The lambda captures the manager built on the line above, so the button loads through it.
        Boton("Jugar").onClick.AddListener(() => escenas.CargaNivel("supervivencia"));
        Boton("Salir").onClick.AddListener(escenas.Salir);
    }

    static Button Boton(string nombre, Transform padre = null)
    {
        var boton = Objeto(nombre, 0, 0, padre);
        boton.AddComponent<sonidoBoton>().clip = new AudioClip();
        // Returning the Button lets the caller attach its click listener; the object also carries
        // a sonidoBoton with an empty clip.
        return boton.AddComponent<Button>();
    }

    static void Supervivencia()
    {
        // Los prefabs esperan bajo un objeto inactivo.
        var prefabs = Objeto("prefabs", 0, 0);
        // Deactivated before anything is put under it, so no template runs its scripts while it
        // waits here; a clone made with no parent is active, because its root copies the
        // template's own active flag, which stays true.
        prefabs.SetActive(false);
        var p = prefabs.transform;

        var jugador = Objeto("jugador", 0, 0, null, "Player");
        jugador.AddComponent<Rigidbody2D>();
        jugador.AddComponent<Animator>();
        jugador.AddComponent<AudioSource>();
        jugador.AddComponent<Collider2D>();
        var pc = jugador.AddComponent<PlayerController>();
        pc.speed = 5;
        // Both start at 100, and CurarseSinPasarDeCien checks that healing stops there.
        pc.vida = pc.vidainicial = 100;
        pc.sonidomuerto = new AudioClip();
        pc.sonidorecoger = new AudioClip();
        pc.sonidoherido = new AudioClip();
        pc.efectodemuerte = Objeto("efecto de muerte", 0, 0, p);
        pc.healthBar = Objeto("barra de vida", 0, 0).AddComponent<Slider>();
        var puntaje = Objeto("puntaje", 0, 0);
        puntaje.AddComponent<Text>();
        puntaje.AddComponent<ScoreManager>();

        // The arm hangs 0.2 above the player's centre and the hand 0.5 along the arm, so the hand
        // follows the arm's rotation.
        pc.brazo = Objeto("brazo", 0, 0.2f, jugador.transform);
        var brazo = pc.brazo.AddComponent<arm>();
        brazo.cuerpo = jugador;
        var mano = Objeto("mano", 0.5f, 0, pc.brazo.transform);
        var posicion = mano.AddComponent<posicionarma>();
        posicion.mano = mano.transform;
        // objetos gets the weapon template kept under prefabs, not an object already in the hand.
        posicion.objetos = Arma(p);

        var camara = Objeto("camara", 0, 0, null, "MainCamera");
        // Set after Objeto, which always places at z 0, so the camera sits 10 units back from the
        // play plane.
        camara.transform.localPosition = new Vector3(0, 0, -10);
        camara.AddComponent<Camera>();
        camara.AddComponent<CameraController>().player = jugador;

        var pausa = Objeto("pausa", 0, 0);
        pausa.AddComponent<Canvas>();
        pausa.AddComponent<Pausa>();
        var fin = Objeto("game over", 0, 0);
        fin.AddComponent<Canvas>();
        fin.AddComponent<GameOver>();
        fin.AddComponent<Animator>();
        fin.AddComponent<GameOverManager>();
        var botones = Objeto("botones", 0, 0, fin.transform);
        botones.AddComponent<BotonesManager>();
        // A second EscenasManager, on the game-over buttons, separate from the one in the menu
        // scene.
        var escenas = botones.AddComponent<EscenasManager>();
        Boton("Reintentar", botones.transform).onClick.AddListener(() => escenas.CargaNivel("supervivencia"));
        Boton("Menu", botones.transform).onClick.AddListener(() => escenas.CargaNivel("menu"));

        // Robots: el simple, el que suelta un botiquin y el jefe.
        var bala = Bala<Proyectilenemigosbasicos>("bala robot", p);
        // Both robot templates share the one enemy bullet template.
        var simple = Robot("robot", 30, bala, p);
        var condrop = Robot("robot con drop", 30, bala, p);
        var robot = condrop.GetComponent<Robot1>();
        // Only the robot con drop template gets a drop, so clones of robot never leave a botiquin.
        robot.tienedrop = true;
        robot.dropeo = Objeto("botiquin", 0, 0, p);
        robot.dropeo.AddComponent<Collider2D>();
        var botiquin = robot.dropeo.AddComponent<curaciondelbotiquin>();
        // With 25 per kit, a player at 50 rises to 75.
        botiquin.curacion = 25;
        botiquin.efectodebotiquin = Objeto("efecto de botiquin", 0, 0, p);

        var oleadas = Objeto("oleadas", 0, 0).AddComponent<EnemyManager>();
        oleadas.PlayerController = pc;
        oleadas.Enemigossimples = simple;
        oleadas.Enemigoscondrop = condrop;
        // Spawn points at (6, 4), (6, -4) and (-6, 4), world coordinates since they have no
        // parent.
        oleadas.spawnPoints = new[] { Objeto("aparicion 1", 6, 4).transform, Objeto("aparicion 2", 6, -4).transform, Objeto("aparicion 3", -6, 4).transform };

        var recarga = Objeto("recarga", 0, -4);
        recarga.AddComponent<Collider2D>();
        var vida = recarga.AddComponent<recargarvida>();
        vida.vida = 50;
        vida.efectodestructivo = Objeto("efecto de recarga", 0, 0, p);

        var llave = Objeto("llave", -4, -4);
        llave.AddComponent<Collider2D>();
        var abrir = llave.AddComponent<abrirpuerta>();
        // The door is a live object in the level, not a template.
        abrir.puerta = Objeto("puerta", -6, -4);
        abrir.efectodepickup = Objeto("efecto de llave", 0, 0, p);

        var sierra = Objeto("sierra", 0, 8);
        sierra.AddComponent<cierra>();
        // The blade sits 1.5 from the saw's centre as its child, so it moves and turns with the
        // saw's transform.
        var hoja = Objeto("hoja", 1.5f, 0, sierra.transform);
        hoja.AddComponent<Collider2D>();
        var corte = hoja.AddComponent<cierrada>();
        corte.daño = 20;
        corte.efectocierracortando = Objeto("efecto de corte", 0, 0, p);
        Objeto("campo", 3, 8).AddComponent<campogiratorio>();
        Objeto("tuerca", -3, 8).AddComponent<tuercagiratoria>();

        // A robot template with 100 life and its own bullet type; it stays inactive under prefabs
        // until aparicionboss uses it.
        var jefe = Robot("jefe", 100, Bala<proyectilBossuno>("bala jefe", p), p);
        var invocar = jefe.AddComponent<spawn>();
        invocar.cuerpo = jefe;
        invocar.mob = simple;
        invocar.efectoaparicion = Objeto("efecto de invocacion", 0, 0, p);
        // A child of the boss, so cloning the boss clones this point too, and Engine.Clone
        // repoints this field, like cuerpo, at the clone's counterparts.
        invocar.puntodespawn = Objeto("punto de invocacion", 0, 2, jefe.transform).transform;
        invocar.distanciatranquila = 10;
        invocar.empezartiempoentrespawns = 3;
        var trampa = Objeto("aparicion del jefe", 12, 0);
        trampa.AddComponent<Collider2D>().radius = 1;
        var boss = trampa.AddComponent<aparicionboss>();
        boss.boss = jefe;
        boss.pista = Objeto("pista", 14, 0);
        boss.spawn = Objeto("lugar del jefe", 18, 0).transform;
        boss.aparicion = Objeto("efecto de aparicion", 0, 0, p);

        var salida = Objeto("salida", -12, 0);
        salida.AddComponent<Collider2D>();
        salida.AddComponent<pasarescena>().nombreescena = "menu";
    }

    // El arma de la mano segun el argumento: pistola (disparo1), doble (disparo2) o rafaga (disparo3).
    static GameObject Arma(Transform p)
    {
        var bala = Bala<proyectil>("bala", p);
        var destello = Objeto("destello", 0, 0, p);
        // Named after arma, so the tests find and count the weapon by that name.
        var objeto = Objeto(arma, 0, 0, p);
        var punta = Objeto("punta", 0.5f, 0, objeto.transform).transform;
        // Seconds between shots: 0.5 for doble, 0.1 for rafaga and 0.3 for the pistol.
        if (arma == "doble")
        {
            var d = objeto.AddComponent<disparo2>();
            (d.proyectil, d.disparo, d.puntodedisparo1, d.empezartiempoentredisparos) = (bala, destello, punta, 0.5f);
            // The second muzzle sits 0.3 below the first, so doble puts out two bullets at once.
            d.puntodedisparo2 = Objeto("punta 2", 0.5f, -0.3f, objeto.transform).transform;
        }
        else if (arma == "rafaga")
        {
            var d = objeto.AddComponent<disparo3>();
            (d.proyectil, d.disparo, d.puntodedisparo, d.empezartiempoentredisparos) = (bala, destello, punta, 0.1f);
        }
        else
        {
            var d = objeto.AddComponent<disparo1>();
            (d.proyectil, d.disparo, d.puntodedisparo, d.empezartiempoentredisparos) = (bala, destello, punta, 0.3f);
        }
        return objeto;
    }

    /// <summary>
    /// dynamic lets one builder fill same-named fields on unrelated bullet classes; a T lacking
    /// speed, tiempodevida, daño or efectodestructivo fails at run time, not at compile time.
    /// </summary>
    static GameObject Bala<T>(string nombre, Transform p) where T : MonoBehaviour, new()
    {
        var bala = Objeto(nombre, 0, 0, p);
        bala.AddComponent<Collider2D>().radius = 0.2f;
        dynamic b = bala.AddComponent<T>();
        // Only the player's bullet differs: speed 15 and damage 10, against 5 and 5 for enemy
        // bullets, so two enemy hits take the player from 100 to 90.
        b.speed = typeof(T) == typeof(proyectil) ? 15f : 5f;
        b.tiempodevida = 2f;
        b.daño = typeof(T) == typeof(proyectil) ? 10f : 5f;
        b.efectodestructivo = Objeto("impacto de " + nombre, 0, 0, p);
        return bala;
    }

    /// <summary>
    /// Builds an enemy template tagged Enemy, with an arm child that holds the shooting settings
    /// and the given bullet template.
    /// </summary>
    static GameObject Robot(string nombre, float vida, GameObject bala, Transform p)
    {
        var robot = Objeto(nombre, 0, 0, p, "Enemy");
        robot.AddComponent<Rigidbody2D>();
        robot.AddComponent<Animator>();
        robot.AddComponent<AudioSource>();
        robot.AddComponent<Collider2D>();
        // With stopingDistance 4 and retreatDistance 2, the tests see a robot starting at x 6 stop
        // at 4, one at 3 stay, and one at 1 back off to 2.
        var r = robot.AddComponent<Robot1>();
        (r.speed, r.stopingDistance, r.retreatDistance, r.distanciatranquila) = (2f, 4f, 2f, 8f);
        r.vida = r.vidainicial = vida;
        r.efectodemuerte = Objeto("explosion", 0, 0, p);
        // The arm's names carry the robot's name, so the tests count each robot type's muzzle
        // flashes apart.
        var brazo = Objeto("brazo de " + nombre, 0, 0.2f, robot.transform).AddComponent<brazo>();
        brazo.cuerpo = robot;
        brazo.proyectil = bala;
        brazo.disparo = Objeto("destello de " + nombre, 0, 0, p);
        // Placed 0.6 out from the arm as its child, so the muzzle turns with it.
        brazo.puntodedisparo = Objeto("punta", 0.6f, 0, brazo.transform).transform;
        brazo.distanciatranquila = 8;
        brazo.empezartiempoentredisparos = 1;
        return robot;
    }
}
