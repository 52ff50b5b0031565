namespace Utilities
{
    /// <summary>
    /// The scheduler version an operation needs; R is the version 2 service.
    /// </summary>
    public enum ControlContext
    {
        R = 2
    }
}
