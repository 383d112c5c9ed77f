/*
 * Runs the in-game function bar: it slides a side panel in and out, shows the table's base stake
 * with a short animation, toggles the 3D animation, and shows or hides the gold card. It also
 * takes screenshots and hands the saved file to a Java class for sharing or saving. Start
 * registers the first instance as the static Self and collapses the panel. The screenshot
 * coroutine uses isOnclick as a guard against overlapping captures, and transOther is hidden while
 * the image is taken.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;

public class uiBtnFunction : MonoBehaviour {
	
	[SerializeField]private GameObject icoBtnFun;
	[SerializeField]private GameObject transOther;
	[SerializeField]private UILabel[] shareText;
	[SerializeField]private GameObject ShareIcon;
	bool isHideState=false;
	bool isOnclick=false;
	bool flg3dAni;
	[SerializeField]private GameObject lb3dAni;
	[SerializeField] private Vector3 hidePos=Vector3.zero;
	float ani_time=0.2f;
	[SerializeField] private UILabel txtAni;
	[SerializeField] private UILabel txtCurrShow;
	[SerializeField] private Transform transEnd;
	[SerializeField] UILabel timelb;
	[SerializeField]UISprite imgPay;
	[SerializeField]goldCard GoldCard;
	string shotName=string.Empty;
	bool haveInitStr = false;
	/// <summary>
	/// Static handle other screens use; only the first instance to run Start is stored.
	/// </summary>
	static  uiBtnFunction self=null;
	public static uiBtnFunction Self { 
		get{
			return self;
		}
	}
	// Use this for initialization
    void Start()
    {
        if (self == null)
            self = this;
        Init();
        ShareIcon.SetActive(false);
        GoldCard.hide();
    }
	/// <summary>
	/// Chooses the pay sprite from the local player's VIP level, hides both stake labels and
	/// collapses the panel.
	/// </summary>
	public void Init(){

		if (Desk.Players [0].VipLevel>0) {
			imgPay.spriteName="pay_1";
		}else{
			imgPay.spriteName="pay_2";
		}

		txtAni.gameObject.SetActive (false);
		txtCurrShow.gameObject.SetActive (false);
		Hide ();
	}
	/// <summary>
	/// Restores the final stake display at full size without playing the animation.
	/// </summary>
	public void ReShow(){
		Init ();
		int dijin=GameRun.Self.currDeskData.DeskDijin;
		txtCurrShow.text=dijin.ToString();
		txtCurrShow.gameObject.SetActive (true);
		txtCurrShow.transform.localScale=new Vector3(1.0f,1.0f,1.0f);
	}
	/// <summary>
	/// Shows the animated stake text at a fixed start position and prepares the small label, which
	/// stays hidden until playani reveals it.
	/// </summary>
	public void  ShowDijin(){
		int dijin=GameRun.Self.currDeskData.DeskDijin;
		txtAni.gameObject.SetActive (true);
		txtAni.text = string.Format(ConstString.Constring.strcurrDiJin,dijin);
		txtAni.transform.localPosition = new Vector3 (0, -165, 0);
		txtAni.transform.localScale = new Vector3 (1, 1, 1);
		txtCurrShow.text=dijin.ToString();
		txtCurrShow.gameObject.SetActive (false);

	}
    public void ShowGoldCard()
    {
        byte goldval = PaiArr.getGoldCard;
        GoldCard.paiVal = goldval;
        GoldCard.show();
    }
    public void HideGoldCard()
    {
        byte goldval = PaiArr.getGoldCard;
        GoldCard.paiVal = goldval;
        GoldCard.hide();
    }
	public void ShowDijinAni(){
		StartCoroutine (playani ());
	}
	/// <summary>
	/// Moves the big text toward transEnd over 0.4 s and waits 0.5 s. It then swaps in the small
	/// label and scales it from 0.01 up to 1 over 0.3 s.
	/// </summary>
	IEnumerator playani(){
		TweenTransform.Begin (txtAni.gameObject,0.4f, transEnd);
		yield return new WaitForSeconds (0.5f);
		txtAni.gameObject.SetActive (false);
		txtCurrShow.gameObject.SetActive (true);
		txtCurrShow.transform.localScale=new Vector3(0.01f,0.01f,0.01f);
		TweenScale.Begin (txtCurrShow.gameObject, 0.3f, new Vector3 (1, 1, 1));

	}

	/// <summary>
	/// Hide and Show check isHideState, so a repeated call does not restart the tween; the icon
	/// rotates to 270° when hidden and 90° when shown.
	/// </summary>
	public void Hide(){
		if(!isHideState){
			TweenPosition.Begin(transOther,ani_time,hidePos);
			TweenRotation.Begin(icoBtnFun,ani_time,Quaternion.Euler(0f,0f,270f));
			isHideState=true;
		}

	}
	public void Show(){
		if(isHideState){
			TweenPosition.Begin(transOther,ani_time,new Vector3(-36,-22.5f,0f));
			TweenRotation.Begin(icoBtnFun,ani_time,Quaternion.Euler(0f,0f,90f));
			isHideState=false;
		}
	}
	/// <summary>
	/// Toggles between the two panel states.
	/// </summary>
	public void sm_btnFun_click(){
		if(isHideState){
			Show();
		}else{
			Hide();
		}
    }
    /// <summary>
    /// Starts at 5 and nothing here lowers it, so Update passes its check from the first frame on
    /// and rewrites the clock on every frame.
    /// </summary>
    float timetick = 5;
	public void sm_btnBack_click(){
		lyxTalkingData.Self.SetUserEvent (UserWant.Game, Desk.Players [0], null, "Game click_LeaveGame");
		// While a hand is in progress, leaving is refused with a tip. Otherwise a player in state
		// 20 first sends SendMsg_4_1(false), and every other state leaves directly.
		if (MessageLogic.IsInGameing) {
			UIManage.Self.GetFrm<UIFrmGirlTips>().Show(2,ConstString.Constring.strNoLeave,1);
			Hide();
            
		} else {
			Hide();
			if(Desk.Players[0].State==0){
				UIManage.Self.LeaveGame();
			}else if (Desk.Players[0].State!=20) {
				UIManage.Self.LeaveGame ();
			}else{
				GameMsg.Self.SendMsg_4_1(false);
				UIManage.Self.LeaveGame ();
			}
		}
    }
    void Update()
    {
        timetick += Time.deltaTime;
        if (timetick > 5)
        {
            timelb.text = System.DateTime.Now.ToString("HH:mm");
        }
    }
	public void sm_kchong_click(){
        UIManage.Self.GetFrm<UIFrmPayOne>().Show(Desk.Players[0],3, Room.RoomList[0]);
	}
	public void sm_3d_click(){
		lyxTalkingData.Self.SetUserEvent (UserWant.Game, Desk.Players [0], null, "Game click_3D");
		// The current flag is passed before it is flipped. The label turns white when the new flag
		// is true and yellow when it is false.
		GameRun.Self.G_Open3DAni (flg3dAni);
		flg3dAni = !flg3dAni;
		if (flg3dAni) {
			TweenColor.Begin(lb3dAni,0.1f,new Color32(255,255,255,255));
		} else {
			TweenColor.Begin(lb3dAni,0.1f,new Color32(255,253,98,255));
		}
	}
    public void sm_pic_click()
    {
		lyxTalkingData.Self.SetUserEvent (UserWant.Game, Desk.Players [0], null, "Game click_Screenshot");
        StartCoroutine(Screenshot(false));
    }
    public void sm_share_click()
    {
        StartCoroutine(Screenshot(true));
    }
    

	IEnumerator pcScreenshot(bool isshare)
    {
       
        UnityEngine.Application.CaptureScreenshot(DateTime.Now.ToString("tmp"));
        yield return new WaitForEndOfFrame();
        Debug.LogError(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures));
    }
    public void sm_zhanji_click()
    {
		lyxTalkingData.Self.SetUserEvent (UserWant.Game, Desk.Players [0], null, "Game click_ZhanJi");
		uiSuanfen.Self.ShowSuanfen (true);
	}
	public void sm_duanyu(){

	}

	/// <summary>
	/// Returns null when the Java class cannot be resolved or the call throws; otherwise returns
	/// the '|'-separated parts of the returned text.
	/// </summary>
	string[] getShareString(){
		using (AndroidJavaClass jc1 = new AndroidJavaClass(HallConfig.packageName))
		{
			IntPtr intPtr = jc1.GetRawClass();
			if (intPtr == IntPtr.Zero)
			{
				return null;
			}
			else
			{
				try
				{
					string ret=jc1.CallStatic<string>("getShareString");
					return ret.Split('|');
				}	
				catch (Exception)
				{

				}
			}
		}
		return null;
	}

	/// <summary>
	/// Does nothing while a capture is already pending. The share texts are fetched once, on
	/// Android only, and only filled in when at least two parts come back.
	/// </summary>
	IEnumerator Screenshot(bool isshare)
	{
		if(isOnclick)
			yield break;
		ShareIcon.SetActive(true);
		if (!haveInitStr ) {
			haveInitStr = true;
			if(Application.platform == RuntimePlatform.Android){
				string[] retStr = getShareString ();
				if (retStr != null && retStr.Length > 1) {
					shareText [0].text = retStr [0];
					shareText [1].text = retStr [1];
				}
			}	
		}


		bool tmpvis=transOther.activeSelf;
		transOther.SetActive(false);
		isOnclick=true;
		shotName=GameConfig.GameName+".png";
		// An earlier capture is removed first, so the wait below is for this one.
		File.Delete(Application.persistentDataPath+"/"+shotName);
		UnityEngine.Application.CaptureScreenshot(shotName);
		yield return new WaitForEndOfFrame();
		ShareIcon.SetActive(false);
		int btime=(int)Time.time;

		// Polls every 0.1 s until the file appears. btime is truncated to whole seconds, so the
		// wait is between 1 and 2 s: with a start at 10.7, btime is 10 and the loop gives up once
		// Time.time passes 12.
		while(!File.Exists(Application.persistentDataPath+"/"+shotName))
		{
			if((Time.time-btime)>2f)
			{
				isOnclick=false;
				transOther.SetActive(tmpvis);
				yield break;
			}
			yield return new WaitForSeconds(0.1f);
		}
		isOnclick=false;

		// The panel's visibility from before the capture is restored on both the timeout and the
		// success path.
		transOther.SetActive(tmpvis);

		using (AndroidJavaClass jc1 = new AndroidJavaClass(HallConfig.packageName))
		{
			
			IntPtr intPtr = jc1.GetRawClass();
				
			if (intPtr == IntPtr.Zero)
			{
				yield break;
			}
			else
			{
				try
				{
					// Sharing calls CaptureScreenshot on the Java side, while a plain screenshot
					// calls printScreen; both receive the full file path.
					if(isshare){
						jc1.CallStatic("CaptureScreenshot",Application.persistentDataPath+"/"+shotName);
					}else{
						jc1.CallStatic("printScreen",Application.persistentDataPath+"/"+shotName);
					}
				}	
				catch (Exception)
				{
				}
			}
		}
	}
}

/// <summary>
/// Inspector-configured pair of a label and a tile that displays the gold card.
/// </summary>
[Serializable]
class goldCard {
	[SerializeField] UILabel goldText;
	[SerializeField] Majiang majiang;

	/// <summary>
	/// Reads as 255 when no tile is assigned; setting it with no tile does nothing.
	/// </summary>
	public byte paiVal{
		get{
			if(majiang!=null)
				return majiang.PaiVal;
			return 255;
		}
		set{
			if(majiang!=null)
				majiang.PaiVal=value;
		}
	}
	public void hide(){
		goldText.gameObject.SetActive(false);
		majiang.gameObject.SetActive(false);
	}
	public void show(){
		goldText.gameObject.SetActive(true);
		majiang.gameObject.SetActive(true);
	}
}
