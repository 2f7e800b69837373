/*
 * Tracks whether a UI element is held down. The first pointer to press it sets isTouching, and
 * only that pointer's release clears it.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class TouchButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

  public bool isTouching;
  private int pointerId;

  public void OnPointerDown(PointerEventData eventData)
  {
    if (!(isTouching))
    {
      // Presses while already held are ignored, so a second finger does not take over.
      pointerId = eventData.pointerId;
      isTouching = true;
    }
  }

  public void OnPointerUp(PointerEventData eventData)
  {
    if (pointerId == eventData.pointerId)
    {
      isTouching = false;
    }
  }
}
