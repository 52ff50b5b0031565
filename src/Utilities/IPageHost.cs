namespace Utilities
{
	public interface IPageHost : HostBase
	{
	}
}
