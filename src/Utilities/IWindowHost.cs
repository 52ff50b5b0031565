namespace Utilities
{
	public interface IWindowHost : ProjectHost2
	{
	}
}
