// Stand-in for the iTween tweening plug-in: only the shake the game calls. The object is moved by a
// random offset within the amount every frame for the given time, then put back where it was.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public static void ShakePosition(GameObject target, Vector3 amount, float time)
    {
        iTween shake = target.AddComponent<iTween>();
        shake.StartCoroutine(shake.Shake(amount, time));
    }

    IEnumerator Shake(Vector3 amount, float time)
    {
        Vector3 start = transform.localPosition;
        float end = Time.time + time;
        while (Time.time < end)
        {
            transform.localPosition = start + new Vector3(Offset(amount.x), Offset(amount.y), Offset(amount.z));
            yield return null;
        }
        transform.localPosition = start;
        Destroy(this);
    }

    static float Offset(float amount)
    {
        return ((float)random.NextDouble() * 2 - 1) * amount;
    }

    static readonly System.Random random = new System.Random();
}
