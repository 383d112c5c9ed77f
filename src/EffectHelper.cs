/*
 * Shows named effects by reusing one GameObject per name, made on first request and kept in the
 * dictionary. Each show moves it under the given transform, turns it on and starts a coroutine
 * that turns it off after the delay. Move effects take the PaiOper value's name and last 1.5
 * seconds at the seat's transform; special effects last 2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 特效: shows an effect by name (a blank placeholder object) at a place, or at a seat, for a while.
/// </summary>
public class EffectHelper : MonoBehaviour
{
    [SerializeField] Transform[] seatArr;
    Dictionary<string, GameObject> effects = new Dictionary<string, GameObject>();

    static EffectHelper self = null;
    public static EffectHelper Self { get { return self; } }

    void Awake()
    {
        // Only the first instance to wake becomes Self.
        if (self == null)
            self = this;
    }

    public void ShowEffect(EffectNameIndex name, Transform at, float seconds)
    {
        Show(name.ToString(), at, seconds);
    }

    public void ShowOperEffect(byte seat, PaiOper oper)
    {
        Show(oper.ToString(), seatArr[seat], 1.5f);
    }

    public void PlayerSpeEff(byte seat, EffectNameIndex name)
    {
        Show(name.ToString(), seatArr[seat], 2f);
    }

    void Show(string name, Transform at, float seconds)
    {
        if (!effects.ContainsKey(name))
            effects[name] = new GameObject(name);
        GameObject eff = effects[name];
        eff.transform.parent = at;
        eff.SetActive(true);
        // Each call starts its own timer, so if a name is shown twice in a row, the first timer
        // hides it when that timer ends.
        StartCoroutine(hide(eff, seconds));
    }

    IEnumerator hide(GameObject eff, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        eff.SetActive(false);
    }
}
