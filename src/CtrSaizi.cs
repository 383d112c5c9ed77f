using System.Collections;
using UnityEngine;

/// <summary>
/// 骰子: the two dice roll for a while, then show their values.
/// </summary>
public class CtrSaizi : MonoBehaviour
{
    [SerializeField] UISprite saizi1;
    [SerializeField] UISprite saizi2;

    public void Play(byte a, byte b, float seconds)
    {
        StartCoroutine(roll(a, b, seconds));
    }

    IEnumerator roll(byte a, byte b, float seconds)
    {
        for (float t = 0; t < seconds; t += Time.deltaTime)
        {
            saizi1.spriteName = "saizi_" + Random.Range(1, 7);
            saizi2.spriteName = "saizi_" + Random.Range(1, 7);
            yield return null;
        }
        saizi1.spriteName = "saizi_" + a;
        saizi2.spriteName = "saizi_" + b;
    }
}
