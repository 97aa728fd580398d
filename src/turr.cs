using UnityEngine;
public class turr : MonoBehaviour {
	// Use this for initialization
	public Rigidbody2D missle;
	public Transform position;
	public int end_cooldown = 40;
	int cooldown;
	bool cd;
void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// Fires at once, then every end_cooldown frames, e.g. every 40 frames by default.
	if(!cd){
	Instantiate (missle,position.position,transform.rotation); 
			cd = true;
	}
		if (cd) {
			cooldown++;
}
		if (cooldown == end_cooldown) {
			cd = false;
			cooldown = 0;
		}
	}
}
