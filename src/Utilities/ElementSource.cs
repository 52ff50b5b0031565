namespace Utilities
{
	public interface ElementSource : IDesignerContext
	{
	}
}
