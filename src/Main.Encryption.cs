/*
 * Adds Triple DES string encryption and decryption, a percent-style text escape and a check on the
 * offer counters to the partial Main class. Encrypt and Decrypt use the ASCII bytes of the
 * instance's encryptKey and ivKey, so text only round-trips when both strings match. displayOffer
 * reads and resets static win and defeat counters and stores a "SubsTrigger" flag in PlayerPrefs,
 * so the first trigger needs consecutiveTriggers and later ones need subsequentTriggers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using Prime31;
public partial class Main : MonoBehaviour {
	/// <summary>
	/// Any character of txt outside ASCII is lost before encryption, and the result is Base64 text.
	/// </summary>
	public string Encrypt (string txt){
		byte[] KEY = Encoding.ASCII.GetBytes (this.encryptKey);
		byte[] IV = Encoding.ASCII.GetBytes (this.ivKey);
		TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider ();
		des.Key = KEY;
		des.IV = IV;
		byte[] bytes = Encoding.ASCII.GetBytes (txt);
		return Convert.ToBase64String (des.CreateEncryptor ().TransformFinalBlock (bytes, 0, bytes.Length));
	}
	/// <summary>
	/// Runs only when bubblesOn is 0 and sessionCount has reached sessionsBeforeBubbles;
	/// bubblesTriggeredUpon 0 counts wins, 1 counts defeats and 2 counts either, checking defeats
	/// first. With consecutiveTriggers 3 and winCount 3, winCount drops to 0 and SubsTrigger
	/// becomes 1.
	/// </summary>
	public static void displayOffer(){
		if (Main.bubblesOn == 0){
			if (Main.sessionCount >= Main.sessionsBeforeBubbles){
				if (Main.bubblesTriggeredUpon == 0){
					if (PlayerPrefs.GetInt("SubsTrigger", 0) == 0){
						if (Main.winCount >= Main.consecutiveTriggers){
							Main.winCount = 0;
							PlayerPrefs.SetInt("SubsTrigger", 1);
						}
					} else if (Main.winCount >= Main.subsequentTriggers){
						Main.winCount = 0;
					}
				} else if (Main.bubblesTriggeredUpon == 1){
					if (PlayerPrefs.GetInt("SubsTrigger", 0) == 0){
						if (Main.defeatCount >= Main.consecutiveTriggers){
							Main.defeatCount = 0;
							PlayerPrefs.SetInt("SubsTrigger", 1);
						}
					} else if (Main.defeatCount >= Main.subsequentTriggers){
						Main.defeatCount = 0;
					}
				} else if (Main.bubblesTriggeredUpon == 2){
					if (PlayerPrefs.GetInt("SubsTrigger", 0) == 0){
						if (Main.defeatCount >= Main.consecutiveTriggers){
							Main.defeatCount = 0;
							PlayerPrefs.SetInt("SubsTrigger", 1);
						} else if (Main.winCount >= Main.consecutiveTriggers){
							Main.winCount = 0;
							PlayerPrefs.SetInt("SubsTrigger", 1);
						}
					} else if (Main.defeatCount >= Main.subsequentTriggers){
						Main.defeatCount = 0;
					} else if (Main.winCount >= Main.subsequentTriggers){
						Main.winCount = 0;
					}
				}
			}
		}
	}
	public string Decrypt(string textToDecrypt){
		byte[] key = Encoding.ASCII.GetBytes (this.encryptKey);
		byte[] IV = Encoding.ASCII.GetBytes (this.ivKey);
		// Throws FormatException if the input is not valid Base64.
		byte[] inputByteArray = Convert.FromBase64String(textToDecrypt);
		TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
		des.Key = key;
		des.IV = IV;
		return Encoding.ASCII.GetString(des.CreateDecryptor().TransformFinalBlock(inputByteArray, 0, inputByteArray.Length));
	}
	/// <summary>
	/// Letters, digits and * + - . / @ _ pass through unchanged. Other codes below 256 become %XX,
	/// and higher codes become %uXXXX; for example, a space (32) becomes %20 and the euro sign
	/// (8364) becomes %u20AC.
	/// </summary>
	public static string escape(string str){
		string hexDigits = "0123456789ABCDEF";
		int length = str.Length;
		StringBuilder stringBuilder = new StringBuilder (length * 2);
		int i = -1;
		while (++i < length){
			char c = str [i];
			int code = c;
			bool plain = (code >= 65 && code <= 90) || (code >= 97 && code <= 122) 
			    || (code >= 48 && code <= 57);

			if (!plain){
				switch (c) {
				case '*':
				case '+':
				case '-':
				case '.':
				case '/':
				case '@':
				case '_':
					plain = true;
					break;
				}
			}

			if (!plain){
				stringBuilder.Append ('%');
				if (code < 256){
					stringBuilder.Append (hexDigits [code / 16]);
					// The last hex digit goes into c, so the shared Append after this block writes
					// it.
					c = hexDigits [code % 16];
				}
				else {
					stringBuilder.Append ('u');
					stringBuilder.Append (hexDigits [(code >> 12) % 16]);
					stringBuilder.Append (hexDigits [(code >> 8) % 16]);
					stringBuilder.Append (hexDigits [(code >> 4) % 16]);
					c = hexDigits [code % 16];
				}
			}
			stringBuilder.Append (c);
		}
		return stringBuilder.ToString ();
	}
	private void getGameConfig (){
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
	}
}
