/*
 * Holds the process-wide defaults that new mirroring preferences start from; the static
 * constructor sets both flags to true.
 */
using System.Runtime.CompilerServices;
namespace Utilities
{
	internal sealed class StaticDefaults
	{
		public static readonly bool DefaultShouldLocalizeLinks;
		public static readonly bool DefaultShouldAppendPageExtension;
		static StaticDefaults()
		{
			StaticDefaults.DefaultShouldLocalizeLinks = true;
			StaticDefaults.DefaultShouldAppendPageExtension = true;
		}
	}
}
