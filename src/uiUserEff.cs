using UnityEngine;

/// <summary>
/// 道具特效: a seat's item effect.
/// </summary>
public class uiUserEff : MonoBehaviour
{
    public UILabel piaofen;
    public Transform transRec;

    public void Hide() { }
    public void Play(Transform to, int itemid, UILabel score) { }
}
