using UnityEngine;
using Steamworks;

[System.Serializable]
public partial class SteamScript : MonoBehaviour {
	// Use this for initialization
	public virtual void Start () {
		// Steam calls are made only after SteamManager reports success.
		if (SteamManager.Initialized) {
			string name = SteamFriends.GetPersonaName();
			Debug.Log(name);
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
