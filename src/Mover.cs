/*
 * Moves its object along its local y axis by deltaMotion units per second.
 */
using UnityEngine;

public class Mover : MonoBehaviour
{
    public float deltaMotion;

    void Update()
    {
        gameObject.transform.Translate(0, deltaMotion * Time.deltaTime, 0);
    }
}
