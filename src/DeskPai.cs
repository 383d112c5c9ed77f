using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 牌墙: the wall of 144 tiles, face down. The dice pick where it breaks; tiles are drawn from the
/// front, replacement draws from the back, and the gold card is turned up at the back.
/// </summary>
public class DeskPai : MonoBehaviour
{
    const int WallCount = 144;
    GameObject wallRoot;
    List<Majiang> wall = new List<Majiang>();
    List<Majiang> left = new List<Majiang>();

    void Awake()
    {
        wallRoot = new GameObject("wall");
        wallRoot.transform.parent = transform;
    }

    public void Init()
    {
        PaiArr.Lay(wall, wallRoot.transform, new List<byte>(new byte[WallCount]));
        left = new List<Majiang>(wall);
    }

    public void Show()
    {
        wallRoot.SetActive(true);
    }

    public void Hide()
    {
        wallRoot.SetActive(false);
    }

    /// <summary>
    /// 开牌: counted from the banker's side by the dice's sum, the wall opens after twice the smaller die.
    /// </summary>
    public void SetSaiziArr(byte zhuang, byte[] saizi)
    {
        int start = (zhuang + saizi[0] + saizi[1] - 1) % 4 * (WallCount / 4) + 2 * Math.Min(saizi[0], saizi[1]);
        left = wall.GetRange(start, WallCount - start);
        left.AddRange(wall.GetRange(0, start));
    }

    public void StartGoldCard(byte pai)
    {
        Majiang gold = left[left.Count - 1];
        left.Remove(gold);
        gold.PaiVal = pai;
    }

    /// <summary>
    /// 跳牌: one tile, offset tiles after the front
    /// </summary>
    public void Fapai(int offset)
    {
        Take(offset);
    }

    public void Fapai(int count, bool front)
    {
        for (int i = 0; i < count; i++)
            Take(front ? 0 : left.Count - 1);
    }

    void Take(int index)
    {
        left[index].Visible = false;
        left.RemoveAt(index);
    }

    public void ReConnect(byte zhuang, byte[] saizi, byte leftNum, int gangNum, byte gold, byte pz)
    {
        Init();
        SetSaiziArr(zhuang, saizi);
        StartGoldCard(pz);
        Fapai(left.Count - leftNum - gangNum, true);
        Fapai(gangNum, false);
    }
}
