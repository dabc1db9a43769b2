/*
 * Base for rectangle-bound buttons: Enable creates the named virtual button and stores its screen
 * rectangle, Disable removes it, and subclasses poll input in Update.
 */
using UnityEngine;

public abstract class AbstractButton
{
    protected CrossPlatformInput.VirtualButton m_Button;
    protected Rect m_Rect;
    public abstract void Update();

    public void Enable(string name, bool pairwithinputmanager, Rect rect)
    {
        this.m_Button = new CrossPlatformInput.VirtualButton(name, pairwithinputmanager);
        this.m_Rect = rect;
    }

    public void Disable()
    {
        this.m_Button.Remove();
    }

}
