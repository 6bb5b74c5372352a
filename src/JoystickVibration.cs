/*
 * Plays the start-of-round cue on one gamepad and then releases the round timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XInputDotNetPure; // Required in C#

public class JoystickVibration : MonoBehaviour
{
    public PlayerIndex joystickID;
    public float vibrationDuration;
    public float vibrationDelay;
    public float magnitude;
    public bool wolf;

    void Update()
    {
    }

    public void Vibrate()
    {
        StartCoroutine(VibrateLogic(vibrationDuration, vibrationDelay));
    }

    /// <summary>
    /// Wolves feel two half-length pulses separated by the delay, while pigs feel one long pulse;
    /// both cues last duration plus delay. For example, duration 1 and delay 0.5 give a wolf 0.5
    /// on, 0.5 off, 0.5 on, and a pig 1.5 on.
    /// </summary>
    IEnumerator VibrateLogic(float duration, float delay)
    {
        PlayerIndex index = joystickID;
        GamePad.SetVibration(index, magnitude, magnitude);
        if(GetComponent<PlayerInteraction>().actualRole == PlayerInteraction.Role.Wolf)
        {
            yield return new WaitForSeconds(duration / 2);
            GamePad.SetVibration(index, 0.0f, 0.0f);
            yield return new WaitForSeconds(delay);
            GamePad.SetVibration(index, magnitude, magnitude);
            yield return new WaitForSeconds(duration / 2);
            GamePad.SetVibration(index, 0.0f, 0.0f);
        }
        else
        {
            yield return new WaitForSeconds(duration + delay);
            GamePad.SetVibration(index, 0.0f, 0.0f);
        }
        // Each cue clears startPhase on the object tagged GameManager, so the first cue to end
        // starts the countdown.
        GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().startPhase = false;
    }
}
