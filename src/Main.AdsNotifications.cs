/*
 * Applies in-app purchase results, decides when interstitial and rewarded ads may show, fetches
 * refund and ad-order data from the game server, and sends notifications and analytics events to a
 * native Android helper. Purchases grant a gun when buyingGun names one, and otherwise grant coins
 * or gold according to the SKU text. They also record a pending menu achievement in PlayerPrefs.
 * The ad check and display methods share the static timeDiff and the PlayerPrefs timestamps
 * LastAdTime and LastIncentAdTime, so whichever method runs last sets the gap the others see.
 * Every native call runs only on Android; on other platforms those methods do nothing.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Security.Cryptography;
using UnityEngine.SocialPlatforms;
using UnityEngine.Analytics;
using UnityEngine.Events;
using GameAnalyticsSDK;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ProBuilder2.Common;
using FullInspector;
using ArabicSupport;
using Prime31;

public partial class Main : MonoBehaviour {
	/// <summary>
	/// Store callback. purchaseResultVar is set before any check, so the -1 product id also counts
	/// as a received result, but that case returns before storeLoading is cleared and before any
	/// logging or granting.
	/// </summary>
	private static void purchaseResult(int productID, bool didSucceed) {
		purchaseResultVar = true;
		
		if (productID == -1) {
			
			return;
		}
		
		storeLoading = false;
		
		if (didSucceed) {
			logEventWithParams ("Purchase_Successfull", iosSKUs [productID]);
			// PurchaseDone still 0 means this is the first recorded purchase: it sends "First IAP
			// Purchase" and then "Purchase IAP". Later purchases send only "Purchase IAP".
			// variablesDictionary is cleared and refilled with the current balances and stats
			// before each CallToFuseBox call.
			if (PlayerPrefs.GetInt ("PurchaseDone") == 0){
				variablesDictionary.Clear ();
				variablesDictionary.Add ("Premium Currency Balance", GetTotalCash().ToString());
				variablesDictionary.Add ("Soft Currency Balance", GetTotalCoins().ToString());
				variablesDictionary.Add ("Total Mins play time", playerStats.GetTotalMinsPlayTime().ToString());
				variablesDictionary.Add ("Total sessions", playerStats.GetTotalSessions().ToString());
				variablesDictionary.Add ("Total Matches", playerStats.GetTotalGamesPlayed().ToString());
				variablesDictionary.Add ("Player Level", achievements.levelNumber.ToString());
				variablesDictionary.Add ("Total Premium Expenditure Deliveries", playerStats.GetTotalExpenditurePremiumDeliveries().ToString());
				variablesDictionary.Add ("Total Expenditure Rifles", playerStats.GetTotalExpenditureRifles().ToString());
				variablesDictionary.Add ("Total Expenditure Beta Blockers", playerStats.GetTotalExpenditureBetaBlockers().ToString());
				variablesDictionary.Add ("Total Expenditure Energy", playerStats.GetTotalExpenditureEnergy().ToString());
				variablesDictionary.Add ("Total Expenditure Thermals", playerStats.GetTotalExpenditureThermals().ToString());
				variablesDictionary.Add ("Total Expenditure Coin Boosters", playerStats.GetTotalExpenditureCoinBoosters().ToString());
				CallToFuseBox("First IAP Purchase", "Pack ID", iosSKUs[productID]);
				variablesDictionary.Clear ();
				variablesDictionary.Add ("Premium Currency Balance", GetTotalCash().ToString());
				variablesDictionary.Add ("Soft Currency Balance", GetTotalCoins().ToString());
				variablesDictionary.Add ("Total Mins play time", playerStats.GetTotalMinsPlayTime().ToString());
				variablesDictionary.Add ("Total sessions", playerStats.GetTotalSessions().ToString());
				variablesDictionary.Add ("Total Matches", playerStats.GetTotalGamesPlayed().ToString());
				variablesDictionary.Add ("Player Level", achievements.levelNumber.ToString());
				variablesDictionary.Add ("Total Premium Expenditure Deliveries", playerStats.GetTotalExpenditurePremiumDeliveries().ToString());
				variablesDictionary.Add ("Total Expenditure Rifles", playerStats.GetTotalExpenditureRifles().ToString());
				variablesDictionary.Add ("Total Expenditure Beta Blockers", playerStats.GetTotalExpenditureBetaBlockers().ToString());
				variablesDictionary.Add ("Total Expenditure Energy", playerStats.GetTotalExpenditureEnergy().ToString());
				variablesDictionary.Add ("Total Expenditure Thermals", playerStats.GetTotalExpenditureThermals().ToString());
				variablesDictionary.Add ("Total Expenditure Coin Boosters", playerStats.GetTotalExpenditureCoinBoosters().ToString());
				CallToFuseBox("Purchase IAP", "Pack ID", iosSKUs[productID]);
			}
			else{
				variablesDictionary.Clear ();
				variablesDictionary.Add ("Premium Currency Balance", GetTotalCash().ToString());
				variablesDictionary.Add ("Soft Currency Balance", GetTotalCoins().ToString());
				variablesDictionary.Add ("Total Mins play time", playerStats.GetTotalMinsPlayTime().ToString());
				variablesDictionary.Add ("Total sessions", playerStats.GetTotalSessions().ToString());
				variablesDictionary.Add ("Total Matches", playerStats.GetTotalGamesPlayed().ToString());
				variablesDictionary.Add ("Player Level", achievements.levelNumber.ToString());
				variablesDictionary.Add ("Total Premium Expenditure Deliveries", playerStats.GetTotalExpenditurePremiumDeliveries().ToString());
				variablesDictionary.Add ("Total Expenditure Rifles", playerStats.GetTotalExpenditureRifles().ToString());
				variablesDictionary.Add ("Total Expenditure Beta Blockers", playerStats.GetTotalExpenditureBetaBlockers().ToString());
				variablesDictionary.Add ("Total Expenditure Energy", playerStats.GetTotalExpenditureEnergy().ToString());
				variablesDictionary.Add ("Total Expenditure Thermals", playerStats.GetTotalExpenditureThermals().ToString());
				variablesDictionary.Add ("Total Expenditure Coin Boosters", playerStats.GetTotalExpenditureCoinBoosters().ToString());
				CallToFuseBox("Purchase IAP", "Pack ID", iosSKUs[productID]);
			}
			// PurchaseDone is written only after the analytics branch, so the first-purchase event
			// fires once per stored preferences.
			playerStats.SetTotalIAPs(playerStats.GetTotalIAPs() + 1);
			PlayerPrefs.SetInt("PurchaseDone",1);
			// A menu achievement is recorded only while gotAchvInMenu is 0 and the current
			// three-star counter matches. Once one is recorded, the later checks in this handler
			// see 1 and skip. For example, after ACHV_DO_ANY_INAPP matches here, the gun check
			// below does nothing.
			if (PlayerPrefs.GetInt ("gotAchvInMenu") == 0) {
				if (achievements.threeStarCurrentCounter == achievements.ACHV_DO_ANY_INAPP) {
					PlayerPrefs.SetInt ("gotAchvInMenu", 1);
					PlayerPrefs.SetInt ("menuAchvMajorId", achievements.TYPE_THREE_STAR);
					PlayerPrefs.SetInt ("menuAchvMinorId", achievements.ACHV_DO_ANY_INAPP);
				}
			}
			// buyingGun picks the grant. GUN_WM or GUN_T7 marks that gun owned in GunsOwned and
			// resets buyingGun to 0; any other value treats the product as a currency pack.
			if (buyingGun == GUN_WM) {
				if (PlayerPrefs.GetInt ("gotAchvInMenu") == 0) {
					if (achievements.threeStarCurrentCounter == achievements.ACHV_PURCHASE_GUN) {
						PlayerPrefs.SetInt ("gotAchvInMenu", 1);
						PlayerPrefs.SetInt ("menuAchvMajorId", achievements.TYPE_THREE_STAR);
						PlayerPrefs.SetInt ("menuAchvMinorId", achievements.ACHV_PURCHASE_GUN);
					}
				}
				buyingGun = 0;
				GunsOwned[GUN_WM] = 1;
				
			}
			else if (buyingGun == GUN_T7) {
				if (PlayerPrefs.GetInt ("gotAchvInMenu") == 0) {
					if (achievements.threeStarCurrentCounter == achievements.ACHV_PURCHASE_GUN) {
						PlayerPrefs.SetInt ("gotAchvInMenu", 1);
						PlayerPrefs.SetInt ("menuAchvMajorId", achievements.TYPE_THREE_STAR);
						PlayerPrefs.SetInt ("menuAchvMinorId", achievements.ACHV_PURCHASE_GUN);
					}
				}
				buyingGun = 0;
				GunsOwned[GUN_T7] = 1;
			}
			else {
				// The amount comes from getProductValue with commas removed, so "1,500" is
				// credited as 1500. int.Parse throws on any other non-digit text. A SKU containing
				// neither "coin" nor "gold" grants nothing but still reaches the pills achievement
				// check.
				if (iosSKUs[productID].Contains("coin")){
					int coins = int.Parse(getProductValue(productID).Replace(",", string.Empty));
					SetTotalCoins (GetTotalCoins () + coins);
					// These feedback flags and values carry the credited amount on to whatever
					// displays the purchase result.
					purchaseCoinFeedback = true;
					purchaseCoinFeedbackValue = coins;
				}
				
				else if (iosSKUs[productID].Contains("gold")){
					int gold = int.Parse(getProductValue(productID).Replace(",", string.Empty));
					SetTotalCash (GetTotalCash() + gold);
					purchaseGoldFeedback = true;
					purchaseGoldFeedbackValue = gold;
				}
				
				if (PlayerPrefs.GetInt ("gotAchvInMenu") == 0) {
					if (achievements.threeStarCurrentCounter == achievements.ACHV_BUY_PILLS) {
						PlayerPrefs.SetInt ("gotAchvInMenu", 1);
						PlayerPrefs.SetInt ("menuAchvMajorId", achievements.TYPE_THREE_STAR);
						PlayerPrefs.SetInt ("menuAchvMinorId", achievements.ACHV_BUY_PILLS);
					}
				}
			}
		}
		 else {
			// A failed purchase only logs the SKU; storeLoading was already cleared above.
			logEventWithParams ("Purchase_Failed", iosSKUs [productID]);
		}
	}
	
	/// <summary>
	/// Returns false at once when ads are not allowed. Otherwise it refreshes timeDiff, asks each
	/// interstitial source whose ready flag is false to load while adAvailable is false, and
	/// returns adAvailable. Unlike the rewarded check, the time gap does not affect the result
	/// here.
	/// </summary>
	public static bool checkAdAvailable() {
		if (!adAllowed) {
			return false;
		}
		
		if (PlayerPrefs.HasKey ("LastAdTime")) {
			// Parses the text that displayAd stores with DateTime.Now.ToString(). Both use the
			// current culture, so storing and parsing must agree on it.
			DateTime lastAdTime = DateTime.Parse(PlayerPrefs.GetString ("LastAdTime"));
			TimeSpan elapsed = DateTime.Now.Subtract(lastAdTime);
            timeDiff = elapsed.TotalSeconds;
		} else {
			// With no stored time, timeDiff equals secsBetweenAds, so the first ad passes every
			// "timeDiff >= secsBetweenAds" gate.
			timeDiff = secsBetweenAds;
		}
		
        if (!adAvailable) {
            if (!fanAd) interstitialAd.LoadAd();
            if (!uanAd) admobInterstitialAd.LoadAd(admobInterstitialRequest);
        }
        Debug.Log("CheckAdAvailable :: Ad available:" + adAvailable);

        return adAvailable;
    }

    /// <summary>
    /// Rewarded gates are applied in order: ads allowed, time gap, rewardedAdvertOn and session
    /// count. For example, with secsBetweenAds 300 and the last rewarded ad 120 seconds ago, it
    /// returns false before any load request. A rewardedAdvertOn value other than 0 or 1 skips the
    /// load requests and returns the flag as it stands.
    /// </summary>
    public static bool checkIncentivizedAdAvailable() {
        if (!adAllowed) {
            return false;
        }

        if (PlayerPrefs.HasKey("LastIncentAdTime")) {
            DateTime lastAdTime = DateTime.Parse(PlayerPrefs.GetString("LastIncentAdTime"));
            TimeSpan elapsed = DateTime.Now.Subtract(lastAdTime);
            timeDiff = elapsed.TotalSeconds;
        } else {
            timeDiff = secsBetweenAds;
        }

        // The gap is measured from LastIncentAdTime, so interstitials do not delay rewarded ads,
        // although both use the same secsBetweenAds.
        if (timeDiff < secsBetweenAds) {
            return false;
        }

        if (rewardedAdvertOn == 1) {
            return false;
        }

        if (rewardedAdvertOn == 0 && sessionCount < sessionsBeforeRewardedAd) {
            return false;
        }

        if (rewardedAdvertOn == 0 && sessionCount >= sessionsBeforeRewardedAd) {
            if (!rewardedAdAvailable) {
                if (!rewardedFanAd) rewardedVideoAd.LoadAd();
                if (!rewardedUanAd) admobRewardedVideoAd.LoadAd(admobRewardBasedVideoAdRequest, "YOUR_ADMOB_REWARDED_AD_UNIT_ID");
            }
            Debug.Log("CheckRewardedAd  :: Rewarded Ad Available: " + rewardedAdAvailable);
        }




        return rewardedAdAvailable;
    }

	/// <summary>
	/// Coroutine. It restores the claimed refund lists from PlayerPrefs JSON and posts them
	/// together with the first 16 characters of the device identifier. A stored string of length 0
	/// or 1 counts as no list: an empty list is made, and that field of claimedRefunds keeps its
	/// default.
	/// </summary>
	private IEnumerator getRefunds() {
		claimedRefunds = new ClaimedRefunds ();
		if (PlayerPrefs.GetString ("ClaimedLocalRefunds").Length > 1) {
			claimedLocalRefund = Json.decode<List<ClaimedLocalRefund>> (PlayerPrefs.GetString ("ClaimedLocalRefunds"));
			claimedRefunds.claimLocalRefund = claimedLocalRefund;
		} else {
			claimedLocalRefund = new List<ClaimedLocalRefund>();
		}
		
		if (PlayerPrefs.GetString ("ClaimedGlobalRefunds").Length > 1) {
			claimedGlobalRefund = Json.decode<List<ClaimedGlobalRefund>> (PlayerPrefs.GetString ("ClaimedGlobalRefunds"));
			claimedRefunds.claimGlobalRefund = claimedGlobalRefund;
		} else {
			claimedGlobalRefund = new List<ClaimedGlobalRefund>();
		}
		
		// Substring(0, 16) throws if the device identifier is shorter than 16 characters, here and
		// in the form field below.
		Debug.Log("Identifier::"+SystemInfo.deviceUniqueIdentifier.Substring(0, 16));
		
		string urlMessage = "https://game-server.example/GetRefundsNew";

		WWWForm form = new WWWForm ();

		form.AddField ("udi", Uri.EscapeDataString(SystemInfo.deviceUniqueIdentifier.Substring(0, 16)));

		form.AddField ("uqt", "0");

		form.AddField ("uex", Json.encode(claimedRefunds));

		
		WWW w = new WWW (urlMessage, form);
		yield return w;
		// On a request error the reply is only printed, and every refund field keeps its earlier
		// value.
		if (!string.IsNullOrEmpty(w.error)) {
			print(w.error);
		}
		else {
			if (w.text.Trim().Length > 0) {
				refunds = Json.decode<Refunds>(w.text);
				var format = "yyyy.MM.dd HH:mm:ss";
				var provider = CultureInfo.InvariantCulture;
				// ParseExact needs the server time in exactly the "yyyy.MM.dd HH:mm:ss" form; any
				// other form throws. ServerDateTimeLocal stores the local UTC time of receipt next
				// to it.
				serverDateTime = DateTime.ParseExact(refunds.datetime, format, provider);
				PlayerPrefs.SetString("ServerDateTimeLocal", DateTime.UtcNow.ToString());
				
				// localRefund and globalRefund arrive as JSON strings inside the reply and are
				// decoded a second time. A null field leaves the earlier list unchanged.
				if(refunds.localRefund != null){
					localRefund = Json.decode<List<LocalRefund>>(refunds.localRefund);
				}
				
				if(refunds.globalRefund != null){
					globalRefund = Json.decode<List<GlobalRefund>>(refunds.globalRefund);
				}
				if(localRefund != null)
				for(int i = 0; i < localRefund.Count; i++){
					if(localRefund[i].refund_claimed.Equals("0")){
					}
				}
				if(globalRefund != null)
				for(int j = 0; j < globalRefund.Count; j++){

				}
			}
		}
	}
	
	/// <summary>
	/// Runs only when a PlayerID longer than one character is stored. The player id, notification
	/// id and player name are each passed through Encrypt and URL-escaped before they go into the
	/// query string.
	/// </summary>
	private void getAdOrder() {
		if (PlayerPrefs.GetString ("PlayerID") != null && PlayerPrefs.GetString ("PlayerID").Length > 1) {
			string playerID = PlayerPrefs.GetString ("PlayerID");
			string notifID = PlayerPrefs.GetString ("NotifID");
			string playerName = PlayerPrefs.GetString ("PlayerName");

			string eID = Uri.EscapeDataString(Encrypt(playerID));
			string nID = Uri.EscapeDataString(Encrypt(notifID));
			string pName = Uri.EscapeDataString(Encrypt(playerName));

			string urlMessage = "https://game-server.example/sniper?udi="+eID+"&uri="+nID+"&unm="+pName;

			WWW www = new WWW (urlMessage);
			// The request runs in adOrderFetch so the caller does not wait for the reply.
			StartCoroutine(adOrderFetch(www));
		}
	}

	/// <summary>
	/// LastAdDate is stored as local time only when the request has no error and the reply does not
	/// start with "-1".
	/// </summary>
	private IEnumerator adOrderFetch(WWW _www) {
		yield return _www;
		if (_www.error == null)
		{
			if(_www.text.StartsWith("-1")){
			}
			else{
				string today = System.DateTime.Now.ToString();
				PlayerPrefs.SetString("LastAdDate", today);
			}
		}
	}


	/// <summary>
	/// "0" buys the pending inAppPurchaseItem and then resets it to -1. Any other value leaves the
	/// pending item unchanged.
	/// </summary>
	private void iapCrazyChecked(string whichIAP){
		if (whichIAP.Equals ("0")) {
			purchaseProduct (inAppPurchaseItem);
			inAppPurchaseItem = -1;
		} else {
		}
	}
	
	/// <summary>
	/// Writes 0 to all three sound preferences and sets muteSound. The ad display methods copy
	/// those preferences into VOsoundIsOn, MusicsoundIsOn and SFXsoundIsOn before calling this, so
	/// the earlier settings survive in those fields.
	/// </summary>
	private static void muteAllSound(){
		muteSound=1;
		PlayerPrefs.SetInt ("VOSoundIsOn",0);
		PlayerPrefs.SetInt ("MusicSoundIsOn",0);
		PlayerPrefs.SetInt ("SFXSoundIsOn",0);
	}
	
	/// <summary>
	/// Shows an interstitial only if ads are allowed, a source is loaded, no tutorial is on,
	/// advertOn is 0 and enough sessions have passed. adTriggeredUpon picks the counter: 0 counts
	/// wins, 1 counts defeats, 2 counts either, with defeats checked first. Example: with
	/// consecutiveAdTriggers 3 and subsequentAdTriggers 2 in mode 0, the first ad waits for 3 wins
	/// and later ones for every 2, always at least secsBetweenAds apart.
	/// </summary>
	public static void displayAd() {
		incentivizeAd = 0;
		VOsoundIsOn = PlayerPrefs.GetInt ("VOSoundIsOn") == 1;
		MusicsoundIsOn = PlayerPrefs.GetInt ("MusicSoundIsOn") == 1;
		SFXsoundIsOn = PlayerPrefs.GetInt ("SFXSoundIsOn") == 1;

		// timeDiff is refreshed from LastAdTime here, so an ad check made earlier does not decide
		// this call.
		if (PlayerPrefs.HasKey ("LastAdTime")) {
			DateTime lastAdTime = DateTime.Parse(PlayerPrefs.GetString ("LastAdTime"));
			TimeSpan elapsed = DateTime.Now.Subtract(lastAdTime);
            timeDiff = elapsed.TotalSeconds;
		} else {
			timeDiff = secsBetweenAds;
		}
		if (adAllowed && (fanAd || uanAd)) {
			if (!tutorialOn) {
				if (advertOn == 0) {
					if (sessionCount >= sessionsBeforeAd) {
						if (adTriggeredUpon == 0) {
							// SubsAdTrigger 0 means no ad has been shown under these rules yet.
							// That first ad uses consecutiveAdTriggers and sets SubsAdTrigger to
							// 1, and later ads use subsequentAdTriggers.
							if (PlayerPrefs.GetInt ("SubsAdTrigger", 0) == 0) {
								if (winAdCount >= consecutiveAdTriggers) {
									if (timeDiff >= secsBetweenAds) {
										// The counter that met the threshold is reset to 0. In
										// mode 2 the other counter keeps its value.
										winAdCount = 0;
										PlayerPrefs.SetInt ("SubsAdTrigger", 1);
										muteAllSound ();
										// LastAdTime is saved before Show, so the next gap counts
										// from the start of this ad.
										PlayerPrefs.SetString ("LastAdTime", System.DateTime.Now.ToString ());
										adBeingShown = true;
										// fanAd is preferred over uanAd. The shown source's flag
										// and adAvailable are cleared, so the next
										// checkAdAvailable call asks for a reload.
										if (fanAd) {
											interstitialAd.Show();
											fanAd = false;
											adAvailable = false;
										} else if (uanAd) {
											admobInterstitialAd.Show();
											uanAd = false;
											adAvailable = false;
										}
									}
								}
							} else {
								if (winAdCount >= subsequentAdTriggers) {
									if (timeDiff >= secsBetweenAds) {
										winAdCount = 0;
										muteAllSound ();
										PlayerPrefs.SetString ("LastAdTime", System.DateTime.Now.ToString ());
										adBeingShown = true;
										if (fanAd) {
											interstitialAd.Show();
											fanAd = false;
											adAvailable = false;
										} else if (uanAd) {
											admobInterstitialAd.Show();
											uanAd = false;
											adAvailable = false;
										}
									}
								}
							}
						} else if (adTriggeredUpon == 1) {
							if (PlayerPrefs.GetInt ("SubsAdTrigger", 0) == 0) {
								if (defeatAdCount >= consecutiveAdTriggers) {
									if (timeDiff >= secsBetweenAds) {
										defeatAdCount = 0;
										PlayerPrefs.SetInt ("SubsAdTrigger", 1);
										muteAllSound ();
										PlayerPrefs.SetString ("LastAdTime", System.DateTime.Now.ToString ());
										adBeingShown = true;
										if (fanAd) {
											interstitialAd.Show();
											fanAd = false;
											adAvailable = false;
										} else if (uanAd) {
											admobInterstitialAd.Show();
											uanAd = false;
											adAvailable = false;
										}
									}
								}
							} else {
								if (defeatAdCount >= subsequentAdTriggers) {
									if (timeDiff >= secsBetweenAds) {
										defeatAdCount = 0;
										muteAllSound ();
										PlayerPrefs.SetString ("LastAdTime", System.DateTime.Now.ToString ());
										adBeingShown = true;
										if (fanAd) {
											interstitialAd.Show();
											fanAd = false;
											adAvailable = false;
										} else if (uanAd) {
											admobInterstitialAd.Show();
											uanAd = false;
											adAvailable = false;
										}
									}
								}
							}
						} else if (adTriggeredUpon == 2) {
							if (PlayerPrefs.GetInt ("SubsAdTrigger", 0) == 0) {
								if (defeatAdCount >= consecutiveAdTriggers) {
									if (timeDiff >= secsBetweenAds) {
										defeatAdCount = 0;
										PlayerPrefs.SetInt ("SubsAdTrigger", 1);
										muteAllSound ();
										PlayerPrefs.SetString ("LastAdTime", System.DateTime.Now.ToString ());
										adBeingShown = true;
										if (fanAd) {
											interstitialAd.Show();
											fanAd = false;
											adAvailable = false;
										} else if (uanAd) {
											admobInterstitialAd.Show();
											uanAd = false;
											adAvailable = false;
										}
									}
								} else if (winAdCount >= consecutiveAdTriggers) {
									if (timeDiff >= secsBetweenAds) {
										winAdCount = 0;
										PlayerPrefs.SetInt ("SubsAdTrigger", 1);
										muteAllSound ();
										PlayerPrefs.SetString ("LastAdTime", System.DateTime.Now.ToString ());
										adBeingShown = true;
										if (fanAd) {
											interstitialAd.Show();
											fanAd = false;
											adAvailable = false;
										} else if (uanAd) {
											admobInterstitialAd.Show();
											uanAd = false;
											adAvailable = false;
										}
									}
								}
							} else {
								if (defeatAdCount >= subsequentAdTriggers) {
									if (timeDiff >= secsBetweenAds) {
										defeatAdCount = 0;
										muteAllSound ();
										PlayerPrefs.SetString ("LastAdTime", System.DateTime.Now.ToString ());
										adBeingShown = true;
										if (fanAd) {
											interstitialAd.Show();
											fanAd = false;
											adAvailable = false;
										} else if (uanAd) {
											admobInterstitialAd.Show();
											uanAd = false;
											adAvailable = false;
										}
									}
								} else if (winAdCount >= subsequentAdTriggers) {
									if (timeDiff >= secsBetweenAds) {
										winAdCount = 0;
										muteAllSound ();
										PlayerPrefs.SetString ("LastAdTime", System.DateTime.Now.ToString ());
										adBeingShown = true;
										if (fanAd) {
											interstitialAd.Show();
											fanAd = false;
											adAvailable = false;
										} else if (uanAd) {
											admobInterstitialAd.Show();
											uanAd = false;
											adAvailable = false;
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Shows a rewarded ad when rewardedAdvertOn is 0, enough sessions have passed, the
	/// LastIncentAdTime gap has passed and a source is loaded, with rewardedFanAd preferred. Unlike
	/// displayAd, the sound settings are read only when an ad is about to show.
	/// </summary>
	public static void displayIncentivizedAd() {
        incentivizeAd = 1;
		if (adAllowed) {
            incentivizeAd = 1;

            if (PlayerPrefs.HasKey ("LastIncentAdTime")) {
				DateTime lastAdTime = DateTime.Parse(PlayerPrefs.GetString ("LastIncentAdTime"));
				TimeSpan elapsed = DateTime.Now.Subtract(lastAdTime);
                timeDiff = elapsed.TotalSeconds;
			} else {
				timeDiff = secsBetweenAds;
			}
			if (rewardedAdvertOn == 0) {
				if (sessionCount >= sessionsBeforeRewardedAd) {
					if (timeDiff >= secsBetweenAds && (rewardedFanAd || rewardedUanAd)) {
						VOsoundIsOn = PlayerPrefs.GetInt ("VOSoundIsOn") == 1;
						MusicsoundIsOn = PlayerPrefs.GetInt ("MusicSoundIsOn") == 1;
						SFXsoundIsOn = PlayerPrefs.GetInt ("SFXSoundIsOn") == 1;
						muteAllSound();
						muteSound=1;
						// The timestamp is written before Show, so the next rewarded check
						// measures the gap from this moment.
						PlayerPrefs.SetString ("LastIncentAdTime", System.DateTime.Now.ToString ());
						Debug.Log ("Rewarded Ad Being Played");
						if (rewardedFanAd) {
							rewardedVideoAd.Show();
							rewardedAdAvailable = false;
							rewardedFanAd = false;
						} else if (rewardedUanAd) {
							admobRewardedVideoAd.Show();
							rewardedAdAvailable = false;
							rewardedUanAd = false;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Callback for the end of a rewarded ad. adFinished is set in both cases and adBeingShown is
	/// cleared; only adViewedSuccessful tells a watched ad from one that was not watched.
	/// </summary>
	private static void onIncentivizedAdWatched(bool result) {
		adBeingShown = false;
		adFinished = true;
		if (result) {
			Debug.Log ("Rewarded Ad not watched adViewedSuccessful true");
			adViewedSuccessful = true;
		} else {
			Debug.Log ("Rewarded Ad not watched adViewedSuccessful false");
			adViewedSuccessful = false;
		}
	}

	private void addFriends() {
	}
	
	/// <summary>
	/// Cancels the pending energy alarms before starting a new one, so at most one energy alarm is
	/// scheduled through this method. The alarm is passed 10 as its id and "Energy" as its data.
	/// </summary>
	public void scheduleEnergyNotification(int energyCount) {


		string notification_title = "Energy Restored";
		string notification_text = "Energy is fully charged Soldier. Go rack up your kill count.";
		// The delay is the missing units times the refill time, with energyRefillTime truncated to
		// an int first. For example, energyCount 7 and a refill time of 600 give 3 × 600 = 1800
		// seconds. An energyCount of 10 or more gives zero or a negative delay.
		int timer = (10 - energyCount) * (int)energyRefillTime;

		string dataStr = "Energy";

		string smallIconFileName = "5";
		string bigIconFileNew = string.Empty;

		if (Application.platform == RuntimePlatform.Android) {
			using(AndroidJavaClass jc = new AndroidJavaClass("com.lanmeno.sniper.Util"))
			{
				using(AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("instance"))
				{
					jo.Call("cancelEnergyNotificationAlarms");					
				}
			}
			using(AndroidJavaClass jc = new AndroidJavaClass("com.lanmeno.sniper.Util"))
			{
				using(AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("instance"))
				{
					jo.Call("startEnergyNotificationAlarm", notification_text, notification_title, notification_text, bigIconFileNew, timer, 10, dataStr, smallIconFileName);	
				}
			}
		}
	}
	
	/// <summary>
	/// param selects a preset title, text and delay. Cases 0 to 4 wait 4, 5, 10, 12 and 14 days and
	/// pass the image URL as the string "null". Case 5 keeps the caller's title, text and
	/// timeInSecs. Any other value keeps the caller's title and text with a 10-second delay and the
	/// default image. param is also passed on as the alarm id.
	/// </summary>
	public static void scheduleNotifications(int param, string notification_title, string notification_text, int timeInSecs) {
		string bigImageURL = "https://game-server.example/images/tip.png";
		string dataStr = string.Empty;
		string bigIconFileNew = string.Empty;

		int timeInSecsLoc = 10;
		int rngNo = 0;

		int oneHour = 3600;

		switch (param) {
		case 0:
			notification_title = I2.Loc.ScriptLocalization.targetsToBeKilled;
			notification_text = I2.Loc.ScriptLocalization.Tip2;
			// For example, 3600 × 24 × 4 = 345600 seconds.
			timeInSecsLoc = oneHour * 24 * 4;
			bigImageURL = "null";
			break;
		case 1:
			notification_title = I2.Loc.ScriptLocalization.ProTip;
			notification_text = I2.Loc.ScriptLocalization.Tip3;
			timeInSecsLoc = oneHour * 24 * 5;
			bigImageURL = "null";
			break;
		case 2:
			notification_title = I2.Loc.ScriptLocalization.ProTip;
			notification_text = I2.Loc.ScriptLocalization.Tip4;
			timeInSecsLoc = oneHour * 24 * 10;
			bigImageURL = "null";
			break;
		case 3:
			notification_title = I2.Loc.ScriptLocalization.ProTip;
			// Random.Range with int bounds excludes the upper bound, so this gives 0 or 1 with
			// equal chance, choosing Tip5 or Tip4.
			rngNo = UnityEngine.Random.Range(0, 2);
			if (rngNo == 0) {
				notification_text = I2.Loc.ScriptLocalization.Tip5;	
			}
			else {
				notification_text = I2.Loc.ScriptLocalization.Tip4;	
			}
			timeInSecsLoc = oneHour * 24 * 12;
			bigImageURL = "null";
			break;
		case 4:
			notification_title = I2.Loc.ScriptLocalization.targetsToBeKilled;
			notification_text = I2.Loc.ScriptLocalization.Tip2;
			timeInSecsLoc = oneHour * 24 * 14;
			bigImageURL = "null";
			break;
		case 5:		//Custom time
			timeInSecsLoc = timeInSecs;
			break;
		default:
			break;
		}

		if (Application.platform == RuntimePlatform.Android) {
			using(AndroidJavaClass jc = new AndroidJavaClass("com.lanmeno.sniper.Util"))
			{
				using(AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("instance"))
				{
					jo.Call("startNotificationAlarm", notification_text, notification_title, notification_text, bigImageURL, timeInSecsLoc, param, dataStr, bigIconFileNew);
				}
			}
		}
	}


	/// <summary>
	/// Always uses the caller's title, text and delay with the default image URL; no preset case
	/// applies.
	/// </summary>
	public static void scheduleUpgradeNotifications(string notification_title, string notification_text, int timeInSecs) {
		string bigImageURL = "https://game-server.example/images/tip.png";
		string dataStr = string.Empty;
		string bigIconFileNew = string.Empty;

		int timeInSecsLoc = 10;
		int rngNo = 0;

		int oneHour = 60;

		timeInSecsLoc = timeInSecs;

		if (Application.platform == RuntimePlatform.Android) {
			using(AndroidJavaClass jc = new AndroidJavaClass("com.lanmeno.sniper.Util"))
			{
				using(AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("instance"))
				{
					// The native method takes the case number as an int; 5 is the custom-time case
					// of scheduleNotifications.
					jo.Call("startNotificationAlarm", notification_text, notification_title, notification_text, bigImageURL, timeInSecsLoc, 5, dataStr, bigIconFileNew);
				}
			}
		}
	}

	
	
	public static void cancelUpgradeNotification() {
	}

	/// <summary>
	/// Android only; the iPhone branch is empty. Each call makes a new native class and instance
	/// handle, and the using blocks release both.
	/// </summary>
	public static void logEvent(string event_description){
		if (Application.platform == RuntimePlatform.Android) {
			using(AndroidJavaClass jc = new AndroidJavaClass("com.lanmeno.sniper.Util"))
			{
				using(AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("instance"))
				{
					jo.Call("logEvent", event_description);
				}
			}
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
		}
	}
	
	
	/// <summary>
	/// The second argument goes to the native call as the event's parameter value; purchaseResult
	/// passes the product SKU here.
	/// </summary>
	public static void logEventWithParams(string event_description, string Count){
		if (Application.platform == RuntimePlatform.Android) {
			using(AndroidJavaClass jc = new AndroidJavaClass("com.lanmeno.sniper.Util"))
			{
				using(AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("instance"))
				{
					jo.Call("logEventWithParams", event_description, Count);
				}
			}
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
		}
	}
	
	
	/// <summary>
	/// Starts a timed event on Android through the same native helper; logEventTimedEnd is its
	/// counterpart.
	/// </summary>
	void logEventTimedStart(string event_description){
		if (Application.platform == RuntimePlatform.Android) {
			using(AndroidJavaClass jc = new AndroidJavaClass("com.lanmeno.sniper.Util"))
			{
				using(AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("instance"))
				{
					jo.Call("logEventTimedStart", event_description);
				}
			}
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
		}
	}
	
	void logEventTimedEnd(string event_description){
		if (Application.platform == RuntimePlatform.Android) {
			using(AndroidJavaClass jc = new AndroidJavaClass("com.lanmeno.sniper.Util"))
			{
				using(AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("instance"))
				{
					jo.Call("logEventTimedEnd", event_description);
				}
			}
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
		}
	}
	
	void initializeFlurry() {
		if (Application.platform == RuntimePlatform.Android) {
			using(AndroidJavaClass jc = new AndroidJavaClass("com.lanmeno.sniper.Util"))
			{
				using(AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("instance"))
				{
					jo.Call("initializeFlurry", "YOUR_FLURRY_API_KEY");
				}
			}
		}
	}
	
	
	void stopFlurry() {
		if (Application.platform == RuntimePlatform.Android) {
			using(AndroidJavaClass jc = new AndroidJavaClass("com.lanmeno.sniper.Util"))
			{
				using(AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("instance"))
				{
					jo.Call("stopFlurry");
				}
			}
		}
	}

	
	/// <summary>
	/// Cancels the general notification alarms only. Energy alarms are cancelled separately, inside
	/// scheduleEnergyNotification.
	/// </summary>
	void cancelNotificationAlarms() {
		if (Application.platform == RuntimePlatform.Android) {
			using(AndroidJavaClass jc = new AndroidJavaClass("com.lanmeno.sniper.Util"))
			{
				using(AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("instance"))
				{
					jo.Call("cancelNotificationAlarms");
				}
			}
		}
	}
}
