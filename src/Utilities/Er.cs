namespace Utilities
{
    /// <summary>
    /// Hands out the scheduler object that ConnectionSettings wraps.
    /// </summary>
    internal interface Er
    {
        object E();

        object b();
    }
}
