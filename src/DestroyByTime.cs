/*
 * Destroys its game object lifeTime seconds after Start runs.
 */
using UnityEngine;

public class DestroyByTime : MonoBehaviour
{
  public float lifeTime;

  void Start()
  {
    Destroy(gameObject, lifeTime);
  }
}
