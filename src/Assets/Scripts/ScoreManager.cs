using UnityEngine.UI;
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    public static int score;

    Text text;

    void Awake()
    {
        text = GetComponent<Text>();
        // Awake resets the static score whenever a scene with this text loads.
        score=0;
    }

    // Update is called once per frame
    void Update()
    {
        text.text = "Puntaje : " + score;
    }
}
