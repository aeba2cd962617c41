/*
 * Destroys its own GameObject selfDestructLife seconds after Start, using Unity's delayed Destroy.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SelfDestruct2 : MonoBehaviour
{
    public float selfDestructLife = 0.2f;
    void Start()
    {
        Object.Destroy(gameObject, selfDestructLife);
    }
}
