namespace Utilities
{
	public interface IDisposableHost : IAppHost
	{
	}
}
