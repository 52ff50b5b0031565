namespace Utilities
{
    public enum Defaults
    {
        R = 0,
        C = 1,
        k = 2,
        Weekly = 3,
        Monthly = 4,
        MonthlyDOW = 5,
        u = 6,
        n = 7,
        j = 8,
        q = 9,
        a = 11
    }
}
