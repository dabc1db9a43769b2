/*
 * Turns a left mouse press that starts inside the rectangle into a virtual-button press, released
 * on the next mouse-up anywhere on screen.
 */
using UnityEngine;

internal class ClickButton : AbstractButton
{
    private bool pressed;

    public override void Update()
    {
        if (this.m_Rect.Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && !pressed)
        {
            this.pressed = true;
            this.m_Button.Pressed();
        }
        else if (Input.GetMouseButtonUp(0) && pressed)
        {
            this.pressed = false;
            this.m_Button.Released();
        }
    }
}
