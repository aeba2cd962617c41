/*
 * Saves the object's starting position and rotation in Start. On entering a trigger tagged
 * "Respawn", it moves the object back there and stops its motion.
 */
using UnityEngine;

public class ResetToSpawn : MonoBehaviour
{
    Vector3 spawnPos;
    Quaternion spawnRot;
    void Start()
    {
        spawnPos = transform.position;
        spawnRot = transform.rotation;
    }

    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Respawn"))
        {
            transform.position = spawnPos; 
            transform.rotation = spawnRot;
            // Both velocities are zeroed so the object doesn't keep moving after the teleport.
            // This needs a Rigidbody on the same GameObject.
            GetComponent<Rigidbody>().velocity= Vector3.zero;
            GetComponent<Rigidbody>().angularVelocity= Vector3.zero;
        }
    }
}
