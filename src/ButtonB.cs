/*
 * Component that drives an AbstractButton through Unity's lifecycle: each enable builds a new
 * button over this GUIElement's screen rectangle, every frame polls it, and disabling removes its
 * virtual button.
 */
using UnityEngine;

[RequireComponent(typeof (GUIElement))]
public class ButtonB : MonoBehaviour
{
    private AbstractButton m_Button;

    public string buttonName = "Fire1";
    public bool pairedWithInputManager;

    private void Update()
    {
        this.m_Button.Update();
    }

    private void OnDisable()
    {
        this.m_Button.Disable();
    }

    private void OnEnable()
    {
        this.m_Button = ButtonFactory.GetPlatformSpecificButtonImplementation();
        this.m_Button.Enable(this.buttonName, this.pairedWithInputManager, base.GetComponent<GUIElement>().GetScreenRect());
    }

}
