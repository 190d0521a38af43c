// Stand-in for the Steam client: up only when the host was started with --steam NAME.
using UnityEngine;

namespace Steamworks {
	public static class SteamManager {
		public static string personaName;
		public static bool Initialized => personaName != null;
	}

	public static class SteamFriends {
		public static string GetPersonaName() => SteamManager.personaName;
		public static void ActivateGameOverlayToWebPage(string url) => Player.Log("Steam overlay opened " + url);
	}
}
