/*
 * Keeps one music object alive across scene loads and starts its audio once a numbered level scene
 * is active after Start_music is called.
 */
using UnityEngine;
using UnityEngine.Monetization;
using UnityEngine.SceneManagement;
public class camera : MonoBehaviour {
 AudioSource AS;
bool ok;
bool music;
		void Start () {
		AS = GetComponent<AudioSource> ();
		}
	public void Awake () {
		DontDestroyOnLoad (gameObject);
	}
	// Update is called once per frame
	void Update () {
		if (music) {
			if (Application.loadedLevelName == "1 lvl" || Application.loadedLevelName == "2 lvl" || Application.loadedLevelName == "3 lvl" || Application.loadedLevelName == "4 lvl" || Application.loadedLevelName == "5 lvl" || Application.loadedLevelName == "6 lvl" || Application.loadedLevelName == "7 lvl" || Application.loadedLevelName == "8 lvl" || Application.loadedLevelName == "9 lvl" || Application.loadedLevelName == "10 lvl") {
				// The ok flag is never cleared, so the track starts only once, even after
				// Stop_music.
				if (!ok) {
					AS.Play ();
					ok = true;
				}

			}
		}
		// Returning to the scene named lvl while music plays removes this object.
		if (AS.isPlaying && Application.loadedLevelName == "lvl") {
			Destroy (gameObject);
		}


	}
	public void Start_music () {
		music = true;
	}
public	void Stop_music () {
		AS.Stop ();
	}
}
