using UnityEngine;

/// <summary>
/// 特效: shows an effect by name.
/// </summary>
public class EffectHelper : MonoBehaviour
{
    static EffectHelper self = null;
    public static EffectHelper Self { get { return self; } }

    void Awake()
    {
        if (self == null)
            self = this;
    }

    public void ShowEffect(EffectNameIndex name, Transform at, float seconds) { }
    public void ShowOperEffect(byte seat, PaiOper oper) { }
    public void PlayerSpeEff(byte seat, EffectNameIndex name) { }
}
