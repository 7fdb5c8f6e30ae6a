/*
 * Publishes inspector timing values through statics in Awake so each patty's Start can read them.
 * setSize enables one of three patty layouts for the size GameManager passes, 0, 1 or 2.
 */
using UnityEngine;

public class HamburgesaGameManager : MonoBehaviour {

    public int size;
    public GameObject dosXdos, tresXtres, cuatroXcuatro;
    public int min, max;
    public static int myMin, myMax;

    public int tiempoQuemado;
    public static int myTiempoQuemado;    



    void Awake() {
        myMin = min;
        myMax = max;
        myTiempoQuemado = tiempoQuemado;
    }

    public void setSize(int newSize) {
        size = newSize;
        if (size == 0) { //dificultad basica

            dosXdos.SetActive(true);
        }
        else if (size == 1) { //dificultad medio

            tresXtres.SetActive(true);
        }
        else if (size == 2) {// dificultad hardcore

            cuatroXcuatro.SetActive(true);
        }
    }

    
}

public static class getBehaviour {

    public static float GetTiempoDeInicioDeQuemado(int min, int max) {

        // The int overload excludes max and its result becomes a float, so min 2 and max 5 give 2,
        // 3 or 4 seconds.
        return UnityEngine.Random.Range(min, max);
    }

    public static float GetTiempoDeQuemado(int time) {
        return time;
    }


}
