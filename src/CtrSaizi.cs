using UnityEngine;

/// <summary>
/// 骰子: the two dice.
/// </summary>
public class CtrSaizi : MonoBehaviour
{
    public void Play(byte a, byte b, float seconds) { }
}
