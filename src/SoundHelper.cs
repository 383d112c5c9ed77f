using UnityEngine;

/// <summary>
/// 声音: plays a sound by name from Sound/ (blank placeholders), and a move's voice.
/// </summary>
public class SoundHelper : MonoBehaviour
{
    AudioSource source;

    static SoundHelper self = null;
    public static SoundHelper Self { get { return self; } }

    void Awake()
    {
        if (self == null)
            self = this;
        source = gameObject.AddComponent<AudioSource>();
    }

    public void PlaySound(string name)
    {
        source.clip = Resources.Load<AudioClip>("Sound/" + name);
        source.Play();
    }

    /// <summary>
    /// The move's voice: its tile, or for a win 61 (62 on the last tile), or a gold card count.
    /// </summary>
    public void PlayOper(byte seat, PaiOper oper, byte val)
    {
        PlaySound(oper + "_" + val);
    }
}
