namespace Utilities
{
	public delegate void ProjectHost();
}
