namespace Utilities
{
	public delegate void ThreadEventWrapper();
}
