/*
 * Checks each gameplay script on its own with xUnit: every test builds its own objects, wires the
 * fields by hand, sends Start where needed, then drives frames, triggers or button calls and
 * asserts the visible state. Time.time is static and the tests only add to it, so it keeps growing
 * across tests, and the assertions rest on elapsed time, not absolute values.
 */
using UnityEngine;
using Xunit;

public class ScriptTests
{
    /// <summary>
    /// Sets deltaTime before adding it to Time.time, so each Update sees both the step and the new
    /// clock; count frames move time on by count × deltaTime.
    /// </summary>
    static void Frames(GameObject go, int count, float deltaTime)
    {
        for (int i = 0; i < count; i++)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            go.SendMessage("Update");
        }
    }

    /// <summary>
    /// The renderer and collider sit on a child, not on the returned object, so whatever reads them
    /// has to search below it.
    /// </summary>
    static GameObject FrameObject()
    {
        GameObject frame = new GameObject("Frame"), mesh = new GameObject("Mesh");
        mesh.transform.SetParent(frame.transform);
        mesh.AddComponent<MeshRenderer>();
        mesh.AddComponent<BoxCollider>();
        return frame;
    }

    [Fact]
    public void AnimationSwapsMeshesAndCollidersKeepingTheOvershootOrFlipsTheMesh()
    {
        GameObject go = new GameObject("Animation");
        CheapAnimationEditor anim = go.AddComponent<CheapAnimationEditor>();
        anim.animFramerate = 0.5f;
        anim.boxCollidersFlip = true;
        anim.frameObject01 = FrameObject();
        anim.frameObject02 = FrameObject();
        go.SendMessage("Start");
        (bool, bool, bool, bool) Shown() => (anim.frameMesh01.enabled, anim.frameMesh02.enabled, anim.frameBoxCollider01.enabled, anim.frameBoxCollider02.enabled);
        // With a 0.5 s frame time and 0.25 s steps, two frames reach exactly 0.5 s and no swap is
        // expected yet; the third reaches 0.75 s, swaps, and leaves 0.25 s in animTimer.
        Frames(go, 2, 0.25f);
        Assert.Equal(0, anim.currentFrame);
        Frames(go, 1, 0.25f);
        Assert.Equal(((false, true, false, true), 0.25f), (Shown(), anim.animTimer));
        Frames(go, 2, 0.25f);
        Assert.Equal((true, false, true, false), Shown());
        // While the animation is disabled, two more frames must leave both the frame and the timer
        // where they were.
        anim.animDisable = true;
        Frames(go, 2, 0.25f);
        Assert.Equal((0, 0.25f), (anim.currentFrame, anim.animTimer));

        GameObject flip = new GameObject("Flip");
        anim = flip.AddComponent<CheapAnimationEditor>();
        anim.animFlip = true;
        Transform mesh = (anim.meshToFlip = new GameObject("Mesh")).transform;
        mesh.localScale = new Vector3(2, 3, 4);
        flip.SendMessage("Start");
        Frames(flip, 1, 0.5f);
        Assert.Equal(new Vector3(-2, 3, 4), mesh.localScale);
        Frames(flip, 1, 0.5f);
        Assert.Equal(new Vector3(2, 3, 4), mesh.localScale);
    }

    [Fact]
    public void BusyToneStopsOnlyWhileThePhoneIsOnTheHook()
    {
        GameObject box = new GameObject("PhoneBox");
        AudioSource busy = box.AddComponent<PhoneBeeping>().audioDataPhoneBusy = box.AddComponent<AudioSource>();
        busy.Play();
        Collider phone = new GameObject("Receiver") { tag = "Phone" }.AddComponent<BoxCollider>();
        // An untagged collider must not affect the tone on entry or exit, so only the Phone tag
        // counts.
        Collider hand = new GameObject("Hand").AddComponent<BoxCollider>();
        box.SendMessage("OnTriggerEnter", hand);
        Assert.True(busy.isPlaying);
        box.SendMessage("OnTriggerEnter", phone);
        box.SendMessage("OnTriggerExit", hand);
        Assert.False(busy.isPlaying);
        box.SendMessage("OnTriggerExit", phone);
        Assert.True(busy.isPlaying);
    }

    [Fact]
    public void RespawnTriggerRestoresTheStartPoseAndStopsTheBody()
    {
        GameObject ball = new GameObject("Ball");
        ball.transform.position = new Vector3(1, 2, 3);
        ball.AddComponent<ResetToSpawn>();
        Rigidbody body = ball.AddComponent<Rigidbody>();
        ball.SendMessage("Start");
        // One chain moves the position and both velocities to (5,0,0); the rotation gets w = 1 so
        // that restoring the default quaternion is visible.
        Vector3 moved = ball.transform.position = body.velocity = body.angularVelocity = new Vector3(5, 0, 0);
        ball.transform.rotation = new Quaternion { w = 1 };
        ball.SendMessage("OnTriggerEnter", new GameObject("Wall").AddComponent<BoxCollider>());
        Assert.Equal(moved, body.velocity);
        ball.SendMessage("OnTriggerEnter", new GameObject("Spawn") { tag = "Respawn" }.AddComponent<BoxCollider>());
        Assert.Equal((new Vector3(1, 2, 3), default(Quaternion), Vector3.zero, Vector3.zero), (ball.transform.position, ball.transform.rotation, body.velocity, body.angularVelocity));
    }

    [Fact]
    public void SelfDestructTimersRemoveTheirObjectsOnceTheirTimeIsReached()
    {
        GameObject bomb = new GameObject("Bomb"), timed = new GameObject("Timed");
        bomb.AddComponent<SelfDestruct>().selfDestructPoint = 0.5f;
        timed.AddComponent<SelfDestruct2>().selfDestructLife = 0.5f;
        // Only the bomb gets Update, so timed must be removed by what its Start set up: 0.5 s of
        // life runs out after four 0.125 s steps, like the bomb's 0.5 s point.
        timed.SendMessage("Start");
        Frames(bomb, 3, 0.125f);
        Assert.True(bomb && timed);
        Frames(bomb, 1, 0.125f);
        Assert.False(bomb || timed);
    }

    [Fact]
    public void ShaderSwapGoesFlatWithTheTitleMusicOncePerResetTimeAndBackToShiny()
    {
        GameObject go = new GameObject("ShaderSwap");
        ShaderSwap swap = go.AddComponent<ShaderSwap>();
        Renderer screen = go.AddComponent<MeshRenderer>();
        // With a null slot, the direct ShadersToFlat and ShaderstoShiny calls would throw out of
        // the test unless the swap passes over it.
        swap.thingsToSwapShaders = new Renderer[] { screen, null };
        AudioSource music = swap.titleMusic = go.AddComponent<AudioSource>();
        swap.musicResetTime = 1.0f;
        go.SendMessage("Start");
        swap.ShadersToFlat();
        Assert.Equal(("Particles/Standard Unlit", true), (screen.material.shader.name, music.isPlaying));
        music.Stop();
        // At 0.75 s after Start and the first call, time is still below the 1.0 s musicResetTime,
        // so the music stays off; one more step reaches 1.0 s and it plays again.
        Frames(go, 3, 0.25f);
        swap.ShadersToFlat();
        Assert.False(music.isPlaying);
        Frames(go, 1, 0.25f);
        swap.ShadersToFlat();
        Assert.True(music.isPlaying);
        swap.ShaderstoShiny();
        Assert.Equal("Standard", screen.material.shader.name);
    }

    [Fact]
    public void ToggleMusicFlipsOnlyOnceTheSpacerHasPassed()
    {
        GameObject go = new GameObject("MusicBox");
        ToggleMusic toggle = go.AddComponent<ToggleMusic>();
        AudioSource music = toggle.musicBox = go.AddComponent<AudioSource>();
        music.Play();
        // No Start is sent here: the first toggle, after 0.375 s, turns both flags off; one 0.25 s
        // after that is ignored; one 0.375 s after the flip turns the music back on.
        Frames(go, 3, 0.125f);
        toggle.ToggleMusicOnOff();
        Assert.Equal((false, false), (toggle.musicPlaying, music.isPlaying));
        Frames(go, 2, 0.125f);
        toggle.ToggleMusicOnOff();
        Assert.False(music.isPlaying);
        Frames(go, 1, 0.125f);
        toggle.ToggleMusicOnOff();
        Assert.Equal((true, true), (toggle.musicPlaying, music.isPlaying));
    }
}
