/*
 * Describes how mirrored pages are written: whether links are made local, where links to
 * unretrieved resources point, and which file names are converted and to what format. New
 * instances take their two flags from StaticDefaults. Clone gives an independent copy that can be
 * changed without affecting the source.
 */
using System;
using Utilities;
using System.Runtime.CompilerServices;
namespace Velrinia.WebSpider
{
	[Serializable]
	public class MirroringPreference : ICloneable
	{
		public enum UnretrievedLinkPreference : short
		{
			LinkToMessageForExplanation = 0,
			LinkToInternetAddress = 1,
			LinkToFileDirectory = 2,
			LinkToFileLocation = 3,
		}
		public enum FileNameConversionPreference : short
		{
			/// <summary>
			/// At -1 this value sits apart from the 0 to 2 choices that do convert names.
			/// </summary>
			DoNotConvertAnyFileNames = -1,
			ConvertOnlyPageFileNames = 0,
			ConvertOnlyMediaFileNames = 1,
			ConvertBothPageAndMediaFileNames = 2,
		}
		public enum FileNameConversionFormat : short
		{
			HashCode = 0,
			ISO_9660_8_3 = 1,
			Joliet = 2,
			LongFileNames = 3,
			MacintoshHFS = 4,
			UDF = 5,
		}
		public bool shouldLocalizeLinks;
		public bool shouldAppendDefaultPageFileExtension;
		public MirroringPreference.UnretrievedLinkPreference unretrievedLinkPreference;
		public MirroringPreference.FileNameConversionPreference fileNameConversionPreference;
		/// <summary>
		/// The constructor does not assign this field, so it starts at 0, which is HashCode.
		/// </summary>
		public MirroringPreference.FileNameConversionFormat fileNameConversionFormat;
		public string unretrievedLinkMessage;
		public object tag;
		public MirroringPreference()
		{
			this.shouldLocalizeLinks = StaticDefaults.DefaultShouldLocalizeLinks;
			this.shouldAppendDefaultPageFileExtension = StaticDefaults.DefaultShouldAppendPageExtension;
			this.unretrievedLinkPreference = MirroringPreference.UnretrievedLinkPreference.LinkToMessageForExplanation;
			this.fileNameConversionPreference = MirroringPreference.FileNameConversionPreference.DoNotConvertAnyFileNames;
			this.unretrievedLinkMessage = null;
			this.tag = null;
		}
		public object Clone()
		{
			// The string message is shared rather than copied; because strings are immutable, this
			// is harmless.
			MirroringPreference copy = new MirroringPreference();
			copy.shouldLocalizeLinks = this.shouldLocalizeLinks;
			copy.shouldAppendDefaultPageFileExtension = this.shouldAppendDefaultPageFileExtension;
			copy.unretrievedLinkPreference = this.unretrievedLinkPreference;
			copy.fileNameConversionPreference = this.fileNameConversionPreference;
			copy.fileNameConversionFormat = this.fileNameConversionFormat;
			copy.unretrievedLinkMessage = this.unretrievedLinkMessage;
			// A non-null tag must implement ICloneable, or the cast throws InvalidCastException. A
			// null tag stays null in the copy.
			if (this.tag != null)
			{
				copy.tag = ((ICloneable)this.tag).Clone();
			}
			return copy;
		}
	}
}
