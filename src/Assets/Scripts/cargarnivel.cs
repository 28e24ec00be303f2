/*
 * Loads the scene named nivel duracionv seconds after this object starts. The wait runs in a
 * coroutine, so frames keep updating until then.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class cargarnivel : MonoBehaviour
{
    public string nivel;
    public float duracionv;
   

    void Start() 
    {
    
        StartCoroutine(LoadScene());
    }

    IEnumerator LoadScene()
    {
        yield return new WaitForSeconds(duracionv);
        SceneManager.LoadScene(nivel);
    }

    
}
