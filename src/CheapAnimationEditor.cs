/*
 * Runs a two-frame animation on a timer. Every animFramerate seconds it either mirrors meshToFlip
 * on its x axis or swaps which of two frame objects' renderers, and optionally box colliders, is
 * enabled. Start has to fetch the renderers and colliders before Update can swap them.
 */
using UnityEngine;

public class CheapAnimationEditor : MonoBehaviour
{
    public float animFramerate = 0.4f;
    public bool animDisable = false;
    public bool animFlip = false;
    public bool boxCollidersFlip = false;
    public GameObject meshToFlip;
    public GameObject frameObject01;
    public GameObject frameObject02;

    public MeshRenderer frameMesh01;
    public MeshRenderer frameMesh02;

    public BoxCollider frameBoxCollider01;
    public BoxCollider frameBoxCollider02;
    public int currentFrame = 0;

    public float animTimer = 0.0f;
    void Start()
    {
        frameMesh01 = frameObject01.GetComponentInChildren<MeshRenderer>();
        frameMesh02 = frameObject02.GetComponentInChildren<MeshRenderer>();

        if (boxCollidersFlip == true)
        {
            // Colliders are looked up only when boxCollidersFlip is already true at Start, and
            // AnimSwap uses them only under that same flag.
            frameBoxCollider01 = frameObject01.GetComponentInChildren<BoxCollider>();
            frameBoxCollider02 = frameObject02.GetComponentInChildren<BoxCollider>();
        }
    }


    void Update()
    {
        if (animDisable == false)
        {
            animTimer += Time.deltaTime;
            if (animTimer > animFramerate)
            {
                // The modulo keeps the overshoot, so the next tick stays on schedule. For example,
                // with a framerate of 0.4 and a timer of 0.45, the timer becomes 0.05 and the next
                // tick comes 0.35 seconds later. At most one tick fires per frame: a timer of 0.9
                // becomes 0.1 after a single swap.
                animTimer = animTimer % animFramerate;
                if (animFlip == true)
                {
                    AnimFlip();
                }
                else
                {
                    AnimSwap();
                }
            }
        }
    }

    public void AnimFlip()
    {
        // Negating the x scale mirrors the mesh, and a second call restores it.
        meshToFlip.transform.localScale = new Vector3(meshToFlip.transform.localScale.x * -1.0f, meshToFlip.transform.localScale.y, meshToFlip.transform.localScale.z);
    }

    public void AnimSwap()
    {
        // The renderers' enabled state is never read. A currentFrame of 0 means frame one is
        // showing, and any other value is treated as frame two showing. The first swap therefore
        // forces the renderers to match currentFrame, whatever they showed before.
        if (currentFrame == 0)
        {
            frameMesh01.enabled = false;
            frameMesh02.enabled = true;

            if (boxCollidersFlip == true)
            {
                frameBoxCollider01.enabled = false;
                frameBoxCollider02.enabled = true;
            }

            currentFrame = 1;
        }
        else
        {
            frameMesh02.enabled = false;
            frameMesh01.enabled = true;

            if (boxCollidersFlip == true)
            {
                frameBoxCollider02.enabled = false;
                frameBoxCollider01.enabled = true;
            }

            currentFrame = 0;
        }
    }

}
