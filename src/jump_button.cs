using UnityEngine;
using UnityEngine.EventSystems;

public class jump_button : MonoBehaviour, IPointerDownHandler{
public player player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Fires once per touch; holding the button does not repeat the jump.
	/// </summary>
	public void OnPointerDown(PointerEventData eventData) {
		player.jump();
	}
}
