using UnityEngine;

/// <summary>
/// 声音: plays a sound by name.
/// </summary>
public class SoundHelper : MonoBehaviour
{
    static SoundHelper self = null;
    public static SoundHelper Self { get { return self; } }

    void Awake()
    {
        if (self == null)
            self = this;
    }

    public void PlaySound(string name) { }
    public void PlayOper(byte seat, PaiOper oper, byte val) { }
}
