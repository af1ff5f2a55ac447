namespace UI.Controller
{
    /// <summary>
    /// The UI controller that a Lua call is made for.
    /// </summary>
    public enum ControllerType
    {
        Battle,
    }
}
