/*
 * Spins the wheel with DOTween to rollAngle around z, keeping a fixed 45 degree tilt on x. After a
 * fixed timeline it flags WheelMechanism.isMidSpin and plays a win or loss sound chosen from
 * UI_Manager.winningamountBy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

public class RotationSpinDia : MonoBehaviour
{

    public static RotationSpinDia instance;
    public float time = 1;

    public float lastTimeSlow = 1;

    public float suddenStopDuration = 0.5f;


    private void Awake()
    {
        instance = this;
    }
    public void UpdateTheRoll(float rollAngle, float realangle)
    {
        SoundManager.instance.PlayStartWheelSound();
        StartCoroutine(RollWheel(rollAngle, realangle));
    }

    IEnumerator RollWheel(float rollAngle, float realangle)
    {
        print("Data Angle define" + rollAngle);
        // Killing any earlier tween first keeps two rotations from fighting over the transform.
        transform.DOKill();
        transform.DORotate(new Vector3(45, 0, rollAngle), time, RotateMode.FastBeyond360);

        yield return new WaitForSeconds(.15f);
        print(TimeManager.instance.Timeseconds + "Seconds define");
  
        // After 0.15 s the wheel is snapped to the final angle and the tween is killed. After
        // suddenStopDuration it is spun again to that same angle.
        transform.rotation = Quaternion.Euler(45, 0f, rollAngle);

        transform.DOKill();
        yield return new WaitForSeconds(suddenStopDuration);

        transform.DORotate(new Vector3(45, 0, rollAngle), time, RotateMode.FastBeyond360);

        yield return new WaitForSeconds(3);


        // About 0.15 + suddenStopDuration + 3 seconds after the start, isMidSpin is set; 2.9 s
        // later the outcome sound plays and the wheel sound stops.
        WheelMechanism.instance.isMidSpin = true;
        yield return new WaitForSeconds(2.9f);

        if (UI_Manager.Instance.winningamountBy != 0)
        {
            SoundManager.instance.PlayWinSound();
        }
        else
        {
            SoundManager.instance.PlayLossSound();
        }
        SoundManager.instance.StopWheelSound();

    }


}
