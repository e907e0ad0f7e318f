/*
 * Leans a model left or right by driving two additive animation clips from the horizontal steering
 * input, using each clip's normalized time as the lean amount.
 */
using System;
using UnityEngine;
[Serializable]
public class AnimationPlaying : MonoBehaviour {
    AnimationState leanLeft;
    AnimationState leanRight;
    public float inputSteer;
    bool gameStarted, gameEnd;
    public bool playerDone;

    public virtual void Start() {
        leanLeft = animation["LEFT"];
        leanRight = animation["RIGHT"];

        // A high layer with additive blending lays the lean on top of whatever base animation is
        // playing.
        leanLeft.layer = 10;
        leanRight.layer = 10;

        leanLeft.blendMode = AnimationBlendMode.Additive;
        leanRight.blendMode = AnimationBlendMode.Additive;
        // ClampForever holds the last pose instead of looping, so normalizedTime works as a fixed
        // pose.
        leanLeft.wrapMode = WrapMode.ClampForever;
        leanRight.wrapMode = WrapMode.ClampForever;


        leanRight.enabled = true;
        leanLeft.enabled = true;
        leanRight.weight = 1.0f;
        leanLeft.weight = 1.0f;
    }

    public virtual void Update() {
        // Doubling and clamping reach full lean at input 0.5; input 0.3 gives 0.6.
        inputSteer = GamePlay.inputHorizontal * 2;
        if (inputSteer > 1)
            inputSteer = 1;
        if (inputSteer < -1)
            inputSteer = -1;

        leanLeft.normalizedTime = (-inputSteer);
        leanRight.normalizedTime = (inputSteer);

    }
}
