using UnityEngine;

/// <summary>
/// 结算: the local player's win panel, and the scoring panel with the round's result.
/// </summary>
public class uiSuanfen : MonoBehaviour
{
    [SerializeField] GameObject objHupai;
    [SerializeField] UILabel txtName;
    [SerializeField] UILabel txtFan;
    [SerializeField] UILabel txtPoint;
    [SerializeField] uiFenFrm fenFrm;

    static uiSuanfen self = null;
    public static uiSuanfen Self { get { return self; } }

    void Awake()
    {
        if (self == null)
            self = this;
        objHupai.SetActive(false);
    }

    public void ShowHupai(GameHuRet ret)
    {
        objHupai.SetActive(true);
        txtName.text = ret.userNames[0];
        txtFan.text = ret.winfan.ToString();
        txtPoint.text = ret.winPoint.ToString();
    }

    public void ShowSuanfen(SuanfenRet ret)
    {
        objHupai.SetActive(false);
        fenFrm.Show(ret);
    }

    /// <summary>
    /// 战绩: the last result again, with its close and share buttons
    /// </summary>
    public void ShowSuanfen(bool record)
    {
        if (SuanfenRet.Last != null)
            fenFrm.Show(null);
    }
}
