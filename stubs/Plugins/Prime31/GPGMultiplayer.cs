// Stand-in for Prime31's Google Play Game Services real-time multiplayer: GPGMultiplayer,
// GPGMultiplayerManager (its events), GPGRoom, GPGRoomUpdateStatus, GPGMultiplayerParticipant.
// Rooms go through the stand-in server's relay (GPGRelay) when the environment variable GAME_SERVER_URL is
// set. Without it, createRoomProgrammatically reports on the next frame that the room could not be
// created, and messages go nowhere.
// Events are plain static delegates; the relay, which runs on another thread, hands its reports to
// GPGMultiplayerManager.post, which raises them on the next frame. Engine.Reset drops the handlers.
using System;
using UnityEngine;

namespace Prime31
{
	public enum GPGRoomUpdateStatus
	{
		STATUS_OK = 0,
		STATUS_INTERNAL_ERROR = 1,
		STATUS_REAL_TIME_CONNECTION_FAILED = 7000
	}

	public class GPGRoom
	{
		public bool hasData;
		public string statusString = "";
		public int autoMatchWaitEstimateSeconds = -1;
	}

	public class GPGMultiplayerParticipant
	{
	}

	public static class GPGMultiplayer
	{
		/// <summary>The relay at GAME_SERVER_URL if set, else null: no rooms.</summary>
		static GPGRelay service { get { return GPGRelay.FromEnvironment(); } }

		public static void createRoomProgrammatically(int minAutoMatchPlayers, int maxAutoMatchPlayers, long exclusiveBitMask, int variant)
		{
			GPGRelay s = service;
			if (s != null) {
				s.createRoom(minAutoMatchPlayers, maxAutoMatchPlayers, exclusiveBitMask, variant);
				return;
			}
			PluginLoop.Later(() => {
				if (GPGMultiplayerManager.onRoomCreatedEvent != null)
					GPGMultiplayerManager.onRoomCreatedEvent(new GPGRoom { statusString = "could not connect: no room service" }, GPGRoomUpdateStatus.STATUS_REAL_TIME_CONNECTION_FAILED);
			});
		}

		public static void joinRoomWithInvitation(string invitationId)
		{
			Debug.Log("GPGMultiplayer.joinRoomWithInvitation " + invitationId + ": no invitations here");
		}

		public static void sendReliableRealtimeMessageToAll(byte[] message)
		{
			GPGRelay s = service;
			if (s != null) s.sendToAll(message);
		}

		public static void leaveRoom()
		{
			GPGRelay s = service;
			if (s != null) s.leaveRoom();
		}

		public static string getCurrentPlayerParticipantId()
		{
			GPGRelay s = service;
			return s != null ? s.participantId : "";
		}
	}

	public static class GPGMultiplayerManager
	{
		public static Action<string> onInvitationReceivedEvent;	// invitation id
		public static Action<string> onInvitationRemovedEvent;
		public static Action<bool> onWaitingRoomCompletedEvent;
		public static Action<bool> onInvitationInboxCompletedEvent;
		public static Action<bool> onInvitePlayersCompletedEvent;
		public static Action<GPGRoom, GPGRoomUpdateStatus> onRoomCreatedEvent;
		public static Action<GPGRoom, GPGRoomUpdateStatus> onJoinedRoomEvent;
		public static Action<GPGRoom, GPGRoomUpdateStatus> onRoomConnectedEvent;
		public static Action onLeftRoomEvent;
		public static Action<GPGRoom> onRoomAutoMatchingEvent;
		public static Action<GPGRoom> onRoomConnectingEvent;
		public static Action<string> onPeerConnectedEvent;		// participant id
		public static Action<string> onPeerDisconnectedEvent;
		public static Action<string, byte[]> onRealTimeMessageReceivedEvent;	// sender participant id, message

		static GPGMultiplayerManager()
		{
			PluginLoop.OnReset(() => {
				onInvitationReceivedEvent = null; onInvitationRemovedEvent = null; onWaitingRoomCompletedEvent = null;
				onInvitationInboxCompletedEvent = null; onInvitePlayersCompletedEvent = null; onRoomCreatedEvent = null;
				onJoinedRoomEvent = null; onRoomConnectedEvent = null; onLeftRoomEvent = null; onRoomAutoMatchingEvent = null;
				onRoomConnectingEvent = null; onPeerConnectedEvent = null; onPeerDisconnectedEvent = null;
				onRealTimeMessageReceivedEvent = null;
			});
		}

		/// <summary>Runs a report on the frame loop (next frame); callable from any thread.</summary>
		public static void post(Action report) { PluginLoop.Later(report); }
	}
}
