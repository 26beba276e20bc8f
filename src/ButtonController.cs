/*
 * Turns pointer down and up on a UI element into optional callbacks plus two flags that other code
 * can poll. Both flags are set on down and cleared on up.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonController : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    public delegate void GetButtonDown ();
    public GetButtonDown getButtonDown;

    public delegate void GetButtonUp ();
    public GetButtonUp getButtonUp;

    public bool isHoldingButton;
    public bool isButtonDown;

    public void OnPointerUp (PointerEventData data)
    {
        if (getButtonUp != null)
            getButtonUp();

        isButtonDown = false;
        isHoldingButton = false;
    }

    public void OnPointerDown (PointerEventData data)
    {
        if (getButtonDown != null)
            getButtonDown();

        isButtonDown = true;
        isHoldingButton = true;
    }
}
