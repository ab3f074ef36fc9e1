/*
 * Fixed integer codes for live-match room status, leaderboard time range, cloud-save conflict
 * choice, quest and milestone state, and notice placement. Every member has an explicit value, so
 * reordering members keeps their numbers, but changing a value changes what that integer means.
 * Casting an integer with no matching member still gives a value of the enum, just an unnamed one.
 */
using System;
using UnityEngine;


namespace Prime31
{
	public enum GPGRoomUpdateStatus
	{
		/// <summary>
		/// Codes are not in numeric order, and STATUS_OK is the only zero, so a status that was
		/// never set reads as success.
		/// </summary>
		STATUS_OK = 0,
		STATUS_CLIENT_RECONNECT_REQUIRED = 2,
		STATUS_REAL_TIME_CONNECTION_FAILED = 7000,
		STATUS_MULTIPLAYER_DISABLED = 6003,
		STATUS_INTERNAL_ERROR = 1,
		STATUS_IOS_DOESNT_HAVE_THIS = 666
	}
	
	public enum GPGLeaderboardTimeScope
	{
		/// <summary>
		/// No member is zero, so an unset field of this type holds none of the named scopes; -1 is
		/// the explicit unknown marker.
		/// </summary>
		Unknown = -1,
		Today   = 1,
		ThisWeek = 2,
		AllTime = 3
	}
	
	/// <summary>
	/// Numbering starts at 1, so zero matches no policy.
	/// </summary>
	public enum GPGSnapshotConflictPolicy
	{
		/**
		 * Resolves to the version of the snapshot that has the greatest "Played Time" as defined in the snapshot meta data
		 */
		LongestPlaytime          = 1,
	
		LastKnownGood   = 2,
		
		/**
		 * Resolves to the version of the snapshot that has the latest "Last Modified" time as defined in the snapshot meta data
		 */
		MostRecentlyModified      = 3,
		
		/**
		 * Resolves to the version of the snapshot that has the greatest "Progress Value" as defined in the snapshot meta data
		 */
		HighestProgress        = 4
	}
	
	
	public enum GPGQuestMilestoneState
	{
		/// <summary>
		/// This milestone has not been completed.
		/// </summary>
		NotCompleted = 0,

		/// <summary>
		/// This milestone has been completed. You should reward the player, and then mark the milestone as claimed.
		/// </summary>
		CompletedNotClaimed = 1,
	
		/// <summary>
		/// This milestone has been claimed, so no further action is necessary.
		/// </summary>
		Claimed = 2
	}
	
	
	public enum GPGQuestState
	{
		/// <summary>
		/// This quest isn't available yet.
		/// </summary>
		Upcoming = 0,

		/// <summary>
		/// This quest is currently open, and can be completed by the player at any time.
		/// </summary>
		Open = 1,

		/// <summary>
		/// This quest has been accepted by the player, and may have associated milestones.
		/// </summary>
		Accepted = 2,

		/// <summary>
		/// This quest has been completed by the player, and may be in the process of submitting quest milestone progress.
		/// </summary>
		Completed = 3,

		/// <summary>
		/// This quest has expired, and can no longer be completed.  The player did not complete all quest milestones prior to
		/// the expiration time of the quest.
		/// </summary>
		Expired = 4,

		/// <summary>
		/// This quest has failed and cannot be completed.
		/// </summary>
		Failed = 5
	}
	

	public enum GPGToastPlacement
	{
		/// <summary>
		/// Top is zero, so default(GPGToastPlacement) is Top.
		/// </summary>
		Top = 0,
		Bottom = 1,
		Center = 2
	}
}
