/*
 * Switches a set of renderers between the lit Standard shader and an unlit particle shader through
 * two public methods. The first switch to flat also plays the title music. A timer re-arms the
 * music musicResetTime seconds later, so calls made inside that window don't restart it.
 */
using UnityEngine;


public class ShaderSwap : MonoBehaviour
{
    Shader shinyGBShader, flatGBShader;
    public Material shinyGBMaterial, flatGBMaterial;
    public Renderer[] thingsToSwapShaders;
    public bool playedMusic;
    public AudioSource titleMusic;
    public float musicResetTime = 12.0f;
    float musicTimer = 0.0f;
    void Start()
    {
        shinyGBShader = Shader.Find("Standard");
        flatGBShader = Shader.Find("Particles/Standard Unlit");
    }

    void Update()
    {
        if (playedMusic == true)
        {
            musicTimer += Time.deltaTime;
        }

        // The timer only advances while playedMusic is true. With a reset time of 12, music
        // started at time 0 blocks replays until time 12, and then both values reset.
        if (musicTimer >= musicResetTime)
        {
            playedMusic = false;
            musicTimer = 0.0f;
        }
    }

    public void ShadersToFlat()
    {
        for (int i = 0; i < thingsToSwapShaders.Length; i++)
        {
            if (thingsToSwapShaders[i] != null)
            {
                // Null entries are skipped. Renderer.material gives each renderer its own material
                // instance, so the shared asset is left unchanged.
                thingsToSwapShaders[i].material.shader = flatGBShader;
            }
        }

        if (playedMusic == false) //I have to use this because the trigger is too big
        {
            playedMusic = true;
            titleMusic.Play();
        }
    }

    public void ShaderstoShiny()
    {
        for (int i = 0; i < thingsToSwapShaders.Length; i++)
        {
            if (thingsToSwapShaders[i] != null)
            {
                thingsToSwapShaders[i].material.shader = shinyGBShader;
            }
        }
    }
}
