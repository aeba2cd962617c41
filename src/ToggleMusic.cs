/*
 * Switches an AudioSource between stopped and playing each time ToggleMusicOnOff is called. Calls
 * that come within 0.35 seconds of the last accepted one are ignored.
 */
using UnityEngine;

public class ToggleMusic : MonoBehaviour
{
    public bool musicPlaying = true;
    public AudioSource musicBox;
    private float clickSpacer = 0.0f;
    // Update is called once per frame
    void Update()
    {
        clickSpacer += Time.deltaTime;
    }

    public void ToggleMusicOnOff()
    {
        // clickSpacer starts at zero, so calls in the first 0.35 seconds are ignored as well.
        // musicPlaying starts true and is never read back from the AudioSource, which means the
        // first accepted call always stops it.
        if (clickSpacer > 0.35f)
        {
            clickSpacer = 0.0f;
            if (musicPlaying == true)
            {
                musicPlaying = false;
                musicBox.Stop();
            }
            else
            {
                musicPlaying = true;
                musicBox.Play();
            }
        }

    }

}
