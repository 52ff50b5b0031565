namespace Utilities
{
    /// <summary>
    /// The scheduler object behind ConnectionSettings: v/X read and write Timeout, s/j the enabled
    /// flag and B/O Interval, the spans as text.
    /// </summary>
    internal interface EO
    {
        string v();

        void X(string value);

        bool s();

        void j(bool value);

        string B();

        void O(string value);
    }
}
