/// <summary>
/// The mouse over the scene's objects: the object it is over, if any.
/// </summary>
public class InputMouse
{
    public UseObject Hovered { get; set; }

    /// <summary>A new scene: the mouse is over nothing yet.</summary>
    public void reset()
    {
        Hovered = null;
    }
}
