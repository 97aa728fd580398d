/*
 * Ends a level once the player touches this trigger holding the cake, optionally showing a Unity
 * Ads video before loading the scene named in lvl.
 */
using UnityEngine;
using UnityEngine.Monetization;
using UnityEngine.SceneManagement;
public class door : MonoBehaviour {
public player playerr;
public string lvl;
public bool ads;
	// Use this for initialization
	void Start () {
		if (Monetization.isSupported == true)
		{
			Monetization.Initialize ("YOUR_GAME_ID",false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D (Collider2D other)  {
		if (other.tag == "player" && playerr.cake) {
			// Without an enabled, ready ad the scene still loads.
			if(ads == true &&  Monetization.IsReady("video")) {
				var video = Monetization.GetPlacementContent ("video") as ShowAdPlacementContent;
				video.Show();
			}
			SceneManager.LoadScene(lvl);
		}
	}
}
