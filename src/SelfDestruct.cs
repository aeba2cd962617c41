/*
 * Adds up frame time and destroys its own GameObject once selfDestructPoint seconds have passed.
 * Because the check runs once per frame, the actual lifetime ends on the frame that first reaches
 * the limit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SelfDestruct : MonoBehaviour
{
    public float selfDestructPoint = 0.2f;
    private float selfDestructTimer = 0.0f;

    // Update is called once per frame
    void Update()
    {
        selfDestructTimer += Time.deltaTime;
        if (selfDestructTimer >= selfDestructPoint)
        {
            Object.Destroy(gameObject);
        }        
    }
}
