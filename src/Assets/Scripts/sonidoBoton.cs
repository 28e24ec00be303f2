/*
 * Adds an AudioSource at start and hooks the button's click to play clip through it once.
 */
using UnityEngine;
using UnityEngine.UI;

public class sonidoBoton : MonoBehaviour
{   
    /// <summary>
    /// These properties call GetComponent on every access instead of storing the result.
    /// </summary>
    public AudioSource source{get{return GetComponent<AudioSource>();}}
    public Button btn{get{return GetComponent<Button>();}}

    public AudioClip clip;
    // Start is called before the first frame update
    void Start()
    {
        gameObject.AddComponent<AudioSource>();
        btn.onClick.AddListener(PlaySound);
    }

    public void PlaySound()
    {
        source.PlayOneShot(clip);
    }
}
