using UnityEngine;

/// <summary>
/// 结算行: a seat's row on the scoring panel: its name, three columns of text and value with their
/// double marks, the score and the bankrupt mark.
/// </summary>
public class uiSfItem : MonoBehaviour
{
    [SerializeField] UILabel txtName;
    [SerializeField] UILabel[] txtItem = new UILabel[3];
    [SerializeField] UILabel[] txtVal = new UILabel[3];
    [SerializeField] UILabel[] txtJiabei = new UILabel[3];
    [SerializeField] UILabel txtDefen;
    [SerializeField] GameObject objDafei;

    public void Init(SuanfenRet ret, int seat)
    {
        txtName.text = ret.userNames[seat];
        for (int i = 0; i < 3; i++)
        {
            txtItem[i].text = string.Empty;
            txtVal[i].text = string.Empty;
            txtJiabei[i].text = string.Empty;
        }
        txtDefen.text = string.Empty;
        objDafei.SetActive(false);
    }

    public void ShowItem(string text, long val, int column)
    {
        txtItem[column].text = text;
        txtVal[column].text = val.ToString();
    }

    public void ShowJiabei(int bei, int column)
    {
        txtJiabei[column].text = "x" + bei;
    }

    public void ShowDefen(long val)
    {
        txtDefen.text = val > 0 ? "+" + val : val.ToString();
    }

    public void ShowDafei()
    {
        objDafei.SetActive(true);
    }
}
