using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 麻将牌: one tile: its value (0 shows its back), shown or not, selected, the gold card mark and its
/// colour. A click or a hover on a tile of the local hand (NGUI sends OnClick and OnHover) goes to
/// the hand.
/// </summary>
public class Majiang : MonoBehaviour
{
    public byte PaiVal;
    public bool ISelected;
    public bool IsLaizi;
    public bool IsLock;
    public Color32 PaiColor = PaiArr.ColNormal;
    [System.NonSerialized]
    public HandsPai Hands;

    public int Huase
    {
        get { return PaiVal / 10; }
    }

    public bool Visible
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    void Awake()
    {
        PaiArr.AllPai.Add(this);
    }

    public void SetLaizi(List<byte> laizi)
    {
        IsLaizi = laizi.Contains(PaiVal);
    }

    void OnClick()
    {
        if (Hands != null)
            Hands.PaiEvent(this, 0);
    }

    void OnHover(bool isOver)
    {
        if (Hands != null)
            Hands.PaiEvent(this, isOver ? 1 : 2);
    }
}
