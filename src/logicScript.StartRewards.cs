/*
 * Runs the main menu's start-up and its pop-up flow: it fills the top bar and a three-row weekly
 * friends board, offers pending refund rewards, and then shows a league promotion or demotion
 * notice. checkForReward picks one pending refund, local list first and global list second, and
 * stores its id, type, amount, index and scope in fields. handleOkForReward reads those fields to
 * credit the player and record the claim as JSON in PlayerPrefs. It then calls checkForReward
 * again, so rewards are offered one at a time until none remain. Only when no reward panel is open
 * does checkForPromotion run, and handleOkForPromotion saves the shown league and week and then
 * moves on to the daily bonus.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using ArabicSupport;
using Prime31;
using UnityEngine.UI;
using XMLParse;


public partial class logicScript : MonoBehaviour {

	/// <summary>
	/// Set by checkForReward when a pending refund is chosen and read later by handleOkForReward,
	/// so the OK handler must only run after a reward has been picked. The type is a string code
	/// from "0" to "6", and the amount is kept as text and parsed only when needed.
	/// </summary>
	private	string		reward_id;
	private	string		reward_type;
	private	string		reward_amt;

	// Use this for initialization
	void Start () {
		// Setting the time scale to 1 makes this scene run at normal speed even if an earlier
		// scene left time scaled or paused.
		ResolutionSetup ();
		Application.targetFrameRate = 40;

		Time.timeScale = 1;

		// The top bar shows the stored totals as they are at scene start; handleOkForReward
		// changes the totals but leaves these three texts untouched.
		topBarCurrencyText.text = Main.GetTotalCash ().ToString();
		topBarPillsText.text	= Main.GetTotalPills ().ToString();
		topBarCoinsText.text	= Main.GetTotalCoins ().ToString();
		
		UpgradeTimers.initUpgradePrefs ();
		updateExclamations ();
		fbLeaderboardcv.gameObject.SetActive (false);
		// Integer Random.Range excludes its upper bound, so this gives a value from 0 to 9.
		thermalOrBeta = UnityEngine.Random.Range (0, 10);
		// languageTag keeps every "language" element of the parsed profanity list for later use by
		// this class.
		profanityTags = XML.parseXmlResourceTag ("ProfanityMasterList");
		languageTag	= profanityTags.allInside ("language");
	}

	/// <summary>
	/// Fills three leaderboard rows from the weekly friends list, placed around the player's own
	/// entry, but only when an FB_ID is stored. The stored id is decrypted and matched against each
	/// entry; if no entry matches, localIndex stays 0 and the top of the board is shown.
	/// </summary>
	private	void loadFriends () {
		if (UnityEngine.PlayerPrefs.HasKey ("FB_ID")) {
			friend1.SetActive (true);
			friend2.SetActive (true);
			friend3.SetActive (true);
			fbConnectButton.SetActive (false);
			if (mainScriptRef.lstFriendsWeekly != null && mainScriptRef.lstFriendsWeekly.Count > 0) {
				int	localIndex = 0;
				string	fbID = mainScriptRef.Decrypt (PlayerPrefs.GetString ("FB_ID"));
				for (int k = 0; k < mainScriptRef.lstFriendsWeekly.Count; k++) {
					// Player ids in the list are URI-escaped, so they are unescaped before being
					// compared with the decrypted stored id.
					string	fetchedFBID = System.Uri.UnescapeDataString (mainScriptRef.lstFriendsWeekly[k].playerID);
					if (fetchedFBID.Equals (fbID)) {
						localIndex = k;
						break;
					}
				}
				// Player on top, not on the board, or a list too short for a window: show the
				// top of the board. The Count checks keep short lists from indexing past the end.
				if (localIndex == 0 || mainScriptRef.lstFriendsWeekly.Count < 3) {
					localIndex = 0;
					name1.text	= mainScriptRef.lstFriendsWeekly[localIndex].playerName;
					wins1.text	= "" + mainScriptRef.lstFriendsWeekly[localIndex].playerWins;
					rank1.text	= "1";
					if (mainScriptRef.lstFriendsWeekly[localIndex].profilePic != null) {
						image1.texture	= mainScriptRef.lstFriendsWeekly[localIndex].profilePic;
					}
					if (mainScriptRef.lstFriendsWeekly.Count > 1) {
						name2.text	= mainScriptRef.lstFriendsWeekly[localIndex + 1].playerName;
						wins2.text	= "" + mainScriptRef.lstFriendsWeekly[localIndex + 1].playerWins;
						rank2.text	= "2";
						if (mainScriptRef.lstFriendsWeekly[localIndex + 1].profilePic != null) {
							image2.texture	= mainScriptRef.lstFriendsWeekly[localIndex + 1].profilePic;
						}
					}
					if (mainScriptRef.lstFriendsWeekly.Count > 2) {
						name3.text	= mainScriptRef.lstFriendsWeekly[localIndex + 2].playerName;
						wins3.text	= "" + mainScriptRef.lstFriendsWeekly[localIndex + 2].playerWins;
						rank3.text	= "3";
						if (mainScriptRef.lstFriendsWeekly[localIndex + 2].profilePic != null) {
							image3.texture	= mainScriptRef.lstFriendsWeekly[localIndex + 2].profilePic;
						}
					}
				} else if (localIndex == (mainScriptRef.lstFriendsWeekly.Count - 1)) {
					name1.text	= mainScriptRef.lstFriendsWeekly[localIndex - 2].playerName;
					wins1.text	= "" + mainScriptRef.lstFriendsWeekly[localIndex - 2].playerWins;
					rank1.text	= "" + (localIndex - 1);
					if (mainScriptRef.lstFriendsWeekly[localIndex - 2].profilePic != null) {
						image1.texture	= mainScriptRef.lstFriendsWeekly[localIndex - 2].profilePic;
					}
					name2.text	= mainScriptRef.lstFriendsWeekly[localIndex - 1].playerName;
					wins2.text	= "" + mainScriptRef.lstFriendsWeekly[localIndex - 1].playerWins;
					rank2.text	= "" + (localIndex);
					if (mainScriptRef.lstFriendsWeekly[localIndex - 1].profilePic != null) {
						image2.texture	= mainScriptRef.lstFriendsWeekly[localIndex - 1].profilePic;
					}
					name3.text	= mainScriptRef.lstFriendsWeekly[localIndex].playerName;
					wins3.text	= "" + mainScriptRef.lstFriendsWeekly[localIndex].playerWins;
					rank3.text	= "" + (localIndex + 1);
					if (mainScriptRef.lstFriendsWeekly[localIndex].profilePic != null) {
						image3.texture	= mainScriptRef.lstFriendsWeekly[localIndex].profilePic;
					}
				} else {
					name1.text	= mainScriptRef.lstFriendsWeekly[localIndex - 1].playerName;
					wins1.text	= "" + mainScriptRef.lstFriendsWeekly[localIndex - 1].playerWins;
					rank1.text	= "" + (localIndex);
					if (mainScriptRef.lstFriendsWeekly[localIndex - 1].profilePic != null) {
						image1.texture	= mainScriptRef.lstFriendsWeekly[localIndex - 1].profilePic;
					}
					name2.text	= mainScriptRef.lstFriendsWeekly[localIndex].playerName;
					wins2.text	= "" + mainScriptRef.lstFriendsWeekly[localIndex].playerWins;
					rank2.text	= "" + (localIndex + 1);
					if (mainScriptRef.lstFriendsWeekly[localIndex].profilePic != null) {
						image2.texture	= mainScriptRef.lstFriendsWeekly[localIndex].profilePic;
					}
					name3.text	= mainScriptRef.lstFriendsWeekly[localIndex + 1].playerName;
					wins3.text	= "" + mainScriptRef.lstFriendsWeekly[localIndex + 1].playerWins;
					rank3.text	= "" + (localIndex + 2);
					if (mainScriptRef.lstFriendsWeekly[localIndex + 1].profilePic != null) {
						image3.texture	= mainScriptRef.lstFriendsWeekly[localIndex + 1].profilePic;
					}
				}
			}
		}
		else {
			// With no stored FB_ID the rows are hidden and the connect button is shown; the
			// activeSelf checks skip SetActive calls that would change nothing.
			if (friend1.activeSelf) {
				friend1.SetActive (false);
				friend2.SetActive (false);
				friend3.SetActive (false);
			}
			if (!fbConnectButton.activeSelf) {
				fbConnectButton.SetActive (true);
			}
		}
	}
	
	/// <summary>
	/// Looks for one refund to offer, searching the local refund list before the global one, and
	/// fills the reward fields and panel for it. If no panel ends up open, it goes on to the
	/// promotion check.
	/// </summary>
	void	checkForReward () {
		if (mainScriptRef.localRefund != null && mainScriptRef.localRefund.Count > 0) {
			for (int i = 0; i < mainScriptRef.localRefund.Count; i++) {
				// Before testing an entry, its refund_claimed is set to "1" in place when its id
				// already appears in the claimed local list. This keeps refunds claimed in an
				// earlier session from being offered again.
				if (mainScriptRef.claimedLocalRefund != null) {
					for (int j = 0; j < mainScriptRef.claimedLocalRefund.Count; j++) {
						if (mainScriptRef.localRefund[i].refund_id.Equals (mainScriptRef.claimedLocalRefund[j].refund_id)) {
							mainScriptRef.localRefund[i].refund_claimed = "1";
						}
					}
				}
				// Only entries still marked "0" are offered; the break after the switch stops the
				// scan at the first one, so a single call handles at most one local refund.
				if (mainScriptRef.localRefund[i].refund_claimed.Equals ("0")) {
					//Show Reward
					reward_id	= mainScriptRef.localRefund[i].refund_id;
					reward_type	= mainScriptRef.localRefund[i].refund_type;
					reward_amt	= mainScriptRef.localRefund[i].refund_amt;
					// rewardLink is the entry's index in localRefund and rewardScope 1 means
					// local; handleOkForReward uses both to mark this exact entry and record its
					// claim.
					rewardLink	= i;
					rewardScope	= 1;

					switch (reward_type) {
						case "0":
							//Pills
							pillsIcon.SetActive (true);
							coinsIcon.SetActive (false);
							goldIcon.SetActive (false);
							energyIcon.SetActive (false);
							rankIcon.SetActive (false);
							rewardText.text = reward_amt + " " + I2.Loc.ScriptLocalization.Pills + ".";
							rewardCanvas.gameObject.SetActive (true);
							break;
						case "1":
							//Coins
							pillsIcon.SetActive (false);
							coinsIcon.SetActive (true);
							goldIcon.SetActive (false);
							rankIcon.SetActive (false);
							energyIcon.SetActive (false);
							rewardText.text = reward_amt + " " + I2.Loc.ScriptLocalization.Coins + ".";
							rewardCanvas.gameObject.SetActive (true);
							break;
						case "2":
							//Gold
							pillsIcon.SetActive (false);
							coinsIcon.SetActive (false);
							goldIcon.SetActive (true);
							energyIcon.SetActive (false);
							rankIcon.SetActive (false);
							rewardText.text = reward_amt + " " + I2.Loc.ScriptLocalization.Gold + ".";
							rewardCanvas.gameObject.SetActive (true);
							break;
						case "3":
							//Energy
							pillsIcon.SetActive (false);
							coinsIcon.SetActive (false);
							goldIcon.SetActive (false);
							energyIcon.SetActive (true);
							rankIcon.SetActive (false);
							rewardText.text = reward_amt + " Energy.";
							rewardCanvas.gameObject.SetActive (true);
							break;
						case "4":
							//Rank
							pillsIcon.SetActive (false);
							coinsIcon.SetActive (false);
							goldIcon.SetActive (false);
							energyIcon.SetActive (false);
							int	rank;
							// int.TryParse sets rank to 0 when the amount is not a number, so such
							// a reward shows the first rank texture and name.
							int.TryParse (reward_amt, out rank);
							if (rank >= 0 && rank < rankTextures.Length) {
								rankIcon.GetComponent <RawImage>().color = Color.white;
								rankIcon.GetComponent <RawImage>().texture = rankTextures [rank];
								rankIcon.SetActive (true);
								rewardText.text = I2.Loc.ScriptLocalization.the + " " + Main.achievements.LevelNames [rank] + " " + I2.Loc.ScriptLocalization.Rank + ".";
							} else {
								rankIcon.GetComponent <RawImage>().color = Color.white;
								rankIcon.GetComponent <RawImage>().texture = rankTextures [0];
								rankIcon.SetActive (true);
								rewardText.text = I2.Loc.ScriptLocalization.aProfileReset;
							}
							rewardCanvas.gameObject.SetActive (true);
							break;
						// A profile reset is applied at once, with no panel and no OK. Its claim
						// is added to the list and written to PlayerPrefs before the scene
						// changes, so the same reset is not offered again on the next load.
						case "5":
							//Reset Profile
							mainScriptRef.resetProfile ();
							RestoreResetProfile ();
							mainScriptRef.localRefund[rewardLink].refund_claimed	= "1";
							Main.ClaimedLocalRefund claimedLocalRefundRow	= new Main.ClaimedLocalRefund ();
							claimedLocalRefundRow.refund_id = reward_id;
							mainScriptRef.claimedLocalRefund.Add (claimedLocalRefundRow);
							UnityEngine.PlayerPrefs.SetString ("ClaimedLocalRefunds", Json.jsonEncode (mainScriptRef.claimedLocalRefund));
							mainScriptRef.saveProfileForRestore ();
							loadingCanvas.gameObject.SetActive (true);
							mainScriptRef.SetSinglePlayer (true);
							// Scene objects are destroyed, unused assets unloaded and a garbage
							// collection forced before the loading scene is requested, with
							// LoadManager told to go on to "MultiPlayer".
							DestroyAllObjectsInScene ();
						    Resources.UnloadUnusedAssets();
						    GC.Collect();
							LoadManager.sceneToLoad = "MultiPlayer";
							Application.LoadLevel ("LoadingScene");
							break;
						// A name change is also applied straight away: the amount field carries
						// the new name, which is written to PlayerPrefs, and the claim is
						// recorded. Because no panel is opened, the global check and the promotion
						// check below still run in this same call.
						case "6":
							//Change Name
							Debug.Log ("Inside changing Name :" + PlayerPrefs.GetString ("PlayerName") + "::" + reward_amt);
							mainScriptRef.localRefund[rewardLink].refund_claimed	= "1";
							Main.ClaimedLocalRefund claimedLocalRefundRow2	= new Main.ClaimedLocalRefund ();
							claimedLocalRefundRow2.refund_id = reward_id;
							Debug.Log ("Setting PlayerName here from local refund:" + reward_amt);
							UnityEngine.PlayerPrefs.SetString ("PlayerName", reward_amt);
							mainScriptRef.claimedLocalRefund.Add (claimedLocalRefundRow2);
							UnityEngine.PlayerPrefs.SetString ("ClaimedLocalRefunds", Json.jsonEncode (mainScriptRef.claimedLocalRefund));
							mainScriptRef.saveProfileForRestore ();
							break;
						}
					// Leaves the outer loop over localRefund, not just the switch, so later local
					// refunds wait for the next call.
					break;
				}
			}
		}
		// Global refunds are looked at only when no local reward panel is open, so two rewards
		// never share the panel.
		if (!rewardCanvas.gameObject.activeSelf && mainScriptRef.globalRefund != null && mainScriptRef.globalRefund.Count > 0) {
			for (int i = 0; i < mainScriptRef.globalRefund.Count; i++) {
				if (mainScriptRef.claimedGlobalRefund != null) {
					// An empty claimed list means this global refund, the first in the list,
					// cannot have been claimed, so it is shown at once and the loop stops.
					if (mainScriptRef.claimedGlobalRefund.Count == 0) {
						reward_id	= mainScriptRef.globalRefund[i].refund_id;
						reward_type	= mainScriptRef.globalRefund[i].refund_type;
						reward_amt	= mainScriptRef.globalRefund[i].refund_amt;
						rewardLink = i;
						// Scope 2 tells handleOkForReward to record the claim in the global
						// claimed list instead of the local one.
						rewardScope	= 2;
						//Show Reward
						switch (reward_type) {
							case "0":
								//Pills
								pillsIcon.SetActive (true);
								coinsIcon.SetActive (false);
								goldIcon.SetActive (false);
								energyIcon.SetActive (false);
								rankIcon.SetActive (false);
								rewardText.text = reward_amt + " " + I2.Loc.ScriptLocalization.Pills + ".";
								break;
							case "1":
								//Coins
								pillsIcon.SetActive (false);
								coinsIcon.SetActive (true);
								goldIcon.SetActive (false);
								energyIcon.SetActive (false);
								rankIcon.SetActive (false);
								rewardText.text = reward_amt + " " + I2.Loc.ScriptLocalization.Coins + ".";
								break;
							case "2":
								//Gold
								pillsIcon.SetActive (false);
								coinsIcon.SetActive (false);
								goldIcon.SetActive (true);
								energyIcon.SetActive (false);
								rankIcon.SetActive (false);
								rewardText.text = reward_amt + " " + I2.Loc.ScriptLocalization.Gold + ".";
								break;
							case "3":
								//Energy
								pillsIcon.SetActive (false);
								coinsIcon.SetActive (false);
								goldIcon.SetActive (false);
								energyIcon.SetActive (true);
								rankIcon.SetActive (false);
								rewardText.text = reward_amt + " Energy.";
								break;
							case "4":
								//Rank
								pillsIcon.SetActive (false);
								coinsIcon.SetActive (false);
								goldIcon.SetActive (false);
								energyIcon.SetActive (false);
								int	rank;
								int.TryParse (reward_amt, out rank);
								if (rank >= 0 && rank < rankTextures.Length) {
									rankIcon.GetComponent <RawImage>().color = Color.white;
									rankIcon.GetComponent <RawImage>().texture = rankTextures [rank];
									rankIcon.SetActive (true);
									rewardText.text = "the " + Main.achievements.LevelNames [rank] + " " + I2.Loc.ScriptLocalization.Rank + ".";
								}
								break;
							}
						rewardCanvas.gameObject.SetActive (true);
						break;
					}
					// claimedFlag goes up once for each claimed entry whose id differs. When every
					// claimed entry differs, it reaches the claimed list's Count and the refund is
					// treated as unclaimed. Example: three claimed ids, none matching, give
					// claimedFlag 3, which equals Count 3.
					int	claimedFlag	= 0;
					for (int j = 0; j < mainScriptRef.claimedGlobalRefund.Count; j++) {
						if (mainScriptRef.globalRefund[i].refund_id.Equals (mainScriptRef.claimedGlobalRefund[j].refund_id)) {
							claimedFlag	= i;
							break;
						}
						claimedFlag++;
					}
					if (claimedFlag == mainScriptRef.claimedGlobalRefund.Count) {
						//Show Reward
						reward_id	= mainScriptRef.globalRefund[i].refund_id;
						reward_type	= mainScriptRef.globalRefund[i].refund_type;
						reward_amt	= mainScriptRef.globalRefund[i].refund_amt;
						rewardLink = i;
						rewardScope	= 2;
						switch (reward_type) {
							case "0":
								//Pills
								pillsIcon.SetActive (true);
								coinsIcon.SetActive (false);
								goldIcon.SetActive (false);
								energyIcon.SetActive (false);
								rankIcon.SetActive (false);
								rewardText.text = reward_amt + " " + I2.Loc.ScriptLocalization.Pills + ".";
								break;
							case "1":
								//Coins
								pillsIcon.SetActive (false);
								coinsIcon.SetActive (true);
								goldIcon.SetActive (false);
								energyIcon.SetActive (false);
								rankIcon.SetActive (false);
								rewardText.text = reward_amt + " " + I2.Loc.ScriptLocalization.Coins + ".";
								break;
							case "2":
								//Gold
								pillsIcon.SetActive (false);
								coinsIcon.SetActive (false);
								goldIcon.SetActive (true);
								energyIcon.SetActive (false);
								rankIcon.SetActive (false);
								rewardText.text = reward_amt + " " + I2.Loc.ScriptLocalization.Gold + ".";
								break;
							case "3":
								//Energy
								pillsIcon.SetActive (false);
								coinsIcon.SetActive (false);
								goldIcon.SetActive (false);
								energyIcon.SetActive (true);
								rankIcon.SetActive (false);
								rewardText.text = reward_amt + " Energy.";
								break;
							case "4":
								//Rank
								pillsIcon.SetActive (false);
								coinsIcon.SetActive (false);
								goldIcon.SetActive (false);
								energyIcon.SetActive (false);
								int	rank;
								int.TryParse (reward_amt, out rank);
								if (rank >= 0 && rank < rankTextures.Length) {
									rankIcon.GetComponent <RawImage>().color = Color.white;
									rankIcon.GetComponent <RawImage>().texture = rankTextures [rank];
									rankIcon.SetActive (true);
									rewardText.text = "the " + Main.achievements.LevelNames [rank] + " " + I2.Loc.ScriptLocalization.Rank + ".";
								}
								break;
							}
						rewardCanvas.gameObject.SetActive (true);
						break;
					}
				} else {
					//Show Reward
					reward_id	= mainScriptRef.globalRefund[i].refund_id;
					reward_type	= mainScriptRef.globalRefund[i].refund_type;
					reward_amt	= mainScriptRef.globalRefund[i].refund_amt;
					rewardLink = i;
					rewardScope	= 2;
					switch (reward_type) {
						case "0":
							//Pills
							pillsIcon.SetActive (true);
							coinsIcon.SetActive (false);
							goldIcon.SetActive (false);
							energyIcon.SetActive (false);
							rankIcon.SetActive (false);
							rewardText.text = reward_amt + " " + I2.Loc.ScriptLocalization.Pills + ".";
							break;
						case "1":
							//Coins
							pillsIcon.SetActive (false);
							coinsIcon.SetActive (true);
							goldIcon.SetActive (false);
							energyIcon.SetActive (false);
							rankIcon.SetActive (false);
							rewardText.text = reward_amt + " " + I2.Loc.ScriptLocalization.Coins + ".";
							break;
						case "2":
							//Gold
							pillsIcon.SetActive (false);
							coinsIcon.SetActive (false);
							goldIcon.SetActive (true);
							energyIcon.SetActive (false);
							rankIcon.SetActive (false);
							rewardText.text = reward_amt + " " + I2.Loc.ScriptLocalization.Gold + ".";
							break;
						case "3":
							//Energy
							pillsIcon.SetActive (false);
							coinsIcon.SetActive (false);
							goldIcon.SetActive (false);
							energyIcon.SetActive (true);
							rankIcon.SetActive (false);
							rewardText.text = reward_amt + " Energy.";
							break;
						case "4":
							//Rank
							pillsIcon.SetActive (false);
							coinsIcon.SetActive (false);
							goldIcon.SetActive (false);
							energyIcon.SetActive (true);
							int	rank;
							int.TryParse (reward_amt, out rank);
							if (rank >= 0 && rank < rankTextures.Length) {
								rankIcon.GetComponent <RawImage>().color = Color.white;
								rankIcon.GetComponent <RawImage>().texture = rankTextures [rank];
								rankIcon.SetActive (true);
								rewardText.text = "the " + Main.achievements.LevelNames [rank] + " " + I2.Loc.ScriptLocalization.Rank + ".";
							}
							break;
						}
					rewardCanvas.gameObject.SetActive (true);
				}
			}
		}
		// The promotion notice is checked only when no reward panel is open, so the two pop-ups
		// are never shown together.
		if (!rewardCanvas.gameObject.activeSelf) {
			checkForPromotion ();
		}
	}
	/// <summary>
	/// Applies the reward chosen by checkForReward, records its claim, and offers the next pending
	/// reward. The amount is parsed with TryParse, so text that is not a number credits 0. Each
	/// currency pop flies from the reward text to a point 50 units left of the matching top bar
	/// counter.
	/// </summary>
	public	void	handleOkForReward () {
		int	amt;
		int.TryParse (reward_amt, out amt);
		switch (reward_type) {
			case "0":
				//Pills
				Vector3	posTo	= topBarPillsText.transform.position;
				posTo.x = posTo.x - 50;
				feedbackTextPops.triggerPills (rewardText.transform.position, posTo, amt);
				Main.SetTotalPills( Main.GetTotalPills() + amt );
				break;
			case "1":
				//Coins
				posTo	= topBarCoinsText.transform.position;
				posTo.x = posTo.x - 50;
				feedbackTextPops.triggerCoins (rewardText.transform.position, posTo, amt);
				Main.SetTotalCoins(Main.GetTotalCoins() + amt);
				Main.playerStats.SetTotalEarningsSoft( Main.playerStats.GetTotalEarningsSoft() + amt );
				break;
			case "2":
				//Gold
				posTo	= topBarCurrencyText.transform.position;
				posTo.x = posTo.x - 50;
				feedbackTextPops.triggerGold (rewardText.transform.position, posTo, amt);
				Main.SetTotalCash( Main.GetTotalCash() + amt);
				Main.playerStats.SetTotalEarningsPremium( Main.playerStats.GetTotalEarningsPremium() + amt );
				break;
			case "3":
				//Energy
				if (Main.fuelCount <= Main.MAX_FUEL_COUNT) {
					if (Main.fuelCount + amt <= Main.MAX_FUEL_COUNT) {
						Main.fuelCount = Main.fuelCount + amt;
					} else {
						Main.fuelCount = Main.MAX_FUEL_COUNT;
					}
					posTo	= topBarEnergyRemainingText.transform.position;
					posTo.x = posTo.x - 50;
					feedbackTextPops.triggerEnergy (rewardText.transform.position, posTo, amt);
					PlayerPrefs.SetInt("TotalFuel", Main.fuelCount);
					// When no usable LastFuelTime is saved (length 1 or less), the current UTC
					// time is saved there and in Main._lastSavedTime.
					if (PlayerPrefs.GetString ("LastFuelTime").Length <= 1) {
						PlayerPrefs.SetString ("LastFuelTime", DateTime.UtcNow.ToString());
						Main._lastSavedTime = DateTime.UtcNow;
					}
					topBarEnergyRemainingText.text = Main.fuelCount.ToString() + "/" + Main.MAX_FUEL_COUNT.ToString();
				}
				break;
			case "4":
				//Rank
				if (amt >= 0 && amt < rankTextures.Length) {
					Main.achievements.levelNumber = amt;
					PlayerPrefs.SetInt ("levelNumber", Main.achievements.levelNumber);
					topBarRankIconTexture.GetComponent<RawImage> ().texture	= rankTextures [Main.achievements.levelNumber];
				}
				break;
			}

		// Scope 1 marks the local entry as claimed and adds its id to the claimed local list.
		// Scope 2 adds the id to the claimed global list. Either way the list is saved to
		// PlayerPrefs as JSON and the panel is closed.
		if (rewardScope == 1) {
			mainScriptRef.localRefund[rewardLink].refund_claimed	= "1";
			Main.ClaimedLocalRefund claimedLocalRefundRow	= new Main.ClaimedLocalRefund ();
			claimedLocalRefundRow.refund_id = reward_id;
			mainScriptRef.claimedLocalRefund.Add (claimedLocalRefundRow);
			UnityEngine.PlayerPrefs.SetString ("ClaimedLocalRefunds", Json.jsonEncode (mainScriptRef.claimedLocalRefund));
			rewardCanvas.gameObject.SetActive (false);
		}else if (rewardScope == 2) {
			Main.ClaimedGlobalRefund claimedGlobalRefundRow	= new Main.ClaimedGlobalRefund ();
			claimedGlobalRefundRow.refund_id	= reward_id;
			mainScriptRef.claimedGlobalRefund.Add (claimedGlobalRefundRow);
			UnityEngine.PlayerPrefs.SetString ("ClaimedGlobalRefunds", Json.jsonEncode (mainScriptRef.claimedGlobalRefund));
			rewardCanvas.gameObject.SetActive (false);
		}
		// Because the reward just taken is now in a claimed list, this call skips it and offers
		// the next pending refund, if any. This chains the rewards one per OK press.
		checkForReward ();
		// checkForReward has already run the promotion check when it opened no panel; this second
		// call does nothing new once the promotion canvas is active, since checkForPromotion
		// requires it to be hidden.
		if (!rewardCanvas.gameObject.activeSelf) {
			checkForPromotion ();
		}
	}

	/// <summary>
	/// After a profile reset, the top bar rank icon is set again from the current level number, and
	/// checkForStars is then called.
	/// </summary>
	private	void	RestoreResetProfile () {
		topBarRankIconTexture.GetComponent<RawImage> ().texture	= rankTextures [Main.achievements.levelNumber];
		checkForStars ();
	}

	/// <summary>
	/// Shows a league change only when promotionFlag is 0, StoredProfile2 is not 1, the canvas is
	/// closed, and the saved week differs from Main.promotionScoreWeek. A saved league number
	/// (default 9) below the current one means demotion, and above it means promotion, since 9 maps
	/// to Bronze III and 1 to Gold I. Example: saved 5 and current 7 give a demotion notice naming
	/// Bronze I.
	/// </summary>
	private	void	checkForPromotion () {

		if (Main.promotionFlag == 0 && PlayerPrefs.GetInt("StoredProfile2", 0) != 1 && !promotionCanvas.gameObject.activeSelf && !PlayerPrefs.GetString("PromotionScoreWeek", "0").Equals (Main.promotionScoreWeek)) {
			if (PlayerPrefs.GetInt("PromotionLBNo", 9) < Main.leaderBoardNo) {
				//Demotion
				promotionText.GetComponent <Text>().text		= I2.Loc.ScriptLocalization.Demotion;
				promotionDescText.GetComponent <Text>().text	= I2.Loc.ScriptLocalization.You_have_been_demoted_to;
				// The icon child index is 9 minus the league number, so 9 maps to child 0 and 1
				// maps to child 8. A league number outside 1 to 9 sets no name or icon, but the
				// canvas still opens.
				switch (Main.leaderBoardNo) {
				case 9:
					promotionLeagueName.GetComponent <Text>().text = I2.Loc.ScriptLocalization.Bronze + " III";
					promotionIcons.transform.GetChild (0).gameObject.SetActive (true);
					break;
				case 8:
					promotionLeagueName.GetComponent <Text>().text = I2.Loc.ScriptLocalization.Bronze + " II";
					promotionIcons.transform.GetChild (1).gameObject.SetActive (true);
					break;
				case 7:
					promotionLeagueName.GetComponent <Text>().text = I2.Loc.ScriptLocalization.Bronze + " I";
					promotionIcons.transform.GetChild (2).gameObject.SetActive (true);
					break;
				case 6:
					promotionLeagueName.GetComponent <Text>().text = I2.Loc.ScriptLocalization.Silver + " III";
					promotionIcons.transform.GetChild (3).gameObject.SetActive (true);
					break;
				case 5:
					promotionLeagueName.GetComponent <Text>().text = I2.Loc.ScriptLocalization.Silver + " II";
					promotionIcons.transform.GetChild (4).gameObject.SetActive (true);
					break;
				case 4:
					promotionLeagueName.GetComponent <Text>().text = I2.Loc.ScriptLocalization.Silver + " I";
					promotionIcons.transform.GetChild (5).gameObject.SetActive (true);
					break;
				case 3:
					promotionLeagueName.GetComponent <Text>().text = I2.Loc.ScriptLocalization.Gold + " III";
					promotionIcons.transform.GetChild (6).gameObject.SetActive (true);
					break;
				case 2:
					promotionLeagueName.GetComponent <Text>().text = I2.Loc.ScriptLocalization.Gold + "II";
					promotionIcons.transform.GetChild (7).gameObject.SetActive (true);
					break;
				case 1:
					promotionLeagueName.GetComponent <Text>().text = I2.Loc.ScriptLocalization.Gold + " I";
					promotionIcons.transform.GetChild (8).gameObject.SetActive (true);
					break;
				}
				promotionCanvas.gameObject.SetActive (true);
			}else if (PlayerPrefs.GetInt("PromotionLBNo", 9) > Main.leaderBoardNo) {
				//Promotion
				promotionText.GetComponent <Text>().text		= I2.Loc.ScriptLocalization.PromotionText;
				promotionDescText.GetComponent <Text>().text	= I2.Loc.ScriptLocalization.PromotionOfferText;
				switch (Main.leaderBoardNo) {
				case 9:
					promotionLeagueName.GetComponent <Text>().text = I2.Loc.ScriptLocalization.Bronze + " III";
					promotionIcons.transform.GetChild (0).gameObject.SetActive (true);
					break;
				case 8:
					promotionLeagueName.GetComponent <Text>().text = I2.Loc.ScriptLocalization.Bronze + " II";
					promotionIcons.transform.GetChild (1).gameObject.SetActive (true);
					break;
				case 7:
					promotionLeagueName.GetComponent <Text>().text = I2.Loc.ScriptLocalization.Bronze + " I";
					promotionIcons.transform.GetChild (2).gameObject.SetActive (true);
					break;
				case 6:
					promotionLeagueName.GetComponent <Text>().text = I2.Loc.ScriptLocalization.Silver + " III";
					promotionIcons.transform.GetChild (3).gameObject.SetActive (true);
					break;
				case 5:
					promotionLeagueName.GetComponent <Text>().text = I2.Loc.ScriptLocalization.Silver + " II";
					promotionIcons.transform.GetChild (4).gameObject.SetActive (true);
					break;
				case 4:
					promotionLeagueName.GetComponent <Text>().text = I2.Loc.ScriptLocalization.Silver + " I";
					promotionIcons.transform.GetChild (5).gameObject.SetActive (true);
					break;
				case 3:
					promotionLeagueName.GetComponent <Text>().text = I2.Loc.ScriptLocalization.Gold + " III";
					promotionIcons.transform.GetChild (6).gameObject.SetActive (true);
					break;
				case 2:
					promotionLeagueName.GetComponent <Text>().text = I2.Loc.ScriptLocalization.Gold + " II";
					promotionIcons.transform.GetChild (7).gameObject.SetActive (true);
					break;
				case 1:
					promotionLeagueName.GetComponent <Text>().text = I2.Loc.ScriptLocalization.Gold + " I";
					promotionIcons.transform.GetChild (8).gameObject.SetActive (true);
					break;
				}
				promotionCanvas.gameObject.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Saves the current league and week so the same notice is not shown again until one of them
	/// changes. Setting promotionFlag to 1 stops any further check while it stays set, and the
	/// daily bonus check runs only after the notice is closed.
	/// </summary>
	public	void	handleOkForPromotion () {
		PlayerPrefs.SetInt ("PromotionLBNo", Main.leaderBoardNo);
		PlayerPrefs.SetString ("PromotionScoreWeek", Main.promotionScoreWeek);
		Main.promotionFlag	= 1;
		promotionCanvas.gameObject.SetActive (false);	
		Main.checkDailyBonus ();
	}
}
