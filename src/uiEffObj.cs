/*
 * Plays an item effect sent from one seat's effect slot to another seat's target, optionally with
 * a score label on the receiving seat.
 */
using UnityEngine;

public class uiEffObj : MonoBehaviour {
	[SerializeField] uiUserEff[] userArr;
	static uiEffObj self=null;
	public static uiEffObj Self{
		get{ 
			return self;
		}
	}
	
	// Use this for initialization
	void Start () {
		if(self==null)
			self =this;
		foreach(uiUserEff obj in userArr){
			obj.Hide();
		}
	}
	
	public void ShowEff(int use_idx,int rec_idx,int itemid,int val)
	{
		UILabel pfLabel=userArr [rec_idx].piaofen;
		// Positive values get a leading plus sign; zero passes no label to Play.
		if (val > 0) {
			pfLabel.text="+"+val.ToString();
		}else if(val<0){
			pfLabel.text=val.ToString();
		}else{
			pfLabel=null;
		}

		userArr[use_idx].Play(userArr[rec_idx].transRec,itemid,pfLabel);
	}
}
