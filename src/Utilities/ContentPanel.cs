namespace Utilities
{
	public interface ContentPanel
	{
	}
}
