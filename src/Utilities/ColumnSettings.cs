/*
 * Stores a duration, a text value and a lazily built column store, keeping each on an attached
 * target when there is one and in a local values dictionary otherwise. Initialize composes the
 * text from a required protocol, an optional resource and an optional response code, and clears
 * the columns. TryParse reads that text back as XML and recovers the same three parts with a
 * regular expression. Describe turns a successful parse into display text. CopyFrom and
 * LoadProperties move text and columns to another instance or onto the target, and the static
 * helpers at the end each wrap one framework call.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;

namespace Utilities
{
	[XmlType(IncludeInSchema = false)]
	public sealed class ColumnSettings : EntityBase, IDisplayable
	{
		//
		// PROPERTIES
		//

		[DefaultValue(typeof(TimeSpan), "00:00:00")]
		public TimeSpan Duration
		{
			// An attached target is read first; otherwise the dictionary is used, and a missing
			// key yields TimeSpan.Zero, matching the DefaultValue attribute.
			get
			{
				TimeSpan result;

				if (target != null)
					result = NativeReader.r(((IItemDetails)target).Signature());
				else if (values.ContainsKey(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(22, 1361769707, 5, 1)))
					result = (TimeSpan)values[ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(30, 1361769708, 1, 6)];
				else
					result = TimeSpan.Zero;

				return result;
			}

			set
			{
				// A value written while no target is attached goes to the dictionary, and this
				// property reads it back only while there is still no target.
				if (target != null)
					((IItemDetails)target).Signature(NativeReader.E(value));
				else
					values[ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(15, 1361769710, 2, 4)] = value;
			}
		}

		/// <summary>
		/// Forwards to Duration, so both names share one storage.
		/// </summary>
		TimeSpan IDisplayable.Timeout
		{
			get { return Duration; }
			set { Duration = value; }
		}

		[DefaultValue((string)null)]
		public string Text
		{
			get
			{
				string result;

				// Same target-or-dictionary pattern as Duration, with null when the key is absent.
				if (target != null)
					result = ((IItemDetails)target).Code();
				else if (values.ContainsKey(IntKeyResolver.k(387218747, 16, 6)))
					result = (string)values[IntKeyResolver.k(387218744, 13, 5)];
				else
					result = null;

				return result;
			}
			set
			{
				if (target != null)
					((IItemDetails)target).Code(value);
				else
					values[IntKeyResolver.k(387218745, 1, 4)] = value;
			}
		}

		public PropertyStore Columns
		{
			// Built on first access and kept in base.cache. With a target it wraps the target's
			// members, otherwise it starts empty; attaching a target later does not rebuild it
			// here.
			get
			{
				if (base.cache == null)
				{
					if (target != null)
						base.cache = new PropertyStore(((IItemDetails)target).Members());
					else
						base.cache = new PropertyStore();
				}

				return base.cache;
			}
		}

		//
		// CONSTRUCTOR
		//

		static ColumnSettings()
		{
			Bootstrap.Q();
		}

		public ColumnSettings()
			: base(Defaults.R)
		{
		}

		/// <summary>
		/// Builds the text at once through Initialize, so this constructor throws when protocol
		/// fails the emptiness check.
		/// </summary>
		public ColumnSettings(string protocol, string resource, int? responseCode)
			: this()
		{
			Initialize(
				(protocol),
				(resource),
				(responseCode)
			);
		}

		internal ColumnSettings(ReaderSource settings)
			: base(settings)
		{
		}

		//
		// IMPL.
		//

		public override void CopyFrom(EntityBase newStats)
		{
			base.CopyFrom(newStats);

			// Text and columns are copied only when this comparison on newStats and this holds;
			// otherwise only the base copy applies.
			if (OptionsPanel.GetTypeOf<object>(newStats, 764, 720) == Equality.MemberKeys.P<object>(this, 368, 263))
			{
				Text = ((ColumnSettings)newStats).Text;
				((ColumnSettings)newStats).Columns.CopyTo(Columns);
			}
		}

		//
		// AS METHODS
		//

		public bool TryParse(out string protocol, out string resource, out int? responseCode)
		{
			IComparable value;
			Group res;
			bool result;

			MemoryStream stream;
			XmlTextReader reader;

			System.Collections.Generic.IEnumerable<char> srcValue, srcVal;

			//
			// Initialize.
			//
			result = false;
			// Every output starts unset and result false, so giving up at any step returns false;
			// protocol gets null through srcVal.
			srcVal = null;
			resource = null;
			protocol = srcVal as string;
			responseCode = null;

			//
			// Parse.
			//
			if (!ItemList.IsEmptyString<string>(Text, '\u0086', 193))
			{
				// The text is encoded to bytes and parsed as XML from memory.
				stream = new MemoryStream(DateInputControl.GetEncodedBytes<string, Encoding>(ConfigEntry.GetEncoding('\u0333', 879), Text, '\u00DF', 188));
				try
				{
					reader = new XmlTextReader(stream);
					// With no resolver, the reader does not fetch external entities or DTDs the
					// text refers to.
					reader.XmlResolver = null;
					// Any exception while reading is swallowed by the empty catch below, so
					// malformed XML just yields false.
					try
					{
						PathHelper.MoveToContentNode<XmlReader>(reader, '\u02BB', 681);
						PathHelper.ReadRequiredElement<XmlReader, string>(reader, ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(26, 1361769683, 0, 1), '\u0088', 200);

						if (ControlHelpers7.AreTextEqual<string, string>(StringDecoder.GetReaderName<XmlReader>(reader, '\u03FB', 899), ConfigHolder.TypeLookup.h(1, typeof(RegistryHelper), null, 2095204937), '\u00F5', '\u00F1')
							&& ResponseWrapper.HasAttribute<XmlReader, string>(reader, StringDecoder.DecodeString(1133279010, 13L, 5, 8L), 261, 278))
						{
							// The first element's text is the candidate protocol; it is kept only
							// if a later attribute matches it, ignoring case.
							value = ProjectRunner.ReadElementText<XmlReader>(reader, 910, 994);

							if (ControlFinder.ControlFinder.yE.y<XmlReader>(reader, 753, 726)
								&& ControlStyler2.TryReadToDescendant<string, XmlReader>(reader, ConfigHolder.TypeLookup.h(7, typeof(ConstraintBuilder.MissingPageException), null, 2095204951), 946, 954)
								&& CookieCrawler.MatchString<string, string>((string)value, UrlFetcher.ReadAttribute<string, XmlReader>(reader, StringDecoder.DecodeString(1133279013, 15L, 2, 2L), 395, 384), StringComparison.InvariantCultureIgnoreCase, '\u0237', 529))
							{
								srcValue = ProjectRunner.ReadElementText<XmlReader>(reader, 1011, 926);
								// The next element's text is matched against a pattern, and the
								// outputs are set only when that match succeeds.
								res = PageLoader.MatchPattern<string, string>(srcValue as string, StringDecoder.DecodeString(1133279019, 12L, 5, 0L), RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace, 46, '7');

								if (ItemGroup.t<Group>(res as Match, 989, 924))
								{
									protocol = value as string;

									// resource is taken only from a group reported as successful.
									// A non-numeric response-code capture makes Convert.ToInt32
									// throw, which leaves result false even though protocol and
									// resource may already be set.
									if (ItemGroup.t<Group>(TextCodec.GetGroupByName<GroupCollection, string>(SessionSettings.GetGroups<Match>((Match)res, 678, 688), ExecAction.DecryptString(13, null, 531696108, 2), 257, 314), 1017, 952))
										resource = ((Match)res).Groups[ExecAction.DecryptString(7, null, 531696107, 5)].Value;

									if (((Match)res).Groups[StringDecoder3.DecodeString(6, 1820858834, null)].Success)
										responseCode = Convert.ToInt32(((Match)res).Groups[StringDecoder3.DecodeString(3, 1820858839, null)].Value);

									result = true;
								}
							}
						}
					}
					catch
					{
					}
					finally
					{
						if (reader is XmlTextReader)
							((IDisposable)reader).Dispose();
					}
				}
				finally
				{
					if (stream != null)
						((IDisposable)stream).Dispose();
				}
			}

			return result;
		}

		public void Initialize(string protocol, string resource, int? responseCode)
		{
			object builder;
			bool flag;
			bool flag1;

			//
			// Initialize.
			//
			builder = new StringBuilder();

			// protocol is required; resource and responseCode each add a fragment only when
			// present.
			if (ItemList.IsEmptyString<string>(protocol, 'p', 55))
				throw new ArgumentNullException(ExecAction.DecryptString(10, null, 531696087, 5));

			ConstraintBuilder.W<StringBuilder, object, string>(builder as StringBuilder, IntKeyResolver.k(387218889, 30, 7), protocol, '\u03B0', 1016);

			flag = !ItemList.IsEmptyString<string>(resource, '\u00C7', 128);
			flag1 = responseCode.HasValue;
			// The enclosing fragment is written only when at least one optional part exists. The
			// separator inside it appears only when both exist, so a resource alone gives one
			// fragment and no separator.
			if (flag || flag1)
			{
				TimeoutOptions.v<string, StringBuilder>(builder as StringBuilder, ControlHelpers2.ResourceDecoder.DecodeString(8, 1336371241, 7L), '\u025B', '\u0248');

				if (flag)
					ConstraintBuilder.W<StringBuilder, object, string>((StringBuilder)builder, ConstraintBuilder.DecodeHelpers.DecodeEntry(2, 2, 1L, 296619595), resource, '\u0193', 475);

				if (flag && flag1)
					TimeoutOptions.v<string, StringBuilder>((StringBuilder)builder, StringCodec.ResolveString(7, '\u00C0', 1527787332), '\u018E', '\u019D');

				if (flag1)
					ConstraintBuilder.W<StringBuilder, object, string>(builder as StringBuilder, StringDecoder3.DecodeString(1, 1820858833, null), (object)responseCode.Value, '\u0143', 267);

				((StringBuilder)builder).Append(IntKeyResolver.k(387218824, 4, 3));
			}

			((StringBuilder)builder).Append(ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 5, 6L, 296619621));

			// Columns are cleared before Text is replaced, so no entries from earlier content
			// remain.
			Columns.Clear();
			Text = (builder as StringBuilder).ToString();
		}

		internal override void LoadProperties(IRecordLinks response)
		{
			// After the base load, a column cache that has already been built is pushed onto the
			// target's members; if Columns was never read, nothing is pushed.
			base.LoadProperties(response);

			if (base.cache != null)
				base.cache.PushTo(((IItemDetails)target).Members());
		}

		//
		// OVERRIDES
		//

		protected override string Describe()
		{
			string protocol;
			string resource;
			int? responseCode;
			object builder;

			// The output always includes the protocol, adds the resource when it is non-empty and
			// the response code when present. Text that does not parse falls back to a fixed
			// resource string.
			if (TryParse(out protocol, out resource, out responseCode))
			{
				builder = new StringBuilder();
				ConstraintBuilder.W<StringBuilder, object, string>((StringBuilder)builder, TextResources.GetAddText(), protocol, '\u0332', 890);

				if (!ItemList.IsEmptyString<string>(resource, '+', 108))
					ConstraintBuilder.W<StringBuilder, object, string>((StringBuilder)builder, TextResources.GetNoText(), resource, '\u03F9', 945);

				if (responseCode != null)
					((StringBuilder)builder).AppendFormat(TextResources.GetZoneText(), (object)responseCode.Value);

				return ((StringBuilder)builder).ToString();
			}

			return TextResources.GetBodyText();
		}

		//
		// HELPERS
		//

		internal static System.Windows.Forms.ListView.ColumnHeaderCollection GetColumnHeaders<T0>(T0 listView, short seed, char salt) where T0 : System.Windows.Forms.ListView
		{
			return listView.Columns;
		}

		internal static DateTime ParseDate(int seed, char salt)
		{
			// Returns the local date with the time set to midnight.
			return DateTime.Today;
		}

		internal static int GetDays(ref TimeSpan span, char seed, char salt)
		{
			// Days is the whole-day part, e.g. 1.18:00:00 gives 1; span is passed by ref but is
			// not changed.
			return span.Days;
		}

		internal static string FormatOffset(DateTimeOffset offset, short seed, char salt)
		{
			// Formats the offset in the XML Schema dateTime form, including the UTC offset.
			return XmlConvert.ToString(offset);
		}

		internal static System.Reflection.Assembly GetAssemblyOf<T0>(T0 type, short seed, int salt) where T0 : Type
		{
			return System.Reflection.Assembly.GetAssembly(type);
		}

		internal static bool AreSameReference<T0, T1>(T0 first, T1 second, short seed, short salt)
		{
			// Compares identity, not value; value-type arguments are boxed separately, so two
			// equal structs give false.
			return object.ReferenceEquals(first, second);
		}

		internal static void SetImageList<T0, T1>(T0 toolBar, T1 imageList, int seed, int salt) where T0 : System.Windows.Forms.ToolBar where T1 : class
		{
			// The cast through object lets any class type through; a non-null argument that is not
			// an ImageList throws InvalidCastException at run time.
			toolBar.ImageList = (System.Windows.Forms.ImageList)(object)imageList;
		}

		internal static void SetBackgroundImage<T0, T1>(T0 control, T1 image, char seed, int salt) where T0 : System.Windows.Forms.Control where T1 : System.Drawing.Image
		{
			control.BackgroundImage = image;
		}
	}
}
