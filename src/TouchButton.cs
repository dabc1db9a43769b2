/*
 * Adds touch handling on top of ClickButton's mouse handling, with its own pressed flag.
 */
using UnityEngine;

internal class TouchButton : ClickButton
{
    private bool m_Pressed;

    public override void Update()
    {
        base.Update();
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (this.m_Rect.Contains(touch.position))
            {
                if (this.m_Pressed)
                {
                    return;
                }
                if (touch.phase == TouchPhase.Began)
                {
                    this.m_Button.Pressed();
                    this.m_Pressed = true;
                    return;
                }
            }
        }
        // Reached only when no touch lies inside the rectangle this frame, so a finger sliding out
        // releases the button.
        if (this.m_Pressed)
        {
            this.m_Button.Released();
            this.m_Pressed = false;
        }
    }
}
