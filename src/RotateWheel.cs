/*
 * Spins the object about its Z axis with DOTween each time it is enabled. A long linear spin runs
 * first, and once that tween ends or is killed the object snaps to suddenStopAngle and spins
 * again.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class RotateWheel : MonoBehaviour
{
    public float initialSpeed = 180f;
    public float suddenStopAngle = 90f;
    public float suddenStopDuration = 0.1f; // Duration of sudden stop
    public float normalSpeed = 90f;
    public float slowStopAngle = 360f;

    private void OnEnable()
    {
        RotateWithInitialSpeed();
    }

    private void RotateWithInitialSpeed()
    {
        // The second argument is a duration in seconds, so the default 180 makes this spin last
        // three minutes.
        transform.DORotate(new Vector3(0, 0, slowStopAngle), initialSpeed, RotateMode.FastBeyond360)
           .SetEase(Ease.Linear)
           .OnKill(() => { StartCoroutine(SuddenStopAndContinue()); });
    }

    private IEnumerator SuddenStopAndContinue()
    {

        transform.DORotate(new Vector3(0, 0, suddenStopAngle), 0, RotateMode.Fast)
            .SetEase(Ease.Linear);

        // Holds the snapped angle briefly before the second spin starts.
        yield return new WaitForSeconds(suddenStopDuration);

        transform.DORotate(new Vector3(0, 0, slowStopAngle), normalSpeed, RotateMode.FastBeyond360)
           .SetEase(Ease.Linear);
    }
}
