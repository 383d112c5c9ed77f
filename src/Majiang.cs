using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 麻将牌: one tile on the table.
/// </summary>
public class Majiang : MonoBehaviour
{
    public byte PaiVal;
    public bool ISelected;

    public int Huase
    {
        get { return PaiVal / 10; }
    }

    public bool Visible
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    public void SetLaizi(List<byte> laizi) { }
}
