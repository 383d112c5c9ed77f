/*
 * Drives a countdown bar for timed turns. ShowOper starts a timer for one operation type.
 * FixedUpdate grows the cover sprite and, outside auto state, plays a number and sound for each of
 * the last five seconds. On expiry it dispatches to a handler chosen by the operation type and
 * hides itself. If a turn of type 1 or 2 times out twice, the player is switched into auto state.
 */
using UnityEngine;

public class uiDaojishi : MonoBehaviour {
	[SerializeField]UISprite cover;
	[SerializeField]UILabel txtNum;
	[SerializeField]Transform root;
	GameObject objTxt;
	GameObject objself;
	[HideInInspector]
	public byte currOperType;
	float expAniTime=1f,passTime;
	bool flgAni=false;
	bool isAutoState=false;
	int outTimeCount=0;
	static uiDaojishi self=null;
	int lastLeftTime=0;
	/// <summary>
	/// Setting either value clears the timeout counter.
	/// </summary>
	public bool IsAutoState
	{
		set{
			outTimeCount=0;
			isAutoState=value;
		}
	}
	public static uiDaojishi Self{
		get{
			return self;
		}
	}

	// Use this for initialization
	void Awake () {
		if(self==null)
			self=this;
		objself=gameObject;
		objTxt=txtNum.gameObject;
		Hide();
	}
	
	public void ShowOper(byte oper,float tm)
    {
        ShowOper(oper, tm, false);
	}
    public void ShowOper(byte oper, float tm,bool up)
    {
        // The up variant places the bar 20 units higher.
        if (up)
            root.localPosition = new Vector3(-125, 120, 0);
        else
            root.localPosition = new Vector3(-125, 100, 0);

		objself.SetActive(true);
		flgAni=true;
		objTxt.SetActive(false);
		// In auto state every countdown lasts 1 s, whatever time is requested.
		if(!isAutoState)
			expAniTime=tm;
		else
			expAniTime=1.0f;
		passTime=0f;
		lastLeftTime=0;
		currOperType=oper;
	}
	public void ShowOperAddTime(float tm)
	{
		// Extra time lengthens the countdown that is running.
		if(flgAni)
			expAniTime+=tm;
	}
	public void Hide()
	{
		objself.SetActive(false);
		flgAni=false;
	}
	void FixedUpdate(){
		if(flgAni)
		{
			passTime+=Time.deltaTime;
			if(passTime<expAniTime){

				int left=(int)(expAniTime-passTime);
				// The cover widens from 8 to 190 as time passes; with expAniTime 10 and passTime
				// 5, its width is 99.
				cover.width=(int) Mathf.Lerp(8.0f,190f,passTime/expAniTime);
				if(left<5&&!isAutoState){
					// A number is shown only when the whole-second value changes, as left + 1. For
					// example, left = 4 shows "5".
					if(lastLeftTime!=left){
						txtNum.text=(left+1).ToString();
						txtNum.alpha=1.0f;
						objTxt.SetActive(true);
						TweenScale.Begin(objTxt,0.5f,new Vector3(2f,2f,2f));
						TweenAlpha.Begin(objTxt,0.5f,0);
						SoundHelper.Self.PlaySound("second");
						lastLeftTime=left;
					}
				}
			}else{
				switch(currOperType){
				case 1:
					uiGameOper.Self.DaojishiOver();
					PaiArr.ReColor();
					break;
				case 2:
					GameRun.Self.DaojishiOver();
					PaiArr.ReColor();
					break;
				case 3:
					if(Desk.Players[0].State!=0){
						if (Desk.DeskType==0) {
							MessageLogic.SendMsg_3_1 (2,0,0);
						}else if(Desk.DeskType==1 && Desk.Owner!=Desk.Players[0].Uid){
							MessageLogic.SendMsg_3_1 (2,0,0);
						}
					}
					uiMainOper.Self.ShowGameOper(1);
					break;
				case 5:
					uiGameBegin.Self.HideJiabei();
					break;
				}
				// Only types 1 and 2 count. A second timeout of either opens operation panel 3 and
				// enters auto state.
				if(!isAutoState && currOperType<3){
					outTimeCount++;
					if(outTimeCount>1){
						uiMainOper.Self.ShowGameOper(3);
						isAutoState=true;
					}
				}
				Hide();

			}
		}

	}
}
