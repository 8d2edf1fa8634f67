/*
 * Plain data holders nested in Main for leaderboard entries, a score countdown record, and refund
 * and claimed-refund records. They have only properties and fields, with no methods, so any
 * filling, parsing or checking of them happens elsewhere.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class Main  : MonoBehaviour {  
	
	public class GlobalLeaderboard {
		public string playerIndex { get; set; }
		public string playerID { get; set; }
		public string playerName { get; set; }
		public long playerScore { get; set; }
		public long playerRank { get; set; }
		public long playerLbPos { get; set; }
	}

	public class ScoresGlobal {
		public string globals { get; set; }
		public int days;
		public int hours;
		public int minutes;
		public int pdFlag;
		public string scoreWeek;
		public int lbNo;
	}


	public class FriendLeaderBoard {
		public string playerID { get; set; }
		public string playerName { get; set; }
		public long playerWins { get; set; }
		public long playerKills { get; set; }
		public long playerRank { get; set; }
		public long playerLbNo { get; set; }
		public Texture2D profilePic { get; set; }
	}
	/// <summary>
	/// localRefund and globalRefund are plain strings, not the LocalRefund and GlobalRefund types
	/// below, so turning them into those objects needs a separate step.
	/// </summary>
	public class Refunds {
		public string localRefund { get; set;}
		public string globalRefund { get; set;}
		public string datetime { get; set;}
	}
	public class LocalRefund {
		public string refund_id { get; set; }
		/// <summary>
		/// Amounts and claim flags are stored as strings, so callers must convert them before doing
		/// any arithmetic or true/false tests.
		/// </summary>
		public string refund_amt { get; set; }
		public string refund_type { get; set; }
		public string refund_claimed { get; set; }
	}

	public class GlobalRefund {
		public string refund_id { get; set; }
		public string refund_amt { get; set; }
		public string refund_type { get; set; }
	}

	public class ClaimedRefunds {
		/// <summary>
		/// Both lists start empty rather than null, so callers can add or loop over them at once
		/// unless a list is reassigned.
		/// </summary>
		public List<ClaimedLocalRefund> claimLocalRefund = new List<ClaimedLocalRefund>();
		public List<ClaimedGlobalRefund> claimGlobalRefund = new List<ClaimedGlobalRefund>();
	}
	public class ClaimedLocalRefund {
		public string refund_id { get; set; }
	}
	public class ClaimedGlobalRefund {
		public string refund_id { get; set; }
	}
}
