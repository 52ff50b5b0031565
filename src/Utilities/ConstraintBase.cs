namespace Utilities
{
	using System;

	using AccessMode = Utilities.NetworkUtilities.AccessMode;
	using ErrorLevel = Utilities.NetworkUtilities.ErrorLevel;

	/// <summary>
	/// The filter groups a project applies to links: description, URL and file name, each as an
	/// inclusion and an exclusion list in three tiers (Read, Write, ReadWrite). The lists and
	/// switches are fields of the derived classes.
	/// </summary>
	[Serializable]
	public abstract class ConstraintBase
	{
		public abstract bool IsDescriptionInclusionEnabled();
		public abstract bool IsDescriptionExclusionEnabled();
		public abstract bool IsUrlInclusionEnabled();
		public abstract bool IsUrlExclusionEnabled();
		public abstract bool IsFileNameInclusionEnabled();
		public abstract bool IsFileNameExclusionEnabled();

		public abstract void SetDescriptionInclusionEnabled(bool enabled);
		public abstract void SetDescriptionExclusionEnabled(bool enabled);
		public abstract void SetUrlInclusionEnabled(bool enabled);
		public abstract void SetUrlExclusionEnabled(bool enabled);
		public abstract void SetFileNameInclusionEnabled(bool enabled);
		public abstract void SetFileNameExclusionEnabled(bool enabled);

		public abstract String[] GetDescriptionInclusion(AccessMode mode);
		public abstract String[] GetDescriptionExclusion(AccessMode mode);
		public abstract String[] GetUrlInclusion(AccessMode mode);
		public abstract String[] GetUrlExclusion(AccessMode mode);
		public abstract String[] GetFileNameInclusion(AccessMode mode);
		public abstract String[] GetFileNameExclusion(AccessMode mode);

		public abstract void SetDescriptionInclusion(AccessMode mode, String[] elements);
		public abstract void SetDescriptionExclusion(AccessMode mode, String[] elements);
		public abstract void SetUrlInclusion(AccessMode mode, String[] elements);
		public abstract void SetUrlExclusion(AccessMode mode, String[] elements);
		public abstract void SetFileNameInclusion(AccessMode mode, String[] elements);
		public abstract void SetFileNameExclusion(AccessMode mode, String[] elements);

		public abstract bool IsKindEnabled(ErrorLevel kind);
		public abstract bool CheckConstraint(ErrorLevel kind, AccessMode mode);

		public bool f() { return IsDescriptionInclusionEnabled(); }
		public bool i() { return IsDescriptionExclusionEnabled(); }
		public bool p() { return IsUrlInclusionEnabled(); }
		public bool g() { return IsUrlExclusionEnabled(); }
		public bool K() { return IsFileNameInclusionEnabled(); }
		public bool t() { return IsFileNameExclusionEnabled(); }

		public String[] g(AccessMode mode) { return GetDescriptionInclusion(mode); }
		public String[] R(AccessMode mode) { return GetDescriptionExclusion(mode); }
		public String[] K(AccessMode mode) { return GetUrlInclusion(mode); }
		public String[] t(AccessMode mode) { return GetUrlExclusion(mode); }
		public String[] B(AccessMode mode) { return GetFileNameInclusion(mode); }
		public String[] L(AccessMode mode) { return GetFileNameExclusion(mode); }
	}
}
