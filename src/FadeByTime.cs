/*
 * Fades a mesh material's alpha each frame, starting from the color read in Start and keeping that
 * color's RGB.
 */
using UnityEngine;

public class FadeByTime : MonoBehaviour
{
    #region Fields

    public float deltaAlpha;
    private float alphaColor;
    private Color objectColor;
    private MeshRenderer meshRenderer;
    public float fadeMultiplier;

    #endregion

    #region Methods

    private void Start()
    {
        meshRenderer = gameObject.GetComponent<MeshRenderer>();
        objectColor = meshRenderer.material.color;
        alphaColor = objectColor.a;
        fadeMultiplier = 1;
    }

    void Update()
    {
        alphaColor -= deltaAlpha * fadeMultiplier * Time.deltaTime;
        meshRenderer.material.color = new Color(objectColor.r, objectColor.g, objectColor.b, alphaColor);
        // The multiplier grows 10% per frame, so the fade speeds up by frame count: after 10
        // frames it is about 2.59.
        fadeMultiplier *= 1.1f;
    }

    #endregion
}
