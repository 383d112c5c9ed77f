using UnityEngine;

/// <summary>
/// 道具特效: a seat's item effect. The item flies from this seat to the target's, and a score, when
/// there is one, floats up there.
/// </summary>
public class uiUserEff : MonoBehaviour
{
    public UILabel piaofen;
    public Transform transRec;
    [SerializeField] UISprite imgItem;

    public void Hide()
    {
        imgItem.gameObject.SetActive(false);
        piaofen.gameObject.SetActive(false);
    }

    public void Play(Transform to, int itemid, UILabel score)
    {
        GameObject item = imgItem.gameObject;
        item.SetActive(true);
        imgItem.spriteName = "item_" + itemid;
        item.transform.localPosition = transRec.localPosition;
        TweenPosition tw = TweenPosition.Begin(item, 0.5f, to.position - transform.position);
        tw.onFinished.Clear();
        tw.onFinished.Add(new EventDelegate(delegate ()
        {
            item.SetActive(false);
            if (score != null)
            {
                score.gameObject.SetActive(true);
                score.transform.localPosition = Vector3.zero;
                TweenPosition up = TweenPosition.Begin(score.gameObject, 1f, new Vector3(0f, 50f, 0f));
                up.onFinished.Clear();
                up.onFinished.Add(new EventDelegate(delegate () { score.gameObject.SetActive(false); }));
            }
        }));
    }
}
