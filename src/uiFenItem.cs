/*
 * Floating text: Show resets the label, moves it up 100 units with ease-in while fading it out
 * over 3 s, and deactivates the object when the move ends.
 */
using UnityEngine;

public class uiFenItem : MonoBehaviour {
	[SerializeField] UILabel lbTxt;
	GameObject objlbtxt;
	GameObject objSelf;
	void Awake () {
		objSelf = gameObject;
		objlbtxt = lbTxt.gameObject;
		Hide ();
	}

	public void Show (string txt) { 
		objSelf.SetActive (true);
		lbTxt.text = txt;
		Transform trans = objlbtxt.transform;
		trans.localPosition = Vector3.zero;
		trans.localScale = new Vector3 (1f, 1f, 1f);
		lbTxt.alpha = 1f;
		TweenPosition tw = TweenPosition.Begin (objlbtxt, 3f, new Vector3 (0f, 100f, 0f));
		tw.method = UITweener.Method.EaseIn;
		TweenAlpha.Begin(objlbtxt,3,0f);
		tw.onFinished.Clear ();
		// The finish list is cleared first, so only one Hide is registered however many times Show
		// runs.
		tw.onFinished.Add(new EventDelegate(Hide));
	}
	public void Hide()
	{
		objSelf.SetActive (false);
	}
}
