/*
 * Each class inherits from Prueba a fresh supervivencia scene with the pistol, already stepped
 * once, then drives the game through the Input fields and Engine.Step and checks positions, life,
 * sounds and how many active objects carry a name. One Step is 1/50 s, so a count of Steps stands
 * for a time, and each expected number follows from a value set in Escenas. Templates under the
 * inactive prefabs object are left out of Contar, so it counts only clones and live objects. The
 * tests share static state and run one at a time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Una prueba por cada cosa que hace el juego, y las reglas en que se apoyan.
public class PruebasJugador : Prueba
{
    [Fact]
    public void MoverEnDiagonal()
    {
        var animador = Buscar("jugador").GetComponent<Animator>();
        // At speed 5 a Step covers 0.1, and a travel of 1 along the diagonal gives 0.707 on each
        // axis.
        Input.horizontal = Input.vertical = 1;
        Pasos(11);
        Assert.Equal(0.707, Posicion("jugador").x, 2);
        Assert.Equal(0.707, Posicion("jugador").y, 2);
        Assert.True(animador.GetBool("corriendo"));
        Input.horizontal = Input.vertical = 0;
        Pasos(1);
        Assert.False(animador.GetBool("corriendo"));
    }

    [Fact]
    public void CamaraSigueAlJugador()
    {
        Input.horizontal = 1;
        Pasos(20);
        Input.horizontal = 0;
        Pasos(3);
        Assert.Equal(Posicion("jugador").x, Posicion("camara").x, 3);
        Assert.Equal(-10, Posicion("camara").z);
    }

    [Fact]
    public void ApuntarYArmaEnMano()
    {
        var brazo = Buscar("brazo");
        // The template lives under prefabs, so the single pistola under mano is a separate object
        // held in the hand.
        Assert.Single(Engine.objects, g => g.name == "pistola" && g.transform.parent == Buscar("mano").transform);
        Input.mousePosition = new Vector3(280, 432, 0);
        // Pointing up and left turns the arm to 135°, faces the player toward -x and flips the
        // arm's y scale to -1; pointing right undoes both flips.
        Pasos(2);
        Assert.Equal(-0.707, Frente(brazo).x, 2);
        Assert.Equal(0.707, Frente(brazo).y, 2);
        Assert.Equal(-1, Frente(Buscar("jugador")).x, 3);
        Assert.Equal(-1, brazo.transform.localScale.y);
        Input.mousePosition = new Vector3(520, 300, 0);
        Pasos(2);
        Assert.Equal(1, Frente(Buscar("jugador")).x, 3);
        Assert.Equal(1, brazo.transform.localScale.y);
    }

    [Fact]
    public void HeridoYBarraDeVida()
    {
        Jugador.recibirdaño(30);
        var audio = Buscar("jugador").GetComponent<AudioSource>();
        // The hurt sound is set and started inside recibirdaño itself, but the bar shows 100 - 30
        // = 70 only after the next Step.
        Assert.Same(Jugador.sonidoherido, audio.clip);
        Assert.True(audio.isPlaying);
        Pasos(1);
        Assert.Equal(70, Jugador.healthBar.value);
    }

    [Fact]
    public void MuerteDelJugador()
    {
        Jugador.vida = 0;
        Input.horizontal = 1;
        // Moving right while dead leaves x at 0, and the arm is gone.
        Pasos(10);
        Assert.True(Jugador.muerto);
        Assert.Same(Jugador.sonidomuerto, Buscar("jugador").GetComponent<AudioSource>().clip);
        Assert.Null(Buscar("brazo"));
        Assert.True(Buscar("jugador").GetComponent<Animator>().GetBool("muerto"));
        Assert.Equal(1, Contar("efecto de muerte"));
        Assert.Equal(0, Posicion("jugador").x);
    }

    [Fact]
    public void CurarseSinPasarDeCien()
    {
        Jugador.vida = 50;
        // A kit heals 25, so 50 becomes 75; the refill then adds 50, and 125 is held to 100.
        Crear("botiquin", 0, 0);
        Pasos(1);
        Assert.Equal(75, Jugador.vida);
        Buscar("recarga").transform.position = new Vector3(0, 0, 0);
        Pasos(1);
        Assert.Equal(100, Jugador.vida);
        Assert.Same(Jugador.sonidorecoger, Buscar("jugador").GetComponent<AudioSource>().clip);
        Assert.Equal(0, Contar("botiquin") + Contar("recarga"));
        // Both pickups are gone and each left one effect.
        Assert.Equal(2, Contar("efecto de botiquin") + Contar("efecto de recarga"));
    }
}

public class PruebasArmas : Prueba
{
    [Theory]
    [InlineData("pistola", false, 1)]
    [InlineData("doble", false, 2)]
    [InlineData("rafaga", true, 1)]
    public void Disparar(string arma, bool mantener, int balas)
    {
        Registrar(arma);
        Engine.Load("supervivencia");
        Pasos(2);
        // The pistol and doble fire on a click and rafaga while the button is held; doble puts out
        // two bullets and two flashes for one press.
        Input.click = !mantener;
        Input.hold = mantener;
        Pasos(1);
        Assert.Equal(balas, Contar("bala"));
        Assert.Equal(balas, Contar("destello"));
    }

    [Fact]
    public void EsperaEntreDisparos()
    {
        // The pistol waits 0.3 s, 15 Steps, between shots, so a click on each of 30 Steps gives
        // one bullet by the 11th Step and two by the end, none yet expired.
        for (int i = 0; i < 30; i++)
        {
            Input.click = true;
            Pasos(1);
            if (i == 10) Assert.Equal(1, Contar("bala"));
        }
        Assert.Equal(2, Contar("bala"));
    }

    [Fact]
    public void BalasDelJugador()
    {
        var robot = Crear("robot", 5, 0).GetComponent<Robot1>();
        Crear("bala", 2, 0);
        // Rotated 90°, this bullet travels up and misses, so one hit takes the robot from 30 to
        // 20, and the other bullet expires after its 2 s, 100 Steps; both leave an impact.
        Crear("bala", 0, 2, 90);
        Pasos(15);
        Assert.Equal(20, robot.vida);
        Assert.Equal(1, Contar("bala"));
        Pasos(100);
        Assert.Equal(0, Contar("bala"));
        Assert.Equal(2, Contar("impacto de bala"));
    }
}

public class PruebasRobots : Prueba
{
    [Fact]
    public void RobotQuietoHastaQueLoHieren()
    {
        var robot = Crear("robot", 20, 0);
        Pasos(10);
        // At x 20 it is beyond distanciatranquila 8, so it stays put until hurt.
        Assert.Equal(20, robot.transform.position.x);
        robot.GetComponent<Robot1>().recibirdaño(5);
        Assert.True(robot.GetComponent<AudioSource>().isPlaying);
        Pasos(10);
        // Once hurt it chases: speed 2 for ten Steps of 1/50 s moves it 0.4, from 20 to 19.6.
        Assert.Equal(19.6, robot.transform.position.x, 2);
        Assert.True(robot.GetComponent<Animator>().GetBool("moviendose"));
        // Las teclas del jugador no mueven al robot.
        Input.vertical = 1;
        Pasos(10);
        Assert.Equal(0, robot.transform.position.y, 1);
    }

    [Theory]
    [InlineData(6, 4)]
    [InlineData(3, 3)]
    [InlineData(1, 2)]
    public void RobotGuardaSusDistancias(float x, float final)
    {
        var robot = Crear("robot", x, 0);
        Pasos(100);
        Assert.Equal(final, robot.transform.position.x, 0.1);
    }

    [Fact]
    public void MuerteDelRobotYPuntaje()
    {
        ScoreManager.score = 5;
        // Loading the scene again shows 0, whatever the static score held.
        Engine.Load("supervivencia");
        Pasos(1);
        var puntaje = Buscar("puntaje").GetComponent<Text>();
        Assert.Equal("Puntaje : 0", puntaje.text);
        Crear("robot", 20, 0).GetComponent<Robot1>().vida = 0;
        Crear("robot con drop", 20, 5).GetComponent<Robot1>().vida = 0;
        Pasos(3);
        Assert.Equal(0, Contar("robot") + Contar("robot con drop"));
        Assert.Equal(2, Contar("explosion"));
        Assert.Equal(1, Contar("botiquin"));
        // Two kills show 20, and only the robot con drop leaves a botiquin.
        Assert.Equal("Puntaje : 20", puntaje.text);
    }

    [Fact]
    public void ArmaDelRobot()
    {
        Crear("robot", 20, 0);
        var cerca = Crear("robot", 6, 0);
        Pasos(2);
        // Only the robot within 8 fires, and it faces -x toward the player at 0.
        Assert.Equal(1, Contar("destello de robot"));
        Assert.Equal(-1, Frente(cerca).x, 3);
        Pasos(60);
        // With one second between shots, 60 more Steps, 1.2 s, give one more flash; once the
        // player is dead no more come.
        Assert.Equal(2, Contar("destello de robot"));
        Jugador.vida = 0;
        Pasos(100);
        Assert.Equal(2, Contar("destello de robot"));
    }

    [Fact]
    public void BalasEnemigas()
    {
        Crear("bala robot", 2, 0, 180);
        Crear("bala jefe", 0, 3);
        Pasos(40);
        // Each enemy bullet takes 5, so 100 - 10 = 90; both are gone and each left an impact.
        Assert.Equal(90, Jugador.vida);
        Assert.Equal(0, Contar("bala robot") + Contar("bala jefe"));
        Assert.Equal(2, Contar("impacto de bala robot") + Contar("impacto de bala jefe"));
    }

    [Fact]
    public void Oleadas()
    {
        // 150 Steps are 3 s; the one enemy stands within 0.2 of a spawn point, and once the player
        // is dead no second one comes.
        Pasos(150);
        var enemigo = Assert.Single(Engine.objects, g => g.tag == "Enemy" && g.activeInHierarchy);
        Assert.Contains(Engine.objects, g => g.name.StartsWith("aparicion ") && Vector2.Distance(g.transform.position, enemigo.transform.position) < 0.2f);
        Jugador.vida = 0;
        Pasos(300);
        Assert.Single(Engine.objects, g => g.tag == "Enemy" && g.activeInHierarchy);
    }

    [Fact]
    public void AparicionDelJefe()
    {
        Buscar("lugar del jefe").transform.position = new Vector3(6, 0, 0);
        Buscar("aparicion del jefe").transform.position = new Vector3(0, 0, 0);
        // With the trigger on the player it fires in the first Step; Last finds the boss clone,
        // since clones come after the template in Engine.objects.
        Pasos(1);
        Assert.Null(Buscar("pista"));
        Assert.Null(Buscar("aparicion del jefe"));
        Assert.Equal(2, Contar("efecto de aparicion"));
        Assert.Equal(6, Engine.objects.Last(g => g.name == "jefe").transform.position.x);
        Pasos(2);
        // The first summon comes within two Steps; 160 more, 3.2 s with 3 s between, bring one
        // more, and none come after the player dies.
        Assert.Equal(1, Contar("efecto de invocacion"));
        Assert.Equal(1, Contar("robot"));
        Pasos(160);
        Assert.Equal(2, Contar("efecto de invocacion"));
        Jugador.vida = 0;
        Pasos(200);
        Assert.Equal(2, Contar("efecto de invocacion"));
    }
}

public class PruebasEscenario : Prueba
{
    [Fact]
    public void LlaveAbreLaPuerta()
    {
        Buscar("llave").transform.position = new Vector3(0, 0, 0);
        Pasos(1);
        Assert.Null(Buscar("puerta"));
        Assert.Null(Buscar("llave"));
        Assert.Equal(1, Contar("efecto de llave"));
    }

    [Fact]
    public void SierraCortaEnCadaToque()
    {
        var sierra = Buscar("sierra").transform;
        Assert.Equal(6.5, Posicion("hoja").y, 3);
        // The blade hangs 1.5 below the saw, so with the saw at y 1.5 it sits on the player; ten
        // Steps of contact cost a single cut of 20.
        sierra.position = new Vector3(0, 1.5f, 0);
        Pasos(10);
        Assert.Equal(80, Jugador.vida);
        Assert.Equal(1, Contar("efecto de corte"));
        // A Step away ends the overlap, so coming back counts as a new touch: 80 - 20 = 60.
        sierra.position = new Vector3(0, 8, 0);
        Pasos(1);
        sierra.position = new Vector3(0, 1.5f, 0);
        Pasos(1);
        Assert.Equal(60, Jugador.vida);
        Jugador.vida = 0;
        Pasos(1);
        sierra.position = new Vector3(4, 0, 0);
        Pasos(1);
        Assert.Equal(-1.5, Posicion("hoja").y, 3);
    }

    [Fact]
    public void PausaDetieneElTiempo()
    {
        var bala = Crear("bala", 0, 3);
        var lienzo = Buscar("pausa").GetComponent<Canvas>();
        // "p" toggles the pause; with timeScale 0 neither the bullet nor the player moves, and the
        // bullet is still there after 200 Steps.
        Input.key = "p";
        Pasos(1);
        Assert.True(lienzo.enabled);
        Assert.Equal(0, Time.timeScale);
        Input.horizontal = 1;
        Pasos(200);
        Assert.Equal(0, bala.transform.position.x);
        Assert.Equal(0, Posicion("jugador").x);
        Assert.Equal(1, Contar("bala"));
        Input.key = "p";
        Pasos(2);
        Assert.False(lienzo.enabled);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Posicion("jugador").x > 0);
    }

    [Fact]
    public void FinDelJuego()
    {
        var lienzo = Buscar("game over").GetComponent<Canvas>();
        Assert.Equal(0, Contar("Reintentar"));
        Assert.False(lienzo.enabled);
        // The game-over screen sets timeScale back to 1 even from 0.
        Time.timeScale = 0;
        Jugador.vida = 0;
        Pasos(1);
        Assert.True(lienzo.enabled);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Buscar("game over").GetComponent<Animator>().GetBool("muerto"));
        Assert.Equal(1, Contar("Reintentar"));
    }

    [Fact]
    public void IntroMenuYJugar()
    {
        Engine.Load("intro");
        // Two seconds are 100 Steps, so the scene is still intro after 99 and menu after 101.
        Pasos(99);
        Assert.Equal("intro", Engine.scene);
        Pasos(2);
        Assert.Equal("menu", Engine.scene);
        Time.timeScale = 0;
        // Clicked while timeScale is 0: the click sound plays at once, and the next Step loads the
        // game with timeScale back at 1.
        Buscar("Jugar").GetComponent<Button>().onClick.Invoke();
        Assert.True(Buscar("Jugar").GetComponent<AudioSource>().isPlaying);
        Pasos(1);
        Assert.Equal("supervivencia", Engine.scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SalidaAlMenuYSalir()
    {
        Buscar("salida").transform.position = new Vector3(0, 0, 0);
        Pasos(1);
        Assert.Equal("menu", Engine.scene);
        // An unknown scene name keeps the menu loaded.
        Buscar("escenas").GetComponent<EscenasManager>().CargaNivel("nada");
        Pasos(1);
        Assert.Equal("menu", Engine.scene);
        Buscar("Salir").GetComponent<Button>().onClick.Invoke();
        Assert.True(Engine.quit);
    }

    [Fact]
    public void PiezasGiratorias()
    {
        // With the constructor's Step this makes 50, one second, after which the pieces point at
        // -60° and 26°.
        Pasos(49);
        var campo = Frente(Buscar("campo"));
        var tuerca = Frente(Buscar("tuerca"));
        Assert.Equal(-60, Mathf.Atan2(campo.y, campo.x) * Mathf.Rad2Deg, 1);
        Assert.Equal(26, Mathf.Atan2(tuerca.y, tuerca.x) * Mathf.Rad2Deg, 1);
    }
}
