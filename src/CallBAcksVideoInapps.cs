/*
 * Turns callbacks for rewarded videos, in-app purchases and promo codes into saved state and UI
 * updates. Video rewards read their kind from GirlGameConfigs.currentRewardDetrails, so that value
 * must be set before the video is shown. Purchases compare the product id against
 * GirlGameConfigs.mee.skus and GirlGameConfigs.discountID, write PlayerPrefs keys, and refresh any
 * screen singleton that is currently loaded. All coin grants go through AddCoinsCallBack, which
 * updates GameManager.SavedCoins and the coin display.
 */
using UnityEngine;
using System;
public class CallBAcksVideoInapps : MonoBehaviour {

	string promoCodeForYoutubers = "levels";

	public void VideoWatchedCallBacks(bool watchedFully=true){

		Debug.LogError("VideoWatchedCallBacks=" + watchedFully);
		// A partial watch grants nothing and leaves the popup and the coin display untouched.
		if(!watchedFully){
			return;
		}

		// The stored reward value is cast to GTARewardType, and each branch checks one member of
		// it.
		if((GTARewardType)GirlGameConfigs.currentRewardDetrails == GTARewardType.videoRewardCoinsToAdd){
			AddCoinsCallBack(GirlGameConfigs.mee.videoRewardCoinsToAdd);

			if(WatchVideoPop.Instance){
				Debug.Log("---- watch video enable");
				WatchVideoPop.Instance.gameObject.SetActive(true);
			}
			if(Updatecoins.obj){
				Updatecoins.obj.updateandDispalyCoins();
			}
		
		}else if((GTARewardType)GirlGameConfigs.currentRewardDetrails == GTARewardType.videoRewardCoinsDouble){
				
			// With videoRewardCoinsToAdd at 50, this adds 100 coins. The popup is then closed, not
			// shown again.
			AddCoinsCallBack(GirlGameConfigs.mee.videoRewardCoinsToAdd*2);
			
			if(WatchVideoPop.Instance){
				WatchVideoPop.Instance.CloseMe();
			}
			if(Updatecoins.obj){
				Updatecoins.obj.updateandDispalyCoins();
			}

		
		}else if((GTARewardType)GirlGameConfigs.currentRewardDetrails == GTARewardType.unlockWeapon){
		}else if((GTARewardType)GirlGameConfigs.currentRewardDetrails == GTARewardType.unlockmissions){
		}else if((GTARewardType)GirlGameConfigs.currentRewardDetrails == GTARewardType.fullhealthresume){
			GirlGameConfigs.jarToast("full health not implemented..");
		}

	}


	public void InappSuccessCallBacks(Prime31.GooglePurchase purchase){
		Debug.LogError("InappSuccessCallBacks");

		// The first matching id wins. Every branch also writes NoAdsDone. skus needs at least five
		// entries, since each comparison indexes it before the discount id is checked. An
		// unmatched id saves nothing.
		if(purchase.productId == GirlGameConfigs.mee.skus[0]){
			Debug.Log("Removed Ads.done.");
			PlayerPrefs.SetString(GirlGameConfigs.NoAdsDone, "true");
			GirlGameConfigs.no4Popups = true;
	
		}else if(purchase.productId == GirlGameConfigs.mee.skus[1]){

			PlayerPrefs.SetString(GirlGameConfigs.NoAdsDone, "true");
			PlayerPrefs.SetString("BMXBIKEUNLOCKERSKEY", "11111");
			// The PlayerPrefs write persists either way, but the live screen is refreshed only if
			// it is loaded.
			if(Upgrade.mee){
				Upgrade.mee.UnlockAllBikes_int();
			}
			
			
		}else if(purchase.productId == GirlGameConfigs.mee.skus[2]){
			PlayerPrefs.SetString(GirlGameConfigs.NoAdsDone, "true");
			PlayerPrefs.SetString("BMXRACERLEVELLOCKS", "111111111111111");
			if(SelectLevel.obj){
				SelectLevel.obj.UnlockAllLevels();
			}
			
		}else if(purchase.productId == GirlGameConfigs.mee.skus[3]){
			PlayerPrefs.SetString(GirlGameConfigs.NoAdsDone, "true");
			Debug.Log("Unlock your product here");
			PlayerPrefs.SetString("BMXBIKEUNLOCKERSKEY", "11111");
			PlayerPrefs.SetString("BMXRACERLEVELLOCKS", "111111111111111");
			
		}else if(purchase.productId == GirlGameConfigs.mee.skus[4]){
			PlayerPrefs.SetString(GirlGameConfigs.NoAdsDone, "true");
			Debug.Log("Unlock your product here");
			PlayerPrefs.SetString("freeResumesPurchased", "true");
			if(Fail.obj){
				Fail.obj.InappFreeResumeDone();
			}
			
		}else if(purchase.productId == GirlGameConfigs.discountID){
			PlayerPrefs.SetString(GirlGameConfigs.NoAdsDone, "true");
			Debug.Log("Unlock Pro.done............Discount Rewards hear");
			PlayerPrefs.SetString("BMXBIKEUNLOCKERSKEY", "11111");
			PlayerPrefs.SetString("BMXRACERLEVELLOCKS", "111111111111111");
			
			if(SelectLevel.obj){
				SelectLevel.obj.UnlockAllLevels();
			}
			if(Upgrade.mee){
				Upgrade.mee.UnlockAllBikes_int();
			}
		}
	}
	public void showRotationAds_Start(){
		
		Debug.Log("showRotationAds_Start="+GirlGameConfigs.currentPageType);
	}
	public void showRotationAds_End(){
		
		Debug.Log("showRotationAds_End = "+GirlGameConfigs.currentPageType);
	}
	public void AddCoinsCallBack(int addedcoins){
		// Only the toast depends on the amount being positive; zero or negative amounts still
		// change SavedCoins.
		if(addedcoins > 0){
			GirlGameConfigs.jarToast("Coins added... " + addedcoins);
		}
		
		GameManager.SavedCoins +=  addedcoins;
		if(Updatecoins.obj){
			Updatecoins.obj.updateandDispalyCoins();
		}
	}
	
	public void onPromoCodeCallBack(string dataa)
	{
		if(dataa == "yes")
		{
			// The IsPromocodeUsed key limits the 1000-coin grant to one use.
			if (string.IsNullOrEmpty(PlayerPrefs.GetString("IsPromocodeUsed", string.Empty)))
			{
				PlayerPrefs.SetString("IsPromocodeUsed", "Used");
				GirlGameConfigs.jarToast("Successfully Promo Code activated..!");
				
				AddCoinsCallBack(1000);
			}
			else
			{
				GirlGameConfigs.jarToast("Promo Code already used..!");
			}
		}
		else if(dataa.ToLower().Replace(" ", string.Empty) == promoCodeForYoutubers)
		{
			PlayerPrefs.SetString("BMXRACERLEVELLOCKS", "111111111111111");
			if(SelectLevel.obj){
				SelectLevel.obj.UnlockAllLevels();
			}
			
			GirlGameConfigs.jarToast("All levels unlocked.!");
		}
		else
		{
			GirlGameConfigs.jarToast("Promo Code Invalid..!");
		}
		
		// This check runs after the chain above, whichever branch that chain took.
		if(dataa == "studio393"){
			
			PlayerPrefs.SetInt("UnlockedL", 550);
			GirlGameConfigs.jarToast("All Level Unlocked...Go to menu and come back..");
			
		}
	}
}
