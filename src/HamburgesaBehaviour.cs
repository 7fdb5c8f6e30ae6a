/*
 * Runs one patty's cook cycle. After a random start delay it fades toward red every 0.02 s and
 * becomes flippable. If it is not touched within the burn time that follows, it turns white,
 * spawns smoke and, while the round is still playing, calls GameOver. A touch during the flippable
 * window stops the fade, marks done for HamburM, starts the flip animation and plays the flip
 * sound 0.9 s later. Both delays come from HamburgesaGameManager's statics, which its Awake must
 * fill before this Start runs.
 */
using UnityEngine;
using System.Collections;

public class HamburgesaBehaviour : MonoBehaviour {
    
    private float _tiempoDeInicio;
    private float _tiempoDeQuemado;
    private float _myTime;
    private bool _voltearHamburgesa;
    private bool _blockInicio;
    private bool _blockQuemado;
    private Color _colorFinal;
    public GameObject humo; // Referencia a la nube humo. 

    private Animator myanim;
    public bool done;

    // Use this for initialization
    void Start () {
        _voltearHamburgesa = false;
        _blockInicio = false;
        _blockQuemado = false;
        done = false;

        _colorFinal = new Color(1, 0, 0); // Color FinalRojo


        _tiempoDeInicio = getBehaviour.GetTiempoDeInicioDeQuemado(HamburgesaGameManager.myMin, HamburgesaGameManager.myMax);
        _tiempoDeQuemado = getBehaviour.GetTiempoDeQuemado(HamburgesaGameManager.myTiempoQuemado);

        myanim = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {

        if (_myTime >= _tiempoDeInicio && !_blockInicio) {
            _blockInicio = true;
            InvokeRepeating("_CambioDeColor", 0.00001f, 0.02f);
            _voltearHamburgesa = true;


            _tiempoDeQuemado += _myTime; /* Si la hamburguesa se empezo a cambiar de color,
                                            el tiempo de quemado debe contarse desde el inicio de cambio de color*/

        }

        // _blockInicio means the burn check starts only after the fade began, and a flip sets
        // _blockQuemado so a flipped patty can't burn. With a start of 3 s and a burn time of 5,
        // the patty burns once _myTime reaches about 8.
        if (_myTime >= _tiempoDeQuemado && !_blockQuemado && _blockInicio) {
            

            Vector3 vectorHumo = new Vector3(this.transform.position.x, (this.transform.position.y - 1) , this.transform.position.z);

            CancelInvoke();
            this.renderer.material.color = Color.white;
            _blockQuemado = true;
            _voltearHamburgesa = false;
            Instantiate(humo, vectorHumo, Quaternion.identity);//****Prefab humo del lado izquierdo(hamburguesa)******

            if (GameManager.Instance.playing) {
                AudioManager.Instance.PlayFlameBurguer();
                GameManager.Instance.GameOver();
            }
        }
        // _myTime advances after the checks, so each check sees the time as of the previous frame.
        _myTime += Time.deltaTime;

        if (InputManager.Instance.touched(this.gameObject) && _voltearHamburgesa) {

            CancelInvoke();
            _voltearHamburgesa = false;
            _blockQuemado = true;
            this.renderer.material.color = Color.white;
            done = true;
            myanim.SetBool("touched", true);
            StartCoroutine(FlipSound());
        }
	}
    IEnumerator FlipSound() {
        yield return new WaitForSeconds(0.9f);
        AudioManager.Instance.PlayFlipBurger();
        Debug.Log("PlayBurger");
    }

    void _CambioDeColor() {
        // Each call moves the color 0.7 × deltaTime of the remaining way to red, so the fade slows
        // as it nears red; at a deltaTime of 0.02 that is 1.4% per call.
        this.renderer.material.color = Color.Lerp(this.renderer.material.GetColor("_Color"), _colorFinal, Time.deltaTime * 0.7f);

    }
}
