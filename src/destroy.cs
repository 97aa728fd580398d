using UnityEngine;

public class destroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Removes this object when anything tagged player enters its trigger.
	/// </summary>
	void OnTriggerEnter2D (Collider2D other)  {
		if (other.tag == "player") {
			Destroy (gameObject);
		}
	}
}
