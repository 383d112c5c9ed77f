using UnityEngine;

/// <summary>
/// 桌面座位: the tiles left, the arrow to whose turn it is and the banker's mark, by UI position.
/// </summary>
public class CtrDeskSeat : MonoBehaviour
{
    [SerializeField] UILabel txtLeft;
    [SerializeField] GameObject[] objOper;
    [SerializeField] GameObject[] objZhuang;

    public void Init()
    {
        txtLeft.text = string.Empty;
        ShowOper(4);
        ShowZhuang(4);
    }

    public void ShowLeft(int left)
    {
        txtLeft.text = left.ToString();
    }

    public void ShowOper(byte seat)
    {
        for (int i = 0; i < objOper.Length; i++)
            objOper[i].SetActive(i == seat);
    }

    public void ShowZhuang(byte seat)
    {
        for (int i = 0; i < objZhuang.Length; i++)
            objZhuang[i].SetActive(i == seat);
    }
}
