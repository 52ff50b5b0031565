namespace Utilities
{
    internal interface IE
    {
    }
}
