/*
 * Turns each touch on the pad into score. For every touch it spawns a point marker near the tap,
 * adds playerHitScore through GameController, raises the egg's crack opacity when the level has
 * gone up, and tilts the rotation toward the side of the tap. With no touch, the rotation eases
 * back to zero.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public GameController gameController;
    public TouchController touchPad;
    public GameObject egg;
    public GameObject pointSphere;
    public int spawnZPosition;
    public int playerHitScore;
    public int crackMaterialIndex;

    Rigidbody rb;
    AudioSource touchAudio;
    private float rotationFactor;
    private float midScreenX;
    private float rotation;
    private int currentLevel;

    public void Awake()
    {
        var width = Screen.width;
        midScreenX = width / 2.0f;
        rotation = 0;
        // A tap at either screen edge changes the rotation by 2.5 degrees, since (w/2)·5/w = 2.5.
        rotationFactor = 5.0f / width;
        currentLevel = 0;
    }

    public void Start()
    {
        rb = GetComponent<Rigidbody>();
        touchAudio = GetComponent<AudioSource>();
    }

    public void Update()
    {
        bool touched = false;

        var touches = touchPad.GetTouchesClone();
        if (touches.Length > 0)
        {
            foreach (var t in touches)
            {
                AddPoints(t);
                // This is checked after AddPoints, so the level includes this touch's points.
                IncreaseCrackOpacityOnNewLevel();

                RotatePlayer(t.x);

                touched = true;
            }
            // The sound plays once per frame, however many touches arrived.
            touchAudio.Play();
        }

        if (!touched && rotation != 0)
        {
            // slowly restore rotation when not being touched
            var rotationDelta = 5f * Time.deltaTime;
            var sign = Mathf.Sign(rotation);

            rotation -= sign * rotationDelta;
            rb.rotation = Quaternion.Euler(0, rotation, 0);

            // Snaps to zero once within 0.05, which ends the easing instead of stepping past zero.
            if (Mathf.Abs(rotation) < 0.05)
            {
                rotation = 0;
            }
        }
    }

    private void RotatePlayer(float x)
    {
        rotation += rotationFactor * (midScreenX - x);
        // The clamp keeps repeated taps from tilting beyond ±10 degrees.
        rotation = Mathf.Clamp(rotation, -10.0f, 10.0f);
    }

    private void AddPoints(Vector2 position)
    {
        CreatePointObject(position);
        gameController.IncrementScore(playerHitScore);
    }

    private void CreatePointObject(Vector2 position)
    {
        var targetPosition = GetPosition(position);

        Instantiate(pointSphere, targetPosition, Quaternion.identity);
    }

    private Vector3 GetPosition(Vector2 originalPosition)
    {
        // The screen point is converted at the spawn depth's distance in front of the camera, so the
        // marker lands under the tap with a perspective camera too.
        var depth = spawnZPosition - Camera.main.transform.position.z;
        var position = Camera.main.ScreenToWorldPoint(new Vector3(originalPosition.x, originalPosition.y, depth));

        // Adds random jitter of up to 0.5 either side in x, and 0.4 to 0.8 above the tap in y.
        position.x += UnityEngine.Random.Range(-0.5f, 0.5f);
        position.y += UnityEngine.Random.Range(0.4f, 0.8f);
        position.z = spawnZPosition;

        return position;
    }

    private void IncreaseCrackOpacityOnNewLevel()
    {
        var newLevel = gameController.GetLevel();
        if (newLevel > currentLevel)
        {
            // Opacity is level/maxLevel, for example 0.3 at level 3 of 10.
            var alpha = 1.0f / gameController.maxLevel;

            SetMaterialOpacity(crackMaterialIndex, alpha * newLevel);
            currentLevel = newLevel;
        }
    }

    private void SetMaterialOpacity(int materialIndex, float alpha)
    {
        var renderer = egg.GetComponent<MeshRenderer>();
        var color = renderer.materials[materialIndex].color;

        renderer.materials[materialIndex].color = new Color(color.r, color.g, color.b, alpha);
    }
}
