/*
 * Score settlement panel that slides in with a TweenTransform. Show either opens it plainly (null
 * result) or fills each seat row and runs playAni. playAni reveals the results in timed steps: win
 * or loss text, gold, gang points, final score and a dafei marker. It then reports completion to
 * GameRun, enables the buttons and closes the panel automatically if it is still open.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class uiFenFrm : MonoBehaviour {
	GameObject objSelf;
	TweenTransform twAni;
	[SerializeField] UILabel txtDijin;
	[SerializeField] uiSfItem[] itemArr;
	[SerializeField] UIpaixing paiXing;
	[SerializeField] GameObject btnClose;
	[SerializeField] GameObject  btnShared;

	void Awake () {
		objSelf = gameObject;
		twAni = GetComponent<TweenTransform> ();
		twAni.enabled = false;
		objSelf.SetActive (false);
	}
	/// <summary>
	/// Plays the slide in reverse and deactivates the panel only once the tween finishes.
	/// </summary>
	public void Hide(){
		twAni.PlayReverse ();
		twAni.onFinished.Clear ();
		twAni.onFinished.Add(new EventDelegate(hide));
	}
	void hide(){
		objSelf.SetActive (false);
	}
	public void Show(SuanfenRet ret){
		objSelf.SetActive (true);
		if (ret != null) {
			txtDijin.text=GameRun.Self.currDeskData.DeskDijin.ToString();
			for(int i= 0;i<itemArr.Length;i++){
				itemArr[i].Init(ret,i);
			}
		}
		twAni.ResetToBeginning ();
		twAni.enabled = true;
		twAni.onFinished.Clear ();
		twAni.PlayForward ();
		if (ret != null) {
			btnClose.SetActive(false);
			btnShared.SetActive(false);
			// The coroutine runs on UIManage, so it is not stopped by this object's own activation
			// state.
			UIManage.Self.StartCoroutine (playAni (ret));
			paiXing.gameObject.SetActive(false);
		}else{
			btnShared.SetActive(true);
			btnClose.SetActive(true);
		}
	}
	IEnumerator playAni(SuanfenRet ret){
		yield return new WaitForSeconds (0.5f);
		//hu
		for(int i=0;i<2;i++){
			for (byte j=0;j<4;j++){
				if(i==0){

					if(ret.huType!=0){
						paiXing.gameObject.SetActive(true);
                        paiXing.setPaiVal = ret.MyHandsPai;
						// A winner whose discarder entry points to itself won by self-draw.
						if(ret.dianpaosite[ret.WinIdx]==ret.WinIdx){
							//zimo
							if(j==ret.WinIdx){
								if(j==GameRun.Self.ZhuangSiteID){
									//庄自摸
									itemArr[j].ShowItem(GameString.cnString.Hu_ZJiaz,ret.userfanshu[j],i);
								}else{
									//闲自摸
									itemArr[j].ShowItem(GameString.cnString.Hu_PJiaz,ret.userfanshu[j],i);
								}
							}else{
								if(j==GameRun.Self.ZhuangSiteID){
									//庄输
									itemArr[j].ShowItem(GameString.cnString.Sf_Zhuangj,ret.userfanshu[j],i);
								}else{
									//闲输
									itemArr[j].ShowItem(string.Empty,ret.userfanshu[j],i);
								}
							}
						}else if(ret.WinIdx<4){
							//点炮
							bool hasZhuang=false;
							if(j==ret.WinIdx){
								if(j==GameRun.Self.ZhuangSiteID){
									//庄胡牌
									itemArr[j].ShowItem(GameString.cnString.Hu_ZJiah,ret.userfanshu[j],i);
									hasZhuang=true;
								}else{
									//闲胡牌
									itemArr[j].ShowItem(GameString.cnString.Hu_PJiah,ret.userfanshu[j],i);
								}
							}
							if(j==ret.dianpaosite[ret.WinIdx] ){
								if(j==GameRun.Self.ZhuangSiteID){
									//庄点炮
                                    if (ret.baoHu)
                                        itemArr[j].ShowItem(GameString.cnString.Sf_Zhuangj+GameString.cnString.Hu_Bao,ret.userfanshu[j],i);
                                    else
									    itemArr[j].ShowItem(GameString.cnString.Hu_ZJiad,ret.userfanshu[j],i);
                                    hasZhuang=true;
								}else{
                                    if (ret.baoHu)
                                        itemArr[j].ShowItem(GameString.cnString.Sf_Pianj+GameString.cnString.Hu_Bao,ret.userfanshu[j],i);
                                    else
									    itemArr[j].ShowItem(GameString.cnString.Hu_PJiad,ret.userfanshu[j],i);
								}
							}	
							// The banker gets the banker label only if neither the win nor the
							// discard line already covered that seat.
							if(!hasZhuang && j==GameRun.Self.ZhuangSiteID){
								itemArr[j].ShowItem(GameString.cnString.Sf_Zhuangj,ret.userfanshu[j],i);
								hasZhuang=true;
							}
                            if (j != ret.WinIdx && j != ret.dianpaosite[ret.WinIdx] && j != GameRun.Self.ZhuangSiteID)
                            {
								itemArr[j].ShowItem(string.Empty,ret.userfanshu[j],i);
							}
						}
						if(GameRun.Self.currDeskData.JiaBeiVal[j]>1 && j==ret.WinIdx){
							itemArr[j].ShowJiabei(GameRun.Self.currDeskData.JiaBeiVal[j],2);
						}
					}else{
						itemArr[j].ShowItem(string.Empty,ret.userfanshu[j],i);
						paiXing.gameObject.SetActive(false);
					}
				}else{
					if(ret.huType!=0){
						if(j==ret.WinIdx){
							// The winner's gold row shows the gold count; every other seat shows
							// the spend text.
							itemArr[j].ShowItem(GameString.cnString.Sf_Gold+"   "+ret.setGoldNum[j]+GameString.cnString.Sf_Ge,ret.GoldNumbase[j],i);
						}else{
							itemArr[j].ShowItem(GameString.cnString.Sf_GoldSpend,ret.GoldNumbase[j],i);
						}
					}else{
						itemArr[j].ShowItem(GameString.cnString.Sf_GoldSpend,ret.GoldNumbase[j],i);
					}
				}
			}
			yield return new WaitForSeconds(0.8f);
		}

		//gang
		for (byte j=0;j<4;j++){
			itemArr[j].ShowItem(GameString.cnString.sf_GangQian,ret.gangwinPoint[j],2);
		}
		yield return new WaitForSeconds(0.8f);

		for (byte j=0;j<4;j++){
			itemArr[j].ShowDefen(ret.defen[j]);
		}
		yield return new WaitForSeconds(0.8f);
		for (byte j=0;j<4;j++){
			if(ret.isdafei[j]){
				itemArr[j].ShowDafei();
			}
		}
        
		yield return new WaitForSeconds(2f);

		
		GameRun.Self.G_SuanFenOver ();

		btnClose.SetActive(true);
		btnShared.SetActive(true);

		yield return new WaitForSeconds(4f);
		// After the final 4 s wait, the close path runs only if the panel is still active.
		if(objSelf.activeSelf)
			sm_close_click();
	}
	public void sm_close_click(){
		// The pay prompt is requested before the panel slides out.
		GameRun.Self.showPay ();
		Hide ();
	}

	public void sm_share_click(){
		uiBtnFunction.Self.sm_share_click ();
	}
}
