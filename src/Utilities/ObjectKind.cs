namespace Utilities
{
    public enum ObjectKind
    {
        Daily = 1,
        H = 5,
        RecursionGuardFor_ItemsPropertyChanged = 6,
        q = 7
    }
}
