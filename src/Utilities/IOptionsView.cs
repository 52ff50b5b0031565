namespace Utilities
{
    public interface IOptionsView
    {
        bool J();

        System.DateTime z();

        void a(System.DateTime value);
    }
}
