/*
 * Plays a short melee swing. Swing starts a coroutine that tilts the object 45 degrees about X
 * over 0.15 seconds, then snaps it back to its starting local rotation.
 */
using UnityEngine;
using System.Collections;

public class MoveArm : MonoBehaviour
{
    public void Swing()
    {
        StartCoroutine(RotateMe(new Vector3(45f, 0f, 0f), 0.15f));
    }

    bool isMoving;

    IEnumerator RotateMe(Vector3 byAngles, float inTime)
    {
        // A swing requested while one is running does nothing, so overlapping coroutines cannot
        // fight over the rotation.
        if (!isMoving)
        {
            isMoving = true;

            var currentRotation = transform.localRotation;

            // rotate
            var fromAngle = transform.rotation;
            var toAngle = Quaternion.Euler(transform.eulerAngles + byAngles);
            for (var t = 0f; t < 1; t += Time.deltaTime / inTime)
            {
                transform.rotation = Quaternion.Lerp(fromAngle, toAngle, t);
                yield return null;
            }

            // return to position
            transform.localRotation = currentRotation;

            isMoving = false;
        }
    }
}
