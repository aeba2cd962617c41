/*
 * Runs the gameplay scripts through a fixed twenty-frame script: eight objects are built and
 * wired, each gets Start once, and every frame then advances the shared clock, fires that frame's
 * scripted event, sends Update to the objects still alive and prints one line of their state.
 */
using System;
using UnityEngine;

// The engine's part: one scene, Start, then Update each frame with the scene's triggers and button calls.
GameObject animated = new GameObject("Animation");
CheapAnimationEditor swapAnimation = animated.AddComponent<CheapAnimationEditor>();
swapAnimation.boxCollidersFlip = true;
foreach (GameObject frameObject in new[] { swapAnimation.frameObject01 = new GameObject("Frame01"), swapAnimation.frameObject02 = new GameObject("Frame02") })
{
    frameObject.transform.SetParent(animated.transform);
    frameObject.AddComponent<MeshRenderer>();
    frameObject.AddComponent<BoxCollider>();
}

GameObject flipped = new GameObject("Flip");
CheapAnimationEditor flipAnimation = flipped.AddComponent<CheapAnimationEditor>();
flipAnimation.animFlip = true;
Transform flipMesh = (flipAnimation.meshToFlip = new GameObject("FlipMesh")).transform;

GameObject phoneBox = new GameObject("PhoneBox");
// One AudioSource serves both the PhoneBeeping field and the local, so the printed busy flag reads
// the same source the script controls.
AudioSource busyTone = phoneBox.AddComponent<PhoneBeeping>().audioDataPhoneBusy = phoneBox.AddComponent<AudioSource>();
busyTone.Play();
Collider receiver = new GameObject("Receiver") { tag = "Phone" }.AddComponent<BoxCollider>();

GameObject ball = new GameObject("Ball");
ball.transform.position = new Vector3(0, 1, 0);
ball.AddComponent<ResetToSpawn>();
Rigidbody body = ball.AddComponent<Rigidbody>();
Collider respawn = new GameObject("RespawnTrigger") { tag = "Respawn" }.AddComponent<BoxCollider>();

GameObject bomb = new GameObject("Bomb"), timed = new GameObject("Timed");
bomb.AddComponent<SelfDestruct>();
timed.AddComponent<SelfDestruct2>().selfDestructLife = 1.0f;

GameObject shaderObject = new GameObject("ShaderSwap");
ShaderSwap shaderSwap = shaderObject.AddComponent<ShaderSwap>();
Renderer screen = new GameObject("Screen").AddComponent<MeshRenderer>();
shaderSwap.thingsToSwapShaders = new Renderer[] { screen, null };
AudioSource titleMusic = shaderSwap.titleMusic = shaderObject.AddComponent<AudioSource>();

GameObject musicObject = new GameObject("MusicBox");
ToggleMusic toggleMusic = musicObject.AddComponent<ToggleMusic>();
AudioSource music = toggleMusic.musicBox = musicObject.AddComponent<AudioSource>();
music.Play();

GameObject[] scene = { animated, flipped, phoneBox, ball, bomb, timed, shaderObject, musicObject };
foreach (GameObject go in scene)
{
    go.SendMessage("Start");
}

// Frame n runs at Time.time = n × 0.125, so the twenty frames span 2.5 s; for example, the respawn
// trigger at frame 7 fires at 0.875 s.
Time.deltaTime = 0.125f;
for (int frame = 1; frame <= 20; frame++)
{
    // The clock is advanced before the event and Update, so both see this frame's time.
    Time.time += Time.deltaTime;
    switch (frame)
    {
        case 2: toggleMusic.ToggleMusicOnOff(); break;
        case 3: shaderSwap.ShadersToFlat(); break;
        case 4: phoneBox.SendMessage("OnTriggerEnter", receiver); break;
        // Moves the ball and gives it that velocity in one step, so the respawn at frame 7 has a
        // changed pose to undo.
        case 5: ball.transform.position = body.velocity = new Vector3(3, 0, 0); break;
        case 7: ball.SendMessage("OnTriggerEnter", respawn); break;
        case 8: phoneBox.SendMessage("OnTriggerExit", receiver); break;
        case 10: toggleMusic.ToggleMusicOnOff(); break;
        case 14: shaderSwap.ShaderstoShiny(); break;
    }
    foreach (GameObject go in scene)
    {
        // The bool conversion is false once Destroy's deadline is reached, so destroyed objects
        // drop out of Update even though they stay in the array.
        if (go)
        {
            go.SendMessage("Update");
        }
    }
    Vector3 position = ball.transform.position;
    // shader?.name prints blank while the material has no shader.
    Console.WriteLine($"{frame,2} frame={swapAnimation.currentFrame} flipX={flipMesh.localScale.x} busy={busyTone.isPlaying} ball=({position.x},{position.y},{position.z}) bomb={(bool)bomb} timed={(bool)timed} shader={screen.material.shader?.name} title={titleMusic.isPlaying} music={music.isPlaying}");
}
