/*
 * Tracks whether a UI element is held down, polled each frame by the player.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class button_move : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
public bool press;
public void OnPointerDown(PointerEventData eventData) {
		press = true;
	}

	public void OnPointerUp(PointerEventData eventData) {
		press = false;
	}
}
