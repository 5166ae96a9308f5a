/*
 * Base for toolbar buttons: the subclass constructor fixes a flag that ActionsList matches against
 * the current mode, a pointer press runs the subclass OnClick unless the game is waiting, and Hide
 * and Show toggle visibility by scale.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public abstract class Button : MonoBehaviour, IPointerDownHandler
{
    private bool cityButton;

    public abstract void OnClick();

    public Button(bool cityButton)
    {
        this.cityButton = cityButton;
    }

    public bool IsFromCity()
    {
        return cityButton;
    }

    public void Hide()
    {
        transform.localScale = new Vector3(0f, 0f, 0f);
    }

    public void Show()
    {
        transform.localScale = new Vector3(1f, 1f, 1f);
    }

    public void OnPointerDown(PointerEventData data)
    {
        if (!Game.GetInstance().IsWaiting())
        {
            OnClick();
        }
    }
}
