/*
 * Silences a busy-tone AudioSource while a collider tagged "Phone" is inside this trigger. It
 * starts the tone playing again when that collider leaves.
 */
using UnityEngine;
using UnityEngine.Audio;

public class PhoneBeeping : MonoBehaviour
{
    public AudioSource audioDataPhoneBusy;
    private void OnTriggerEnter(Collider other)
    {
        // if other = box thingy and trigger phone enter
        if (other.gameObject.tag == "Phone")
        {
            audioDataPhoneBusy.Stop();
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Phone")
        {
            audioDataPhoneBusy.Play();
        }

    }
}
