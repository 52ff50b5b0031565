/*
 * Holds the download rules: size limits per category, looked up by file extension, plus include
 * and exclude string lists for descriptions, URLs and file names. AddFileType feeds two stores at
 * once: an extension-to-SizeRange Hashtable read by GetSizeRange, and an ordered list of
 * FileTypeSizeInfo entries read by GetDefaultSizeRange, HasFileType and GetFileTypeSizeList. Each
 * filter list has three slots, chosen by AccessMode, and the list itself is chosen by an
 * ErrorLevel value inside __setConstrain and CheckConstraint. ApplyFileTypeSizes replays what
 * CopyFileTypeSizes gathered into the non-serialized FileTypeSizeInfos list, so Copy has to run
 * first.
 */
namespace Velrinia.WebSpider
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	using Utilities;
	using AccessMode = Utilities.NetworkUtilities.AccessMode;
	using ErrorLevel = Utilities.NetworkUtilities.ErrorLevel;

	[Serializable]
	public class DownloadConstrains : ConstraintBase
	{
		/// <summary>
		/// One category entry: a name, its extensions and the SizeRange that applies to them. The
		/// fields are public and are shared, not copied, when the constructor stores them.
		/// </summary>
		[Serializable]
		public class FileTypeSizeInfo : ICloneable
		{
			public FileTypeSizeInfo(string _category, string[] _extensions, SizeRange _sizeRange)
			{
				category = _category;
				extensions = _extensions;
				sizeRange = _sizeRange;
			}

			public FileTypeSizeInfo()
			{
			}

		    /// <summary>
		    /// Gives a copy whose extensions array and SizeRange are independent clones, so editing
		    /// the copy's array does not change this entry. The category string is shared, which is
		    /// harmless because strings are immutable. A null field stays null in the copy.
		    /// </summary>
		    public object Clone()
		    {
		        string[] _extensions = null;

		        SizeRange _sizeRange = null;

		        if (extensions != null)
		            _extensions = (string[])extensions.Clone();

		        if (sizeRange != null)
		            _sizeRange = (SizeRange)sizeRange.Clone();

		        return new FileTypeSizeInfo(category, _extensions, _sizeRange);
		    }

		    public string category;
		    public string[] extensions;
		    public SizeRange sizeRange;

		}

		/// <summary>
		/// The comparison strings are computed once, when the type is first used, and are then
		/// read-only. Bootstrap.Q() runs before any of them is decoded.
		/// </summary>
		internal sealed class ConstraintKeys
		{
			public static readonly string CategoryKey;
			public static readonly string DefaultCategoryKey;
			public static readonly string LookupKeyF;
			public static readonly string LookupKeyC;
			public static readonly string LookupKeyX;
			public static readonly string LookupKeyD;
			public static readonly string LookupKeyB;
			public static readonly string LookupKeyV;
			public static readonly string LookupKeyA;
			public static readonly string LookupKeyO;

			static ConstraintKeys()
			{
				Bootstrap.Q();
				CategoryKey = StringDecoder.DecodeString(1133278120, 8L, 8, 10L);
				DefaultCategoryKey = StringDecoder.DecodeString(1133278127, 14L, 8, 13L);
				LookupKeyF = StringDecoder.DecodeString(1133278101, 11L, 7, 11L);
				LookupKeyC = StringDecoder.DecodeString(1133278106, 0L, 0, 15L);
				LookupKeyX = StringDecoder.DecodeString(1133278081, 0L, 3, 9L);
				LookupKeyD = StringDecoder.DecodeString(1133278094, 3L, 4, 15L);
				LookupKeyB = StringDecoder.DecodeString(1133277809, 9L, 5, 14L);
				LookupKeyV = StringDecoder.DecodeString(1133277820, 9L, 3, 0L);
				LookupKeyA = StringDecoder.DecodeString(1133277807, 12L, 6, 3L);
				LookupKeyO = StringDecoder.DecodeString(1133277777, 12L, 7, 14L);
			}
		}

		public DownloadConstrains()
		{
			this.InitializeFields();
		}

		/// <summary>
		/// Sets up empty stores: the extension table starts with capacity 80 and the category list
		/// with capacity 10. Every filter array in all three slots goes back to null, and every
		/// enabled flag goes back to false. FileTypeSizeInfos, extensionCategoryTable and tag are
		/// not touched here.
		/// </summary>
		public void InitializeFields()
		{
			extensionTable = new Hashtable(80);
			fileTypeSizeList = new ArrayList(10);
			descriptionInclusionConstrain = null;
			descriptionExclusionConstrain = null;
			isDescriptionInclusionConstrainEnabled = false;
			isDescriptionExclusionConstrainEnabled = false;
			urlInclusionConstrain = null;
			urlExclusionConstrain = null;
			isUrlInclusionConstrainEnabled = false;
			isUrlExclusionConstrainEnabled = false;
			fileNameInclusionConstrain = null;
			fileNameExclusionConstrain = null;
			isFileNameInclusionConstrainEnabled = false;
			isFileNameExclusionConstrainEnabled = false;
			DescriptionInclusionAlternate = null;
			DescriptionExclusionAlternate = null;
			UrlInclusionAlternate = null;
			UrlExclusionAlternate = null;
			FileNameInclusionAlternate = null;
			FileNameExclusionAlternate = null;
			DescriptionInclusionFallback = null;
			DescriptionExclusionFallback = null;
			UrlInclusionFallback = null;
			UrlExclusionFallback = null;
			FileNameInclusionFallback = null;
			FileNameExclusionFallback = null;
		}

		/// <summary>
		/// Empties the staging list and then drops it. The list holds the same FileTypeSizeInfo
		/// objects as fileTypeSizeList, but it is a separate list, so clearing it leaves
		/// fileTypeSizeList intact.
		/// </summary>
		private void __release()
		{
			if (FileTypeSizeInfos != null)
				FileTypeSizeInfos.Clear();
			FileTypeSizeInfos = null;
		}

		public void Reset()
		{
			__release();
		}

		/// <summary>
		/// Puts references to the current entries, not clones, into a fresh staging list. If
		/// fileTypeSizeList is null or empty, FileTypeSizeInfos keeps whatever value it already
		/// had.
		/// </summary>
		public void CopyFileTypeSizes()
		{
			if (fileTypeSizeList != null && fileTypeSizeList.Count > 0)
			{
				FileTypeSizeInfos = new System.Collections.Generic.List<FileTypeSizeInfo>();
				foreach (FileTypeSizeInfo _fileTypeSizeInfo in fileTypeSizeList)
					FileTypeSizeInfos.Add(_fileTypeSizeInfo);
			}
		}

		/// <summary>
		/// Sends each staged entry back through AddFileType, which appends to fileTypeSizeList.
		/// Applying onto a list that still holds those entries therefore adds them a second time,
		/// and calling ResetFileTypes beforehand keeps each entry once. The staging list is
		/// released in every case.
		/// </summary>
		public void ApplyFileTypeSizes()
		{
			if (FileTypeSizeInfos != null && FileTypeSizeInfos.Count > 0)
			{
				foreach (FileTypeSizeInfo _fileTypeSizeInfo in FileTypeSizeInfos)
				{
					AddFileType(_fileTypeSizeInfo.category, _fileTypeSizeInfo.extensions, _fileTypeSizeInfo.sizeRange);
				}
			}

			__release();
		}

		/// <summary>
		/// Trims each element of the caller's array in place; the ref parameter is never
		/// reassigned. For example, the entries " jpg" and "png " become "jpg" and "png". A null
		/// array is ignored, but a null element throws NullReferenceException.
		/// </summary>
		public static void NormalizeEntries(ref String[] extensions)
		{
			if (extensions == null)
				return;
			for (int i = 0; i < extensions.Length; i++)
			{
				extensions[i] = extensions[i].Trim();
			}
		}

	    public void AddFileType(String fileType, String[] extensions, SizeRange sizeRange)
		{
			NormalizeEntries(ref extensions);

			// The category is lowercased and compared with both reserved keys. A category that
			// matches either key is only recorded in the list and never indexed by extension, yet
			// GetDefaultSizeRange can still find it. A null fileType throws here, and a null
			// extensions array throws in the loop for a non-reserved category.
			if (fileType.ToLower() != ConstraintKeys.CategoryKey && fileType.ToLower() != ConstraintKeys.DefaultCategoryKey)
			{
				String _tmpExtension;
				for (int i = 0; i < extensions.Length; i++)
				{
					_tmpExtension = extensions[i];

					// Any earlier mapping for the extension is replaced, so when two categories
					// share an extension, the last one added decides its SizeRange. Hashtable
					// string keys compare ordinally, so "JPG" and "jpg" are stored as separate
					// keys.
					extensionTable.Remove(_tmpExtension);

					extensionTable[_tmpExtension] = sizeRange;
				}
			}

			// The entry shares the trimmed extensions array and the SizeRange instance with the
			// caller.
			fileTypeSizeList.Add(new DownloadConstrains.FileTypeSizeInfo(fileType, extensions, sizeRange));

		}

		/// <summary>
		/// Empties both stores together, which keeps the extension table consistent with the
		/// category list. The enabled flags and the filter arrays are not affected.
		/// </summary>
		public void ResetFileTypes()
		{
			extensionTable.Clear();
			fileTypeSizeList.Clear();
		}

		/// <summary>
		/// Lookup is exact and case-sensitive, and an unknown extension gives null. A null
		/// extension makes the Hashtable indexer throw ArgumentNullException.
		/// </summary>
		public SizeRange GetSizeRange(String extension)
		{

			Object _obj = extensionTable[extension];

			if (_obj == null)
				return null;

			return (SizeRange)_obj;
		}

		/// <summary>
		/// Returns the live list, not a copy. Changes made through it bypass AddFileType and leave
		/// extensionTable out of step with the list.
		/// </summary>
		public ArrayList GetFileTypeSizeList()
		{
		    return fileTypeSizeList;
		}

		/// <summary>
		/// Returns the SizeRange of the first entry whose category equals the default key exactly.
		/// AddFileType matched that key in lowercase, so an entry added with other casing is
		/// neither indexed nor found here.
		/// </summary>
		public SizeRange GetDefaultSizeRange()
		{
			foreach (FileTypeSizeInfo _fileTypeSizeInfo in fileTypeSizeList)
			{
			    if (_fileTypeSizeInfo.category == ConstraintKeys.DefaultCategoryKey)
			    {
			        return _fileTypeSizeInfo.sizeRange;
			    }
			}

			return null;
		}

		/// <summary>
		/// Compares category names with an exact, case-sensitive match and stops at the first hit.
		/// </summary>
		public bool HasFileType(String category)
		{
			foreach (FileTypeSizeInfo _fileTypeSizeInfo in fileTypeSizeList)
			{
				if (_fileTypeSizeInfo.category == category)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Lists only the extension keys, each on its own CRLF-ended line after a header, in the
		/// Hashtable's enumeration order, which is unspecified. For example, the keys "jpg" and
		/// "png" yield the header followed by "jpg" and "png" in either order. Size ranges and
		/// categories are not shown.
		/// </summary>
		public override string ToString()
		{
			String _extension;
			String _result = "\r\n\r\n***extensionTable***\r\n";

			foreach (string _tmpExtension in extensionTable.Keys)
			{
				_extension = (string)_tmpExtension;

				_result += _extension + "\r\n";
			}

			return _result;
		}

		/// <summary>
		/// The enabled flags are plain stored booleans, separate from the filter arrays. Setting a
		/// flag leaves the arrays alone, and neither CheckConstraint nor IsKindEnabled reads the
		/// flags.
		/// </summary>
		public override bool IsDescriptionInclusionEnabled()
		{
			return isDescriptionInclusionConstrainEnabled;
		}

		public override bool IsDescriptionExclusionEnabled()
		{
			return isDescriptionExclusionConstrainEnabled;
		}

		public override bool IsUrlInclusionEnabled()
		{
			return isUrlInclusionConstrainEnabled;
		}

		public override bool IsUrlExclusionEnabled()
		{
			return isUrlExclusionConstrainEnabled;
		}

		public override bool IsFileNameInclusionEnabled()
		{
			return isFileNameInclusionConstrainEnabled;
		}

		public override bool IsFileNameExclusionEnabled()
		{
			return isFileNameExclusionConstrainEnabled;
		}

		public override void SetDescriptionInclusionEnabled(bool _isDescriptionInclusionConstrainEnabled)
		{
			isDescriptionInclusionConstrainEnabled = _isDescriptionInclusionConstrainEnabled;
		}

		public override void SetDescriptionExclusionEnabled(bool _isDescriptionExclusionConstrainEnabled)
		{
			isDescriptionExclusionConstrainEnabled = _isDescriptionExclusionConstrainEnabled;
		}

		public override void SetUrlInclusionEnabled(bool _isUrlInclusionConstrainEnabled)
		{
			isUrlInclusionConstrainEnabled = _isUrlInclusionConstrainEnabled;
		}

		public override void SetUrlExclusionEnabled(bool _isUrlExclusionConstrainEnabled)
		{
			isUrlExclusionConstrainEnabled = _isUrlExclusionConstrainEnabled;
		}

		public override void SetFileNameInclusionEnabled(bool _isFileNameInclusionConstrainEnabled)
		{
			isFileNameInclusionConstrainEnabled = _isFileNameInclusionConstrainEnabled;
		}

		public override void SetFileNameExclusionEnabled(bool _isFileNameExclusionConstrainEnabled)
		{
			isFileNameExclusionConstrainEnabled = _isFileNameExclusionConstrainEnabled;
		}

		/// <summary>
		/// Read returns the primary array, Write the Alternate array and ReadWrite the Fallback
		/// array. Any other mode gives null, as does an unset slot. The Get methods below follow
		/// the same pattern.
		/// </summary>
		public override String[] GetDescriptionInclusion(AccessMode mode)
		{
			switch (mode)
			{
				case AccessMode.Read:
					return this.descriptionInclusionConstrain;
				case AccessMode.Write:
					return this.DescriptionInclusionAlternate;
				case AccessMode.ReadWrite:
					return this.DescriptionInclusionFallback;
			}
			return null;
		}

		public override String[] GetDescriptionExclusion(AccessMode mode)
		{
			switch (mode)
			{
				case AccessMode.Read:
					return this.descriptionExclusionConstrain;
				case AccessMode.Write:
					return this.DescriptionExclusionAlternate;
				case AccessMode.ReadWrite:
					return this.DescriptionExclusionFallback;
			}
			return null;
		}

		public override String[] GetUrlInclusion(AccessMode mode)
		{
			switch (mode)
			{
				case AccessMode.Read:
					return this.urlInclusionConstrain;
				case AccessMode.Write:
					return this.UrlInclusionAlternate;
				case AccessMode.ReadWrite:
					return this.UrlInclusionFallback;
			}
			return null;
		}

		public override String[] GetUrlExclusion(AccessMode mode)
		{
			switch (mode)
			{
				case AccessMode.Read:
					return this.urlExclusionConstrain;
				case AccessMode.Write:
					return this.UrlExclusionAlternate;
				case AccessMode.ReadWrite:
					return this.UrlExclusionFallback;
			}
			return null;
		}

		public override String[] GetFileNameInclusion(AccessMode mode)
		{
			switch (mode)
			{
				case AccessMode.Read:
					return this.fileNameInclusionConstrain;
				case AccessMode.Write:
					return this.FileNameInclusionAlternate;
				case AccessMode.ReadWrite:
					return this.FileNameInclusionFallback;
			}
			return null;
		}

		public override String[] GetFileNameExclusion(AccessMode mode)
		{
			switch (mode)
			{
				case AccessMode.Read:
					return this.fileNameExclusionConstrain;
				case AccessMode.Write:
					return this.FileNameExclusionAlternate;
				case AccessMode.ReadWrite:
					return this.FileNameExclusionFallback;
			}
			return null;
		}

		/// <summary>
		/// Stores the caller's array reference, not a copy, in one of 18 fields. ErrorLevel picks
		/// the list: None for description inclusion, Low for description exclusion, Medium for URL
		/// inclusion, High for URL exclusion, Critical for file-name inclusion and Fatal for
		/// file-name exclusion. AccessMode then picks the slot, and any unmatched value leaves
		/// every field unchanged.
		/// </summary>
		private void __setConstrain(ErrorLevel kind, AccessMode mode, ref String[] elements)
		{
			switch (kind)
			{
				case ErrorLevel.None:
					if (mode == AccessMode.Read)
						descriptionInclusionConstrain = elements;
					else if (mode == AccessMode.Write)
						DescriptionInclusionAlternate = elements;
					else if (mode == AccessMode.ReadWrite)
						DescriptionInclusionFallback = elements;
					break;
				case ErrorLevel.Low:
					if (mode == AccessMode.Read)
						descriptionExclusionConstrain = elements;
					else if (mode == AccessMode.Write)
						DescriptionExclusionAlternate = elements;
					else if (mode == AccessMode.ReadWrite)
						DescriptionExclusionFallback = elements;
					break;
				case ErrorLevel.Medium:
					if (mode == AccessMode.Read)
						urlInclusionConstrain = elements;
					else if (mode == AccessMode.Write)
						UrlInclusionAlternate = elements;
					else if (mode == AccessMode.ReadWrite)
						UrlInclusionFallback = elements;
					break;
				case ErrorLevel.High:
					if (mode == AccessMode.Read)
						urlExclusionConstrain = elements;
					else if (mode == AccessMode.Write)
						UrlExclusionAlternate = elements;
					else if (mode == AccessMode.ReadWrite)
						UrlExclusionFallback = elements;
					break;
				case ErrorLevel.Critical:
					if (mode == AccessMode.Read)
						fileNameInclusionConstrain = elements;
					else if (mode == AccessMode.Write)
						FileNameInclusionAlternate = elements;
					else if (mode == AccessMode.ReadWrite)
						FileNameInclusionFallback = elements;
					break;
				case ErrorLevel.Fatal:
					if (mode == AccessMode.Read)
						fileNameExclusionConstrain = elements;
					else if (mode == AccessMode.Write)
						FileNameExclusionAlternate = elements;
					else if (mode == AccessMode.ReadWrite)
						FileNameExclusionFallback = elements;
					break;
			}
		}

		/// <summary>
		/// True only when CheckConstraint returns true for all three slots of the chosen list.
		/// Evaluation stops at the first false result.
		/// </summary>
		public override bool IsKindEnabled(ErrorLevel kind)
		{
			return CheckConstraint(kind, AccessMode.Read)
				&& CheckConstraint(kind, AccessMode.Write)
				&& CheckConstraint(kind, AccessMode.ReadWrite);
		}

		/// <summary>
		/// Uses the same ErrorLevel-to-list and AccessMode-to-slot mapping as __setConstrain and
		/// returns what ControlUtils.IsArrayEmpty reports for the selected array. An unmatched kind
		/// or mode returns true.
		/// </summary>
		public override bool CheckConstraint(ErrorLevel kind, AccessMode mode)
		{
			switch (kind)
			{
				case ErrorLevel.None:
					switch (mode)
					{
						case AccessMode.Read:
							return ControlUtils.IsArrayEmpty(ref descriptionInclusionConstrain);
						case AccessMode.Write:
							return ControlUtils.IsArrayEmpty(ref DescriptionInclusionAlternate);
						case AccessMode.ReadWrite:
							return ControlUtils.IsArrayEmpty(ref DescriptionInclusionFallback);
					}
					return true;
				case ErrorLevel.Low:
					switch (mode)
					{
						case AccessMode.Read:
							return ControlUtils.IsArrayEmpty(ref descriptionExclusionConstrain);
						case AccessMode.Write:
							return ControlUtils.IsArrayEmpty(ref DescriptionExclusionAlternate);
						case AccessMode.ReadWrite:
							return ControlUtils.IsArrayEmpty(ref DescriptionExclusionFallback);
					}
					return true;
				case ErrorLevel.Medium:
					switch (mode)
					{
						case AccessMode.Read:
							return ControlUtils.IsArrayEmpty(ref urlInclusionConstrain);
						case AccessMode.Write:
							return ControlUtils.IsArrayEmpty(ref UrlInclusionAlternate);
						case AccessMode.ReadWrite:
							return ControlUtils.IsArrayEmpty(ref UrlInclusionFallback);
					}
					return true;
				case ErrorLevel.High:
					switch (mode)
					{
						case AccessMode.Read:
							return ControlUtils.IsArrayEmpty(ref urlExclusionConstrain);
						case AccessMode.Write:
							return ControlUtils.IsArrayEmpty(ref UrlExclusionAlternate);
						case AccessMode.ReadWrite:
							return ControlUtils.IsArrayEmpty(ref UrlExclusionFallback);
					}
					return true;
				case ErrorLevel.Critical:
					switch (mode)
					{
						case AccessMode.Read:
							return ControlUtils.IsArrayEmpty(ref fileNameInclusionConstrain);
						case AccessMode.Write:
							return ControlUtils.IsArrayEmpty(ref FileNameInclusionAlternate);
						case AccessMode.ReadWrite:
							return ControlUtils.IsArrayEmpty(ref FileNameInclusionFallback);
					}
					return true;
				case ErrorLevel.Fatal:
					switch (mode)
					{
						case AccessMode.Read:
							return ControlUtils.IsArrayEmpty(ref fileNameExclusionConstrain);
						case AccessMode.Write:
							return ControlUtils.IsArrayEmpty(ref FileNameExclusionAlternate);
						case AccessMode.ReadWrite:
							return ControlUtils.IsArrayEmpty(ref FileNameExclusionFallback);
					}
					return true;
			}
			return true;
		}

		/// <summary>
		/// Each public setter forwards to __setConstrain with the ErrorLevel value that selects its
		/// list, so the mapping exists only in __setConstrain and CheckConstraint.
		/// </summary>
		public override void SetDescriptionInclusion(AccessMode mode, String[] elements)
		{
			__setConstrain(ErrorLevel.None, mode, ref elements);
		}

		public override void SetDescriptionExclusion(AccessMode mode, String[] elements)
		{
			__setConstrain(ErrorLevel.Low, mode, ref elements);
		}

		public override void SetUrlInclusion(AccessMode mode, String[] elements)
		{
			__setConstrain(ErrorLevel.Medium, mode, ref elements);
		}

		public override void SetUrlExclusion(AccessMode mode, String[] elements)
		{
			__setConstrain(ErrorLevel.High, mode, ref elements);
		}

		public override void SetFileNameInclusion(AccessMode mode, String[] elements)
		{
			__setConstrain(ErrorLevel.Critical, mode, ref elements);
		}

		public override void SetFileNameExclusion(AccessMode mode, String[] elements)
		{
			__setConstrain(ErrorLevel.Fatal, mode, ref elements);
		}

		/// <summary>
		/// Primary slot for each filter list, read and written in AccessMode.Read.
		/// </summary>
		protected String[] descriptionInclusionConstrain;
		protected String[] descriptionExclusionConstrain;
		protected bool isDescriptionInclusionConstrainEnabled;
		protected bool isDescriptionExclusionConstrainEnabled;

		protected String[] urlInclusionConstrain;
		protected String[] urlExclusionConstrain;
		protected bool isUrlInclusionConstrainEnabled;
		protected bool isUrlExclusionConstrainEnabled;

		protected String[] fileNameInclusionConstrain;
		protected String[] fileNameExclusionConstrain;
		protected bool isFileNameInclusionConstrainEnabled;
		protected bool isFileNameExclusionConstrainEnabled;

		//extensionTable < String, SizeRange >
		protected Hashtable extensionTable;

		//ArrayList < FileTypeSizeInfo >
		protected ArrayList fileTypeSizeList;
		/// <summary>
		/// Excluded from serialization, so a deserialized instance has this staging list set to
		/// null.
		/// </summary>
		[NonSerialized]
		internal IList<DownloadConstrains.FileTypeSizeInfo> FileTypeSizeInfos;

		protected Hashtable extensionCategoryTable;
		public Object tag;

		/// <summary>
		/// Slots used in AccessMode.Write.
		/// </summary>
		internal String[] DescriptionInclusionAlternate;
		internal String[] DescriptionExclusionAlternate;
		internal String[] UrlInclusionAlternate;
		internal String[] UrlExclusionAlternate;
		internal String[] FileNameInclusionAlternate;
		internal String[] FileNameExclusionAlternate;
		/// <summary>
		/// Slots used in AccessMode.ReadWrite.
		/// </summary>
		internal String[] DescriptionInclusionFallback;
		internal String[] DescriptionExclusionFallback;
		internal String[] UrlInclusionFallback;
		internal String[] UrlExclusionFallback;
		internal String[] FileNameInclusionFallback;
		internal String[] FileNameExclusionFallback;
	}
}
