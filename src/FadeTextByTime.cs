/*
 * Fades a UI Text's alpha each frame at an accelerating rate, reusing the text's current RGB each
 * time.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeTextByTime : MonoBehaviour
{
    #region Fields

    public float deltaAlpha;
    private float alphaColor;
    private Text textObject;
    private float fadeMultiplier;

    #endregion

    #region Methods

    private void Start()
    {
        textObject = gameObject.GetComponent<Text>();
        alphaColor = textObject.color.a;
        fadeMultiplier = 1;
    }

    void Update()
    {
        alphaColor -= deltaAlpha * fadeMultiplier * Time.deltaTime;
        textObject.color = new Color(textObject.color.r, textObject.color.g, textObject.color.b, alphaColor);
        // The growth is per frame, not per second: at 60 fps the step is ten times larger after
        // about 0.4 s.
        fadeMultiplier *= 1.1f;
    }

    #endregion
}
