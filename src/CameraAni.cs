using UnityEngine;

/// <summary>
/// 摄像机动画
/// </summary>
public class CameraAni : MonoBehaviour
{
    public void Begin() { }
    public void LaiziBegin(Transform target) { }
    public void LaiziEnd() { }
    public void LaiziEnd2() { }
    public void Open_Acc_Camera(bool open) { }
    public void Shake(PaiOper oper) { }
}
