/*
 * Holds a crawler's parsing filters. There are six kinds of filter (description, URL and file
 * name, each as an inclusion and an exclusion list), and each kind has an enabled flag plus three
 * string arrays, one per NetworkUtilities.AccessMode slot. NetworkUtilities.ErrorLevel selects the
 * kind and AccessMode selects the slot, so getters, setters and emptiness checks all use the same
 * two-level switch on those values. The plural Get and Set methods and setParsingConstrain do the
 * real work, while the singular ConstraintBase overrides and the short-named members only forward
 * to them. Enabled flags and list contents are independent: storing a list never turns a flag on,
 * and clearing a flag keeps the lists. ResetConstraints, run by the constructor, restores every
 * field except tag to its starting value.
 */
using System;
using Utilities;

namespace Velrinia.WebSpider
{
	/// <summary>
	/// Marked for binary serialization, so every instance field is written out, including whatever
	/// object sits in tag; that object's runtime type must itself be serializable or serialization
	/// fails.
	/// </summary>
	[Serializable]
	public class ParsingConstrains : ConstraintBase
	{
		#region Attributes
		/// <summary>
		/// ResetConstraints sets this to -1. Nothing in this class reads or checks it, so its
		/// meaning comes from the code that consumes it.
		/// </summary>
		public short depth;

		/// <summary>
		/// Stored here and cleared to false on reset. Like depth, it is never read inside this
		/// class.
		/// </summary>
		public bool isMainServerOnly;

		#endregion

		#region Private Variables

		/// <summary>
		/// Read-slot lists for the two description kinds. The URL and file-name groups below follow
		/// the same pattern, with an independent enable flag per kind; all lists are null and all
		/// flags false after a reset.
		/// </summary>
		protected string[] descriptionInclusionConstrain = null;
		protected string[] descriptionExclusionConstrain = null;
		protected bool isDescriptionInclusionConstrainEnabled = false;
		protected bool isDescriptionExclusionConstrainEnabled = false;

		protected string[] urlInclusionConstrain = null;
		protected string[] urlExclusionConstrain = null;
		protected bool isUrlInclusionConstrainEnabled = false;
		protected bool isUrlExclusionConstrainEnabled = false;

		protected string[] fileNameInclusionConstrain = null;
		protected string[] fileNameExclusionConstrain = null;
		protected bool isFileNameInclusionConstrainEnabled = false;
		protected bool isFileNameExclusionConstrainEnabled = false;

		/// <summary>
		/// Caller-owned value that ResetConstraints never touches, so it survives a reset.
		/// </summary>
		public object tag = null;

		#endregion

		#region	Type Members

		/// <summary>
		/// Write-slot lists for the six kinds. They are internal, so other code in the assembly can
		/// read or replace them directly, without going through the mode switch.
		/// </summary>
		internal string[] descriptionInclusionOverride = null;
		internal string[] descriptionExclusionOverride = null;

		internal string[] urlInclusionOverride = null;
		internal string[] urlExclusionOverride = null;

		internal string[] fileNameInclusionOverride = null;
		internal string[] fileNameExclusionOverride = null;

		/// <summary>
		/// ReadWrite-slot lists, with the same shape as the Read and Write groups and selected with
		/// AccessMode.ReadWrite.
		/// </summary>
		internal string[] descriptionInclusionFallback = null;
		internal string[] descriptionExclusionFallback = null;

		internal string[] urlInclusionFallback = null;
		internal string[] urlExclusionFallback = null;

		internal string[] fileNameInclusionFallback = null;
		internal string[] fileNameExclusionFallback = null;
		#endregion
		#region	Constructor

		/// <summary>
		/// Gives every new instance the same state that ResetConstraints produces, so a fresh
		/// object and a reset object behave alike.
		/// </summary>
		public ParsingConstrains()
		{
			this.ResetConstraints();
		}

		/// <summary>
		/// Clears all 18 lists (six kinds times three slots) to null and all six enable flags to
		/// false, sets depth to -1 and isMainServerOnly to false, and leaves tag as it is.
		/// </summary>
		public void ResetConstraints()
		{
			this.depth = -1;
			this.isMainServerOnly = false;
			this.descriptionInclusionConstrain = null;
			this.descriptionExclusionConstrain = null;
			this.isDescriptionInclusionConstrainEnabled = false;
			this.isDescriptionExclusionConstrainEnabled = false;
			this.urlInclusionConstrain = null;
			this.urlExclusionConstrain = null;
			this.isUrlInclusionConstrainEnabled = false;
			this.isUrlExclusionConstrainEnabled = false;
			this.fileNameInclusionConstrain = null;
			this.fileNameExclusionConstrain = null;
			this.isFileNameInclusionConstrainEnabled = false;
			this.isFileNameExclusionConstrainEnabled = false;
			this.descriptionInclusionOverride = null;
			this.descriptionExclusionOverride = null;
			this.urlInclusionOverride = null;
			this.urlExclusionOverride = null;
			this.fileNameInclusionOverride = null;
			this.fileNameExclusionOverride = null;
			this.descriptionInclusionFallback = null;
			this.descriptionExclusionFallback = null;
			this.urlInclusionFallback = null;
			this.urlExclusionFallback = null;
			this.fileNameInclusionFallback = null;
			this.fileNameExclusionFallback = null;
		}

		/// <summary>
		/// Alias that only calls ResetConstraints.
		/// </summary>
		public void Y() { this.ResetConstraints(); }
		#endregion
		#region	Properties
		#region	Description

		/// <summary>
		/// These queries read only the enable flags. A flag can be true while its lists are null,
		/// so a caller that needs an active filter must check both the flag and the list.
		/// </summary>
		public override bool IsDescriptionInclusionEnabled()
		{
			return this.isDescriptionInclusionConstrainEnabled;
		}
		public override bool IsDescriptionExclusionEnabled()
		{
			return this.isDescriptionExclusionConstrainEnabled;
		}
		#endregion
		#region	URL


		public override bool IsUrlInclusionEnabled()
		{
			return this.isUrlInclusionConstrainEnabled;
		}
		public override bool IsUrlExclusionEnabled()
		{
			return this.isUrlExclusionConstrainEnabled;
		}
		#endregion
		#region	FileName
		public override bool IsFileNameInclusionEnabled()
		{
			return this.isFileNameInclusionConstrainEnabled;
		}

		/// <summary>
		/// Reading through a local gives the same result as returning the field directly.
		/// </summary>
		public override bool IsFileNameExclusionEnabled()
		{
			bool result = this.isFileNameExclusionConstrainEnabled;
			return result;
		}

		#endregion
		#endregion

		#region	Methods



		/// <summary>
		/// Each setter only changes its flag and neither allocates nor clears the matching lists,
		/// so disabling and re-enabling a kind keeps the lists stored earlier.
		/// </summary>
		public override void SetDescriptionInclusionEnabled(bool enabled)
		{
			this.isDescriptionInclusionConstrainEnabled = enabled;
		}

		public override void SetDescriptionExclusionEnabled(bool enabled)
		{
			this.isDescriptionExclusionConstrainEnabled = enabled;
		}

		public override void SetUrlInclusionEnabled(bool enabled)
		{
			this.isUrlInclusionConstrainEnabled = enabled;
		}

		public override void SetUrlExclusionEnabled(bool enabled)
		{
			this.isUrlExclusionConstrainEnabled = enabled;
		}


		public override void SetFileNameInclusionEnabled(bool enabled)
		{
			this.isFileNameInclusionConstrainEnabled = enabled;
		}

		public override void SetFileNameExclusionEnabled(bool enabled)
		{
			this.isFileNameExclusionConstrainEnabled = enabled;
		}



		/// <summary>
		/// Returns the stored array reference itself: Read gives the base list, Write the override,
		/// ReadWrite the fallback. Changing the returned array's elements therefore changes this
		/// object's filter.
		/// </summary>
		public string[] GetDescriptionInclusions(NetworkUtilities.AccessMode mode)
		{
			switch (mode)
			{
			case NetworkUtilities.AccessMode.Read:
				return this.descriptionInclusionConstrain;
			case NetworkUtilities.AccessMode.Write:
				return this.descriptionInclusionOverride;
			case NetworkUtilities.AccessMode.ReadWrite:
				return this.descriptionInclusionFallback;
			// Any other mode value, such as an integer cast to AccessMode, yields null, the same
			// as a slot never set, so a null result cannot tell the two cases apart.
			default:
				return null;
			}
		}

		public string[] GetDescriptionExclusions(NetworkUtilities.AccessMode mode)
		{
			switch (mode)
			{
			case NetworkUtilities.AccessMode.Read:
				return this.descriptionExclusionConstrain;
			case NetworkUtilities.AccessMode.Write:
				return this.descriptionExclusionOverride;
			case NetworkUtilities.AccessMode.ReadWrite:
				return this.descriptionExclusionFallback;
			default:
				return null;
			}
		}

		public string[] GetUrlInclusions(NetworkUtilities.AccessMode mode)
		{
			switch (mode)
			{
			case NetworkUtilities.AccessMode.Read:
				return this.urlInclusionConstrain;
			case NetworkUtilities.AccessMode.Write:
				return this.urlInclusionOverride;
			case NetworkUtilities.AccessMode.ReadWrite:
				return this.urlInclusionFallback;
			default:
				return null;
			}
		}

		public string[] GetUrlExclusions(NetworkUtilities.AccessMode mode)
		{
			switch (mode)
			{
			case NetworkUtilities.AccessMode.Read:
				return this.urlExclusionConstrain;
			case NetworkUtilities.AccessMode.Write:
				return this.urlExclusionOverride;
			case NetworkUtilities.AccessMode.ReadWrite:
				return this.urlExclusionFallback;
			default:
				return null;
			}
		}

		public string[] GetFileNameInclusions(NetworkUtilities.AccessMode mode)
		{
			switch (mode)
			{
			case NetworkUtilities.AccessMode.Read:
				return this.fileNameInclusionConstrain;
			case NetworkUtilities.AccessMode.Write:
				return this.fileNameInclusionOverride;
			case NetworkUtilities.AccessMode.ReadWrite:
				return this.fileNameInclusionFallback;
			default:
				return null;
			}
		}

		public string[] GetFileNameExclusions(NetworkUtilities.AccessMode mode)
		{
			switch (mode)
			{
			case NetworkUtilities.AccessMode.Read:
				return this.fileNameExclusionConstrain;
			case NetworkUtilities.AccessMode.Write:
				return this.fileNameExclusionOverride;
			case NetworkUtilities.AccessMode.ReadWrite:
				return this.fileNameExclusionFallback;
			default:
				return null;
			}
		}

		/// <summary>
		/// The array is stored as given, not copied, so later edits to the caller's array show
		/// through here; passing null clears the slot. The ErrorLevel constant picks the kind
		/// inside setParsingConstrain.
		/// </summary>
		public void SetDescriptionInclusions(NetworkUtilities.AccessMode mode, string[] values)
		{
			this.setParsingConstrain(NetworkUtilities.ErrorLevel.None, mode, ref values);
		}

		public void SetDescriptionExclusions(NetworkUtilities.AccessMode mode, string[] values)
		{
			this.setParsingConstrain(NetworkUtilities.ErrorLevel.Low, mode, ref values);
		}

		public void SetUrlInclusions(NetworkUtilities.AccessMode mode, string[] values)
		{
			this.setParsingConstrain(NetworkUtilities.ErrorLevel.Medium, mode, ref values);
		}

		public void SetUrlExclusions(NetworkUtilities.AccessMode mode, string[] values)
		{
			this.setParsingConstrain(NetworkUtilities.ErrorLevel.High, mode, ref values);
		}

		public void SetFileNameInclusions(NetworkUtilities.AccessMode mode, string[] values)
		{
			this.setParsingConstrain(NetworkUtilities.ErrorLevel.Critical, mode, ref values);
		}

		public void SetFileNameExclusions(NetworkUtilities.AccessMode mode, string[] values)
		{
			this.setParsingConstrain(NetworkUtilities.ErrorLevel.Fatal, mode, ref values);
		}

		/// <summary>
		/// Singular overrides required by ConstraintBase; each forwards to the plural getter of the
		/// same kind with no extra logic.
		/// </summary>
		public override string[] GetDescriptionInclusion(NetworkUtilities.AccessMode mode) { return this.GetDescriptionInclusions(mode); }
		public override string[] GetDescriptionExclusion(NetworkUtilities.AccessMode mode) { return this.GetDescriptionExclusions(mode); }
		public override string[] GetUrlInclusion(NetworkUtilities.AccessMode mode) { return this.GetUrlInclusions(mode); }
		public override string[] GetUrlExclusion(NetworkUtilities.AccessMode mode) { return this.GetUrlExclusions(mode); }
		public override string[] GetFileNameInclusion(NetworkUtilities.AccessMode mode) { return this.GetFileNameInclusions(mode); }
		public override string[] GetFileNameExclusion(NetworkUtilities.AccessMode mode) { return this.GetFileNameExclusions(mode); }

		/// <summary>
		/// Setter counterparts of the overrides above, likewise forwarding unchanged.
		/// </summary>
		public override void SetDescriptionInclusion(NetworkUtilities.AccessMode mode, string[] values) { this.SetDescriptionInclusions(mode, values); }
		public override void SetDescriptionExclusion(NetworkUtilities.AccessMode mode, string[] values) { this.SetDescriptionExclusions(mode, values); }
		public override void SetUrlInclusion(NetworkUtilities.AccessMode mode, string[] values) { this.SetUrlInclusions(mode, values); }
		public override void SetUrlExclusion(NetworkUtilities.AccessMode mode, string[] values) { this.SetUrlExclusions(mode, values); }
		public override void SetFileNameInclusion(NetworkUtilities.AccessMode mode, string[] values) { this.SetFileNameInclusions(mode, values); }
		public override void SetFileNameExclusion(NetworkUtilities.AccessMode mode, string[] values) { this.SetFileNameExclusions(mode, values); }

		/// <summary>
		/// Forwards to SetUrlInclusions, so it writes the URL inclusion list of the given slot.
		/// </summary>
		public void S(NetworkUtilities.AccessMode mode, string[] values) { this.SetUrlInclusions(mode, values); }
		/// <summary>
		/// Overload that sets only the URL inclusion enable flag.
		/// </summary>
		public void S(bool enabled) { this.SetUrlInclusionEnabled(enabled); }

		#endregion


		/// <summary>
		/// Maps ErrorLevel to a kind: None is description inclusion, Low description exclusion,
		/// Medium URL inclusion, High URL exclusion, Critical file-name inclusion and Fatal
		/// file-name exclusion. The public setters, the getters and IsConstraintSatisfied depend on
		/// this exact pairing, so changing it in one place without the others mixes up the kinds.
		/// The values parameter is taken by ref but only read, so the caller's variable is never
		/// replaced.
		/// </summary>
		private void setParsingConstrain(NetworkUtilities.ErrorLevel constrain, NetworkUtilities.AccessMode mode, ref string[] values)
		{
			// An ErrorLevel outside these six, or a mode outside the three slots, matches no case
			// and leaves every field unchanged without any error.
			switch (constrain)
			{
			case NetworkUtilities.ErrorLevel.None:
				switch (mode)
				{
				case NetworkUtilities.AccessMode.Read:
					this.descriptionInclusionConstrain = values;
					break;
				case NetworkUtilities.AccessMode.Write:
					this.descriptionInclusionOverride = values;
					break;
				case NetworkUtilities.AccessMode.ReadWrite:
					this.descriptionInclusionFallback = values;
					break;
				}
				break;
			case NetworkUtilities.ErrorLevel.Low:
				switch (mode)
				{
				case NetworkUtilities.AccessMode.Read:
					this.descriptionExclusionConstrain = values;
					break;
				case NetworkUtilities.AccessMode.Write:
					this.descriptionExclusionOverride = values;
					break;
				case NetworkUtilities.AccessMode.ReadWrite:
					this.descriptionExclusionFallback = values;
					break;
				}
				break;
			case NetworkUtilities.ErrorLevel.Medium:
				switch (mode)
				{
				case NetworkUtilities.AccessMode.Read:
					this.urlInclusionConstrain = values;
					break;
				case NetworkUtilities.AccessMode.Write:
					this.urlInclusionOverride = values;
					break;
				case NetworkUtilities.AccessMode.ReadWrite:
					this.urlInclusionFallback = values;
					break;
				}
				break;
			case NetworkUtilities.ErrorLevel.High:
				switch (mode)
				{
				case NetworkUtilities.AccessMode.Read:
					this.urlExclusionConstrain = values;
					break;
				case NetworkUtilities.AccessMode.Write:
					this.urlExclusionOverride = values;
					break;
				case NetworkUtilities.AccessMode.ReadWrite:
					this.urlExclusionFallback = values;
					break;
				}
				break;
			case NetworkUtilities.ErrorLevel.Critical:
				switch (mode)
				{
				case NetworkUtilities.AccessMode.Read:
					this.fileNameInclusionConstrain = values;
					break;
				case NetworkUtilities.AccessMode.Write:
					this.fileNameInclusionOverride = values;
					break;
				case NetworkUtilities.AccessMode.ReadWrite:
					this.fileNameInclusionFallback = values;
					break;
				}
				break;
			case NetworkUtilities.ErrorLevel.Fatal:
				switch (mode)
				{
				case NetworkUtilities.AccessMode.Read:
					this.fileNameExclusionConstrain = values;
					break;
				case NetworkUtilities.AccessMode.Write:
					this.fileNameExclusionOverride = values;
					break;
				case NetworkUtilities.AccessMode.ReadWrite:
					this.fileNameExclusionFallback = values;
					break;
				}
				break;
			}
		}

		/// <summary>
		/// True only when IsConstraintSatisfied is true for all three slots of the kind. Because
		/// &amp;&amp; short-circuits, a false result for the Read slot skips the Write and
		/// ReadWrite checks. For example, if Read checks true and Write checks false, the result is
		/// false and ReadWrite is never examined.
		/// </summary>
		public bool HasConstraint(NetworkUtilities.ErrorLevel constrain)
		{
			return this.IsConstraintSatisfied(constrain, NetworkUtilities.AccessMode.Read)
				&& this.IsConstraintSatisfied(constrain, NetworkUtilities.AccessMode.Write)
				&& this.IsConstraintSatisfied(constrain, NetworkUtilities.AccessMode.ReadWrite);
		}

		/// <summary>
		/// Both forward to HasConstraint. IsKindEnabled therefore looks only at the lists and never
		/// consults the enable flags.
		/// </summary>
		public override bool IsKindEnabled(NetworkUtilities.ErrorLevel constrain) { return this.HasConstraint(constrain); }
		public bool m(NetworkUtilities.ErrorLevel constrain) { return this.HasConstraint(constrain); }

		/// <summary>
		/// Returns ControlUtils.IsArrayEmpty for the array that constrain and mode select. The
		/// field itself is passed by ref, so any write the helper makes lands directly in this
		/// object.
		/// </summary>
		public bool IsConstraintSatisfied(NetworkUtilities.ErrorLevel constrain, NetworkUtilities.AccessMode mode)
		{
			switch (constrain)
			{
			case NetworkUtilities.ErrorLevel.None:
				switch (mode)
				{
				case NetworkUtilities.AccessMode.Read:
					return ControlUtils.IsArrayEmpty(ref this.descriptionInclusionConstrain);
				case NetworkUtilities.AccessMode.Write:
					return ControlUtils.IsArrayEmpty(ref this.descriptionInclusionOverride);
				case NetworkUtilities.AccessMode.ReadWrite:
					return ControlUtils.IsArrayEmpty(ref this.descriptionInclusionFallback);
				// An unknown mode for a known kind returns true, and the outer default does the
				// same for an unknown kind, so out-of-range enum values always read as true.
				default:
					return true;
				}
			case NetworkUtilities.ErrorLevel.Low:
				switch (mode)
				{
				case NetworkUtilities.AccessMode.Read:
					return ControlUtils.IsArrayEmpty(ref this.descriptionExclusionConstrain);
				case NetworkUtilities.AccessMode.Write:
					return ControlUtils.IsArrayEmpty(ref this.descriptionExclusionOverride);
				case NetworkUtilities.AccessMode.ReadWrite:
					return ControlUtils.IsArrayEmpty(ref this.descriptionExclusionFallback);
				default:
					return true;
				}
			case NetworkUtilities.ErrorLevel.Medium:
				switch (mode)
				{
				case NetworkUtilities.AccessMode.Read:
					return ControlUtils.IsArrayEmpty(ref this.urlInclusionConstrain);
				case NetworkUtilities.AccessMode.Write:
					return ControlUtils.IsArrayEmpty(ref this.urlInclusionOverride);
				case NetworkUtilities.AccessMode.ReadWrite:
					return ControlUtils.IsArrayEmpty(ref this.urlInclusionFallback);
				default:
					return true;
				}
			case NetworkUtilities.ErrorLevel.High:
				switch (mode)
				{
				case NetworkUtilities.AccessMode.Read:
					return ControlUtils.IsArrayEmpty(ref this.urlExclusionConstrain);
				case NetworkUtilities.AccessMode.Write:
					return ControlUtils.IsArrayEmpty(ref this.urlExclusionOverride);
				case NetworkUtilities.AccessMode.ReadWrite:
					return ControlUtils.IsArrayEmpty(ref this.urlExclusionFallback);
				default:
					return true;
				}
			case NetworkUtilities.ErrorLevel.Critical:
				switch (mode)
				{
				case NetworkUtilities.AccessMode.Read:
					return ControlUtils.IsArrayEmpty(ref this.fileNameInclusionConstrain);
				case NetworkUtilities.AccessMode.Write:
					return ControlUtils.IsArrayEmpty(ref this.fileNameInclusionOverride);
				case NetworkUtilities.AccessMode.ReadWrite:
					return ControlUtils.IsArrayEmpty(ref this.fileNameInclusionFallback);
				default:
					return true;
				}
			case NetworkUtilities.ErrorLevel.Fatal:
				switch (mode)
				{
				case NetworkUtilities.AccessMode.Read:
					return ControlUtils.IsArrayEmpty(ref this.fileNameExclusionConstrain);
				case NetworkUtilities.AccessMode.Write:
					return ControlUtils.IsArrayEmpty(ref this.fileNameExclusionOverride);
				case NetworkUtilities.AccessMode.ReadWrite:
					return ControlUtils.IsArrayEmpty(ref this.fileNameExclusionFallback);
				default:
					return true;
				}
			default:
				return true;
			}
		}

		/// <summary>
		/// ConstraintBase override that forwards unchanged to IsConstraintSatisfied.
		/// </summary>
		public override bool CheckConstraint(NetworkUtilities.ErrorLevel constrain, NetworkUtilities.AccessMode mode) { return this.IsConstraintSatisfied(constrain, mode); }
	}
}
