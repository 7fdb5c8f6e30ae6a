/*
 * Drives every minigame scene and the step between scenes. Each scene turns on its minigame
 * through the public bool flags. Start trims the other minigames' cooldowns, counts scene loads to
 * raise the difficulty, sets the countdown from that difficulty and runs each enabled setup. While
 * playing is true, Update runs each enabled per-frame routine, which drains the time bar and calls
 * WinGame or GameOver. Those two clear playing, wait a delay chosen by scene name, stop looping
 * sounds, save lives or score, pick the next minigame and load the Win or Lose scene. All state
 * that crosses scenes lives in PlayerPrefs: per-minigame cooldowns, Dificultad, ConteoMini, Vidas,
 * Score, NextScore, Juego and NextJuego.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour
{
    // --------------------------------------
    // SINGLETON PATTERN
    // --------------------------------------

    private static GameManager _instance;    

    /// <summary>
    /// Points to the GameManager whose Awake ran last; each scene's own instance replaces it, which
    /// is how scripts such as HamburM reach WinGame and GameOver.
    /// </summary>
    public static GameManager Instance
	{
		get { return _instance; }		
	}
	
	
    /*Tiempo*/
    public GameObject tiempoBarra;
    /// <summary>
    /// currentTime counts down from maxTime, the seconds StartTiempo picks by difficulty; maxSizeB
    /// is the full Y scale the time bar is drawn against.
    /// </summary>
    private float currentTime,maxTime,maxSizeB;
    public bool playing;


    /*Wings*/
    public GameObject termometroWings, flechaWings;
    public SpriteRenderer alitas;
    /// <summary>
    /// Kept within 0..1000 by setTemperatura and read as temperature/10 against minTemp..maxTemp,
    /// so 470 reads as 47.
    /// </summary>
    private int temperature;
    /// <summary>
    /// tempVariable is added to temperature once per frame in WingsUpdate; other scripts change it
    /// through setTempV.
    /// </summary>
    private int minTemp, maxTemp, tempVariable;

    /*Cambio*/
    private int dineroDado, dineroReq;

    /*Stack*/
    public GameObject stack1;

    /*Decora*/
    List<GameObject> puntos;
    public GameObject decora1, decora2,  decora3;
   

    /*Segmento*/
    public bool wings, stack, cambio,decora, hamburguesa, ecualizador, cervezas;

    /*Dificultad*/
    private int dificultad;

    /*conteo Mini para la dificultad*/
    private int conteoMini;

    /*ERROR AL PRESIONAR BOTON*/
    private bool pushed;

    /*HAMBURGUESA*/
    public bool DemoHamburs;
    private int difHambur;
    public bool DemoCambio, demoCervezas, demoStack;

    /*CERVEZAS*/
    public GameObject CervManager;


    /*Vidas*/
    private int vidas;

    /*HighScore*/
    private int Score;

    /*GameOverWeek2*/
    private bool demosemana2, gameover;

    void Awake()
    {
        _instance = this;

    }

    // Use this for initialization
    void Start()
    {

        ResetCooldown();
        // Lives carried in from earlier scenes; realGameOver lowers this copy by one and writes it
        // back.
        vidas = PlayerPrefs.GetInt("Vidas");
        // Read before any UpdateTiempo call shrinks the bar, so it keeps the full height.
        maxSizeB = tiempoBarra.transform.localScale.y; //Cordenadas Y de la barra completa

        // ConteoMini climbs 1, 2, 3, 4 over successive loads; on the next load it reads 4,
        // Dificultad goes up by one and the count restarts at 0, so difficulty rises once every
        // fifth load.
        conteoMini = PlayerPrefs.GetInt("ConteoMini");
        if (conteoMini >= 4)
        {
            dificultad = PlayerPrefs.GetInt("Dificultad");
            dificultad++;
            PlayerPrefs.SetInt("Dificultad", dificultad);
            PlayerPrefs.SetInt("ConteoMini", 0);
        }
        else
        {
            conteoMini++;
            PlayerPrefs.SetInt("ConteoMini", conteoMini);
        }


        StartTiempo();
        if (wings)
        {
            WingsStart();
        }
        if (cambio)
        {
            CambioStart();
        }
        if (decora)
        {
            DecorarStart();


        }
        if (hamburguesa)
        {
            HamburguesaStart();
        }
        if (ecualizador)
        {
            EcualizadorStart();
        }
        if (cervezas)
        {
            CervezasStart();
        }
        if (stack)
        {
            StackStart();
        }


    }

    // Update is called once per frame
    void Update()
    {
        // WinGame and GameOver set playing to false first, which stops these routines from judging
        // again on later frames while the result coroutine waits.
        if (wings && playing)
        {
            WingsUpdate();
        }
        if (stack && playing)
        {
            StackUpdate();
        }
        if (cambio && playing)
        {
            CambioUpdate();
        }
        if (decora && playing)
        {
            DecorarUpdate();
        }



        if (hamburguesa && playing)
        {
            HamburguesaUpdate();
        }
        if (cervezas && playing)
        {
            CervezasUpdate();
        }
        if (ecualizador && playing)
        {
            EcualizadorUpdate();
        }
    }

    public void IniciaJuego()
    {
        // pushed is not cleared in this class, so repeated presses in one scene start the
        // coroutine once; a new scene brings a new component with pushed false.
        if (!pushed){
            pushed = true;
            StartCoroutine(realIniciaJuego());
        }
    }

    IEnumerator realIniciaJuego()
    {
        AudioManager.Instance.PlayBotonClick();
        yield return new WaitForSeconds(0.1f);
        EligeMini();

        AudioManager.Instance.StopMenuSong();
        AudioManager.Instance.StopCampanazo();
        // Loads the scene name EligeMini just stored, so that call must stay before this one.
        Application.LoadLevel(PlayerPrefs.GetString("NextJuego"));
    }

    /// <summary>
    /// For every minigame whose flag is off in this scene, lowers its PlayerPrefs cooldown by one,
    /// floored at 0; the running minigame keeps its count. A minigame picked with cooldown 3 is
    /// eligible again after three scenes that don't run it.
    /// </summary>
    private void ResetCooldown()
    {
        int aux = 0;
        if (wings == false)
        {
            aux=PlayerPrefs.GetInt("Wings");
            aux -= 1;
            if (aux < 0)
            {
                aux = 0;
            }
            PlayerPrefs.SetInt("Wings", aux);
        }
        if (decora == false)
        {
            aux = PlayerPrefs.GetInt("Decorar");
            aux -= 1;
            if (aux < 0)
            {
                aux = 0;
            }
            PlayerPrefs.SetInt("Decorar", aux);
        }
        if (cambio == false)
        {
            aux = PlayerPrefs.GetInt("Cambio");
            aux -= 1;
            if (aux < 0)
            {
                aux = 0;
            }
            PlayerPrefs.SetInt("Cambio", aux);
        }
        if (stack == false)
        {
            aux = PlayerPrefs.GetInt("Stack");
            aux -= 1;
            if (aux < 0)
            {
                aux = 0;
            }
            PlayerPrefs.SetInt("Stack", aux);
        }
        if (cervezas == false)
        {
            aux = PlayerPrefs.GetInt("Cervezas");
            aux -= 1;
            if (aux < 0)
            {
                aux = 0;
            }
            PlayerPrefs.SetInt("Cervezas", aux);
        }
        if (ecualizador == false)
        {
            aux = PlayerPrefs.GetInt("Ecualizador");
            aux -= 1;
            if (aux < 0)
            {
                aux = 0;
            }
            PlayerPrefs.SetInt("Ecualizador", aux);
        }
        if (hamburguesa == false)
        {
            aux = PlayerPrefs.GetInt("Hamburguesa");
            aux -= 1;
            if (aux < 0)
            {
                aux = 0;
            }
            PlayerPrefs.SetInt("Hamburguesa", aux);
        }
    }


    public void WinGame()
    {
        playing = false;
        StartCoroutine(realWinGame());
    }
    public void GameOver()
    {
        playing = false;
        StartCoroutine(realGameOver());


    }

    IEnumerator realGameOver()
    {

        // The wait is chosen by the loaded scene's name, so a scene not listed here gets the 0.01
        // s default.
        string minijuegoName = Application.loadedLevelName;
        float segundos;
        if (minijuegoName == "Stack" || minijuegoName == "Cervezas")
        {
            segundos = 0.5f;
        }
        else if (minijuegoName == "Hamburguesa")
        {
            segundos = 1.6f;
        }
        else if (minijuegoName == "Ecualizador")
        {
            segundos = 0.2f;
        }
        else
        {
            segundos = 0.01f;
        }
        yield return new WaitForSeconds(segundos);

        AudioManager.Instance.StopBurningBurger();
        AudioManager.Instance.StopStackLoop();
        AudioManager.Instance.StopKetchup();
        AudioManager.Instance.StopNoise();
        AudioManager.Instance.StopFlameBurguer();
        gameover = true;
        // The decremented lives are saved before the Lose scene loads, so the next scene reads the
        // new count.
        vidas--;
        PlayerPrefs.SetInt("Vidas", vidas);
        EligeMini();

        Application.LoadLevel("Lose");
    }

    IEnumerator realWinGame()
    {

        string minijuegoName = Application.loadedLevelName;
        float segundos;
        if (minijuegoName == "Hamburguesa")
        {
            segundos = 0.75f;
        }
        else if (minijuegoName == "Ecualizador" || minijuegoName == "Cervezas")
        {
            segundos = 0.2f;
        }
        else
        {
            segundos = 0.01f;
        }



        yield return new WaitForSeconds(segundos);

        AudioManager.Instance.StopBurningBurger();
        AudioManager.Instance.StopStackLoop();
        AudioManager.Instance.StopKetchup();
        AudioManager.Instance.StopNoise();
        AudioManager.Instance.StopFlameBurguer();
        /*HighScore Agregado*/
        Score = PlayerPrefs.GetInt("Score");
        // The win adds 100 to the stored Score but writes the total to NextScore, leaving Score
        // unchanged here; with Score 300, NextScore becomes 400. Juego records which minigame was
        // won.
        Score += 100;
        PlayerPrefs.SetInt("NextScore", Score);
        PlayerPrefs.SetString("Juego", Application.loadedLevelName);


        EligeMini();

        Application.LoadLevel("Win");



    }

    public void eligeFalso()
    {
        // Picker used when demosemana2 is set: six minigames with Cervezas left out, and a chosen
        // one gets cooldown 4 instead of 3. A draw that is still cooling down makes it call itself
        // and draw again.
        int rand = Random.Range(0, 6);

        if (rand == 0 && (PlayerPrefs.GetInt("Hamburguesa")) <= 0)
        {
            PlayerPrefs.SetInt("Hamburguesa", 4);
            PlayerPrefs.SetString("NextJuego", "Hamburguesa");
        }
        else if (rand == 1 && (PlayerPrefs.GetInt("Decorar") <= 0))
        {
            PlayerPrefs.SetInt("Decorar", 4);
            PlayerPrefs.SetString("NextJuego", "Decorar");
        }
        else if (rand == 2 && (PlayerPrefs.GetInt("Cambio") <= 0))
        {
            PlayerPrefs.SetInt("Cambio", 4);
            PlayerPrefs.SetString("NextJuego", "Cambio");
        }
        else if (rand == 3 && (PlayerPrefs.GetInt("Wings") <= 0))
        {

            PlayerPrefs.SetInt("Wings", 4);
            PlayerPrefs.SetString("NextJuego", "Wings");
        }

        else if (rand == 4 && (PlayerPrefs.GetInt("Ecualizador") <= 0))
        {

            PlayerPrefs.SetInt("Ecualizador", 4);
            PlayerPrefs.SetString("NextJuego", "Ecualizador");
        }
        else if (rand == 5 && (PlayerPrefs.GetInt("Stack") <= 0))
        {

            PlayerPrefs.SetInt("Stack", 4);
            PlayerPrefs.SetString("NextJuego", "Stack");
        }
        else
        {
            eligeFalso();
        }
    }

    public void EligeMini()
    {
        if (demosemana2)
        {

            eligeFalso();
        }
        else
        {

            // The int Range excludes its upper bound, so rand is 0..6, one value per minigame. A
            // draw is accepted only when that minigame's cooldown is 0 or less. It then gets
            // cooldown 3 and becomes NextJuego; otherwise the method recurses and draws again.
            int rand = Random.Range(0, 7);

            if (rand == 0 && (PlayerPrefs.GetInt("Hamburguesa")) <= 0)
            {
                PlayerPrefs.SetInt("Hamburguesa", 3);
                PlayerPrefs.SetString("NextJuego", "Hamburguesa");
            }
            else if (rand == 1 && (PlayerPrefs.GetInt("Decorar") <= 0))
            {
                PlayerPrefs.SetInt("Decorar", 3);
                PlayerPrefs.SetString("NextJuego", "Decorar");
            }
            else if (rand == 2 && (PlayerPrefs.GetInt("Cambio") <= 0))
            {
                PlayerPrefs.SetInt("Cambio", 3);
                PlayerPrefs.SetString("NextJuego", "Cambio");
            }
            else if (rand == 3 && (PlayerPrefs.GetInt("Stack") <= 0))
            {
                PlayerPrefs.SetInt("Stack", 3);
                PlayerPrefs.SetString("NextJuego", "Stack");
            }

            else if (rand == 4 && (PlayerPrefs.GetInt("Wings") <= 0))
            {

                PlayerPrefs.SetInt("Wings", 3);
                PlayerPrefs.SetString("NextJuego", "Wings");
            }

            else if (rand == 5 && (PlayerPrefs.GetInt("Cervezas") <= 0))
            {

                PlayerPrefs.SetInt("Cervezas", 3);
                PlayerPrefs.SetString("NextJuego", "Cervezas");
            }
            else if (rand == 6 && (PlayerPrefs.GetInt("Ecualizador") <= 0))
            {

                PlayerPrefs.SetInt("Ecualizador", 3);
                PlayerPrefs.SetString("NextJuego", "Ecualizador");
            }
            else
            {
                EligeMini();
            }
        }
    }

    private void StartTiempo()
    {
        float newTime = 0;
        // Difficulty maps to round length: 0 gives 10 s, 1 gives 7.5 s, 2 gives 6 s and 3 or more
        // gives 4 s.
        int dific = PlayerPrefs.GetInt("Dificultad");
        if (dific == 0)
        {
            newTime = 10f;
        }
        else if (dific == 1)
        {
            newTime = 7.5f;
        }
        else if (dific == 2)
        {
            newTime = 6;
        }
        else if (dific >= 3)
        {

            newTime = 4f;
        }
        currentTime = newTime;
        maxTime = newTime;
    }

    void UpdateTiempo()
    {
        currentTime -= Time.deltaTime;
        setTimeBar();
    }
    void setTimeBar()
    {
        // Bar height is the remaining fraction of the round: with maxTime 7.5 and currentTime 3,
        // the bar is 0.4 of maxSizeB.
        float percentage = currentTime / maxTime;
        float newSize = maxSizeB * percentage;
        tiempoBarra.transform.localScale = new Vector3(tiempoBarra.transform.localScale.x, newSize, tiempoBarra.transform.localScale.z);
    }

    bool checkTime()
    {
        // Stays true on every frame once time is out, so callers rely on playing turning false to
        // act only once.
        if (currentTime <= 0)
        {
            return true;
        }
        return false;
    }


    #region wings
    void WingsStart()
    {
        temperature = 500;
        // minTemp is 10..74 because the upper bound is excluded, and the window is 10 wide, so
        // maxTemp is 20..84.
        minTemp = UnityEngine.Random.Range(10, 75);
        maxTemp = minTemp + 10;

        // Both gauges use a 0..1 scale: minTemp 40 puts the arrow at the window's middle, 0.45,
        // and temperature 500 puts the thermometer at 0.5.
        flechaWings.GetComponent<HeightPos>().setPos((minTemp + 5f) / 100f);
        termometroWings.GetComponent<Termometro>().setTemp((float)temperature / 1000);
    }

    void WingsUpdate()
    {

        setTemperatura(tempVariable);
        termometroWings.GetComponent<Termometro>().setTemp((float)temperature / 1000);
        UpdateTiempo();
        // Green and blue fall as temperature rises, so the wings redden: at 500 both are 0.9, at
        // 1000 both are 0.4.
        alitas.color = new Color(1f, 1.4f - ((float)temperature / 1000), 1.4f - ((float)temperature / 1000));
        if (checkTime())
        {
            checkTemp();
        }
    }

    public void checkTemp()
    {
        // Both bounds are strict: with minTemp 40, temperature 470 (47) wins while 400 (40) or 500
        // (50) loses.
        if ((temperature / 10f) < maxTemp && (temperature / 10f) > minTemp)
        {
            WinGame();
        }
        else
        {
            GameOver();
        }
    }

    public void setTemperatura(int hot)
    {
        // hot is an integer step applied per call, and the sum is clamped to 0..1000.
        temperature += hot;
        if (temperature > 1000)
        {
            temperature = 1000;
        }
        else if (temperature < 0)
        {
            temperature = 0;
        }
    }

    public void setTempV(int newTemp)
    {
        tempVariable = newTemp;
    }
    #endregion

    #region stack
    public void StackUpdate()
    {
        UpdateTiempo();

        if (checkTime())
        {
            WinGame();
        }
    }

    public void StackStart()
    {
        // Difficulty sets the pile's autoSpeed: 0 gives -15, 1 gives -25, 2 or more gives -40.
        // Reaching the end of the timer in StackUpdate wins.
        dificultad = PlayerPrefs.GetInt("Dificultad");

        if (dificultad == 0)
        {
            stack1.GetComponent<StackPile>().autoSpeed = -15;

        }
        else if (dificultad == 1)
        {
            stack1.GetComponent<StackPile>().autoSpeed = -25;

        }
        else if (dificultad >= 2)
        {
            stack1.GetComponent<StackPile>().autoSpeed = -40;
        }

        AudioManager.Instance.PlayStackLoop();
    }

    #endregion

    #region cambio
    public void CambioUpdate()
    {

        // Money is checked before the timer. Paying more than required loses at once and an exact
        // match wins; while the player is short, the round goes on until time runs out, which
        // loses.
        if (dineroReq < dineroDado)
        {
            GameOver();
        } 
        else if (dineroReq == dineroDado) {
            WinGame();
        }

        UpdateTiempo();
        if (checkTime())
        {
            GameOver();
        }
    }

    public void CambioStart()
    {

        dificultad = PlayerPrefs.GetInt("Dificultad");

        int min, max;
        if (dificultad == 0)
        {
            min = 2;
            max = 6;
        }
        else if (dificultad == 1)
        {
            min = 6;
            max = 11;
        }
        else if (dificultad == 2)
        {
            min = 10;
            max = 16;
        }
        else
        { //todas las dif mayores a esta
            min = 15;
            max = 20;
        }

        // The int Range excludes max, so difficulty 0 asks for 2..5, 1 for 6..10, 2 for 10..15 and
        // 3 or more for 15..19.
        dineroReq = Random.Range(min, max);
        dineroDado = 0;

    }

    public void agregaCambio(int dinero)
    {
        dineroDado += dinero;
    }

    public int getDineroDado()
    {
        return dineroDado;
    }

    public int getDineroReq()
    {
        return dineroReq;
    }
    #endregion

    #region decora

    void DecorarStart()
    {
        dificultad = PlayerPrefs.GetInt("Dificultad");
        if (dificultad == 0)
        {

            decora1.SetActive(true);
        }
        else if (dificultad == 1)
        {
            decora2.SetActive(true);

        }
        else if (dificultad >= 2)
        {
            decora3.SetActive(true);

        }
    }

    void DecorarUpdate()
    {
        UpdateTiempo();


        // Only the timeout is handled here, and it loses; a win has to come from another script
        // calling WinGame.
        if (checkTime())
        {
            GameOver();
        }
    }
    #endregion

    #region hamburgesa
    public void HamburguesaStart()
    {
        // Difficulty is capped at 2 because setSize handles only sizes 0, 1 and 2;
        // HamburgesaGameManager must sit on this same GameObject.
        difHambur = PlayerPrefs.GetInt("Dificultad");
        if (difHambur >= 3)
        {
            difHambur = 2;
        }
        GetComponent<HamburgesaGameManager>().setSize(difHambur);
        AudioManager.Instance.PlayBurningBurger();
    }


    public void HamburguesaUpdate()
    {
        UpdateTiempo();
        // In Hamburguesa, surviving to the end wins. A patty left to burn calls GameOver from
        // HamburgesaBehaviour, and HamburM wins early once every patty is flipped.
        if (checkTime())
        {
            WinGame();
        }
    }
    #endregion


    #region cervezas

    public void CervezasStart()
    {
        // velocidad goes from 10 to 15 to 20 and distanciaLeprechaunDos from 13 to 15, while
        // distanciaLeprechaunTres stays 11. From difficulty 3 on, both distances are drawn
        // separately from 13..16.
        dificultad = PlayerPrefs.GetInt("Dificultad");

        if (dificultad == 0)
        {

            CervManager.GetComponent<GameManagerCervezas>().velocidad = 10;
            CervManager.GetComponent<GameManagerCervezas>().distanciaLeprechaunDos = 13;
            CervManager.GetComponent<GameManagerCervezas>().distanciaLeprechaunTres = 11;
        }
        else if (dificultad == 1)
        {
            CervManager.GetComponent<GameManagerCervezas>().velocidad = 15;
            CervManager.GetComponent<GameManagerCervezas>().distanciaLeprechaunDos = 14;
            CervManager.GetComponent<GameManagerCervezas>().distanciaLeprechaunTres = 11;

        }
        else if (dificultad == 2)
        {
            CervManager.GetComponent<GameManagerCervezas>().velocidad = 20;
            CervManager.GetComponent<GameManagerCervezas>().distanciaLeprechaunDos = 15;
            CervManager.GetComponent<GameManagerCervezas>().distanciaLeprechaunTres = 11;

        }
        else if (dificultad >= 3)
        {
            CervManager.GetComponent<GameManagerCervezas>().velocidad = 20;
            int leprechaunDos = UnityEngine.Random.Range(13, 17);
            int leprechaunTres = UnityEngine.Random.Range(13, 17);
            CervManager.GetComponent<GameManagerCervezas>().distanciaLeprechaunDos = leprechaunDos;
            CervManager.GetComponent<GameManagerCervezas>().distanciaLeprechaunTres = leprechaunTres;
        }


    }

    public void CervezasUpdate()
    {
        UpdateTiempo();
        if (checkTime())
        {
            GameOver();
        }

    }
    #endregion

    #region ecualizador
    public void EcualizadorStart()
    {
        AudioManager.Instance.PlayNoise();
    }

    public void EcualizadorUpdate()
    {
        UpdateTiempo();

        // Ecualizador loses on timeout; its noise loop is stopped by realWinGame or realGameOver.
        if (checkTime())
        {
            GameOver();
        }
    }
    #endregion

    



}
