using System.Collections;
using UnityEngine;

/// <summary>
/// 摄像机动画: the table camera: it leans in after a win, closes in on the winning tile, turns for
/// the 3D view and shakes at a gang or a win.
/// </summary>
public class CameraAni : MonoBehaviour
{
    Vector3 homePos;

    void Awake()
    {
        homePos = transform.localPosition;
    }

    public void Begin()
    {
        TweenPosition.Begin(gameObject, 1f, homePos + new Vector3(0, -100, 100));
    }

    public void LaiziBegin(Transform target)
    {
        TweenPosition.Begin(gameObject, 1f, target.position + new Vector3(0, 50, -100));
    }

    public void LaiziEnd()
    {
        TweenPosition.Begin(gameObject, 0.01f, homePos);
    }

    public void LaiziEnd2()
    {
        TweenPosition.Begin(gameObject, 1f, homePos);
    }

    /// <summary>
    /// open: the 3D view is open now, so it closes; else it opens.
    /// </summary>
    public void Open_Acc_Camera(bool open)
    {
        TweenRotation.Begin(gameObject, 0.5f, Quaternion.Euler(open ? 0f : 30f, 0f, 0f));
    }

    public void Shake(PaiOper oper)
    {
        if (oper == PaiOper.OPER_MGANG || oper == PaiOper.OPER_BGANG || oper == PaiOper.OPER_AGANG || oper == PaiOper.OPER_HU)
            StartCoroutine(shake());
    }

    IEnumerator shake()
    {
        Vector3 pos = transform.localPosition;
        for (int i = 0; i < 10; i++)
        {
            transform.localPosition = pos + new Vector3(Random.Range(-3, 4), Random.Range(-3, 4), 0);
            yield return null;
        }
        transform.localPosition = pos;
    }
}
