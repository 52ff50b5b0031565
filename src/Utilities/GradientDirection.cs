namespace Utilities
{
    using System.Drawing.Drawing2D;

    /// <summary>
    /// The direction of a RoundedPanel's background gradient; every value except None is the
    /// number of the LinearGradientMode it paints with.
    /// </summary>
    public enum GradientDirection
    {
        None = -1,
        Horizontal = LinearGradientMode.Horizontal,
        Vertical = LinearGradientMode.Vertical,
        ForwardDiagonal = LinearGradientMode.ForwardDiagonal,
        BackwardDiagonal = LinearGradientMode.BackwardDiagonal,
    }
}
