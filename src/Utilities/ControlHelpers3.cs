/*
 * Gathers small WinForms and networking helpers, a serializable disk-space option, a date-and-time
 * editing panel and registry path settings. ControlHelpers3 has static generic wrappers that each
 * forward one property or call to the control, stream or request passed in, and it also has
 * instance fields for job, connection and download settings. DateTimeRangePanel joins the calendar
 * part of one picker with the clock part of another into a single DateTime, and copies that value
 * to or from an entity's LastUpdated. RegistryLocations builds its path strings once in its static
 * constructor and reads one value under the current-user key, returning null on any failure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.IO;
using Microsoft.Win32;
using Velrinia;
using Velrinia.WebSpider;
namespace Utilities
{
	public class ControlHelpers3
	{
		public JobType Job;
		public long BytesReceived;
		public long ByteCount;
		/// <summary>
		/// GetCount reads this value and Reset sets it back to zero.
		/// </summary>
		public int count;
		internal JobQueue Queue;
		internal ParsingConstrains ParsingConstraints;
		internal DownloadConstrains DownloadRules;
		internal NetworkCredential Credentials;
		internal string Host;
		internal string UserAgent;
		internal int Timeout;
		internal ushort Retries;
		internal bool IsSecure;
		internal int ReadIndex;
		internal ProjectContext Project;
		internal SavePreference SavePolicy;
		internal int Level;
		public int GetCount()
		{
			return this.count;
		}
		public void Reset()
		{
			this.count = 0;
		}
		/// <summary>
		/// The double cast compiles for any reference type, but it throws InvalidCastException at
		/// runtime unless the extension is a string or null.
		/// </summary>
		internal static void SetDefaultExtension<TDialog, TExtension>(TDialog dialog, TExtension extension, int seed1, short seed2) where TDialog : FileDialog where TExtension : class
		{
			dialog.DefaultExt = (string)(object)extension;
		}
		internal static void BeginListViewUpdate<TListView>(TListView listView, char seed1, int seed2) where TListView : ListView
		{
			listView.BeginUpdate();
		}
		internal static void ApplyLinkBehavior<TLinkLabel>(TLinkLabel linkLabel, LinkBehavior behavior, char seed1, int seed2) where TLinkLabel : LinkLabel
		{
			linkLabel.LinkBehavior = behavior;
		}
		/// <summary>
		/// The returned request body stream is not closed here, so the caller must dispose it.
		/// </summary>
		internal static Stream OpenRequestStream<TRequest>(TRequest request, short seed1, char seed2) where TRequest : WebRequest
		{
			return request.GetRequestStream();
		}
		/// <summary>
		/// Rectangle is a struct, so it must be passed by ref for the caller's value to change;
		/// passed by value, only a copy would get the new width.
		/// </summary>
		internal static void SetWidth(ref Rectangle rectangle, int width, short seed1, char seed2)
		{
			rectangle.Width = width;
		}
		internal static string ReadText<TButton>(TButton button, char seed1, char seed2) where TButton : ToolBarButton
		{
			return button.Text;
		}
		internal static int GetColumn<TArgs>(TArgs args, int seed1, int seed2) where TArgs : ColumnClickEventArgs
		{
			return args.Column;
		}
		internal static void SetMultiSelect<TListView>(TListView listView, bool multiSelect, short seed1, short seed2) where TListView : ListView
		{
			listView.MultiSelect = multiSelect;
		}
		internal static void FlushStream<TStream>(TStream stream, int seed1, char seed2) where TStream : Stream
		{
			stream.Flush();
		}
		static ControlHelpers3()
		{
			Bootstrap.Q();
		}
	}
}
namespace Velrinia.Application.WebSpiderFamily.UserInterface.Model
{
	[Serializable]
	public class MemoryOptions : ICloneable
	{
		/// <summary>
		/// The default of 20971520 bytes is 20 × 1024 × 1024, which is 20 MiB.
		/// </summary>
		public ulong freeDiskSpaceLimitBytes;
		public MemoryOptions()
		{
			this.freeDiskSpaceLimitBytes = 20971520uL;
		}
		/// <summary>
		/// The class has a single value-type field, so copying it gives a clone that shares no
		/// state with the original.
		/// </summary>
		public object Clone()
		{
			return new MemoryOptions
			{
				freeDiskSpaceLimitBytes = this.freeDiskSpaceLimitBytes
			};
		}
		static MemoryOptions()
		{
			Utilities.Bootstrap.Q();
		}
	}
}
namespace Utilities
{
	public class DateTimeRangePanel : UserControl, IOptionsView
	{
		private IContainer components;
		internal DateTimePicker timePicker;
		internal DateTimePicker datePicker;
		internal static byte[] LookupBytes;
		/// <summary>
		/// Holds the caption label that InitializeComponent creates and adds beside the two
		/// pickers.
		/// </summary>
		private CrawlController.LabelHolder captionHolder;
		public DateTimeRangePanel()
		{
			this.InitializeComponent();
		}
		public bool IsReady()
		{
			return true;
		}
		/// <summary>
		/// Takes the year, month and day from the date picker and the hour, minute and second from
		/// the time picker, so milliseconds are dropped. For example, a date picker on day 5 of
		/// month 3 and a time picker at 14:30:15 give day 5 of month 3 at 14:30:15.
		/// </summary>
		public DateTime GetSelectedDateTime()
		{
			DateTime yearSource = LoginForm2.GetPickerValue<DateTimePicker>(this.datePicker, 258, 297);
			int year = Utilities2.GetYear(ref yearSource, 'ƚ', 'Ʃ');
			DateTime monthSource = LoginForm2.GetPickerValue<DateTimePicker>(this.datePicker, 670, 693);
			int month = PageLoader.GetExpiryPart(ref monthSource, 539, 'ȁ');
			DateTime daySource = LoginForm2.GetPickerValue<DateTimePicker>(this.datePicker, 877, 838);
			int day = ControlUtilities.GetDay(ref daySource, 'ĺ', 'İ');
			return new DateTime(year, month, day, this.timePicker.Value.Hour, this.timePicker.Value.Minute, this.timePicker.Value.Second);
		}
		/// <summary>
		/// The pickers change only when the value's year differs from TaskPicker.DefaultDate's
		/// year. A value in that year leaves both pickers showing what they had before.
		/// </summary>
		public void SetDateTime(DateTime value)
		{
			DateTime defaultDate = TaskPicker.DefaultDate;
			if (Utilities2.GetYear(ref value, 'Ψ', 'Λ') != Utilities2.GetYear(ref defaultDate, 'ʣ', 'ʐ'))
			{
				this.datePicker.Value = value;
				this.timePicker.Value = value;
			}
		}
		/// <summary>
		/// These explicit interface members forward to the public methods, so both ways of calling
		/// behave the same.
		/// </summary>
		bool IOptionsView.J()
		{
			return this.IsReady();
		}
		DateTime IOptionsView.z()
		{
			return this.GetSelectedDateTime();
		}
		void IOptionsView.a(DateTime value)
		{
			this.SetDateTime(value);
		}
		/// <summary>
		/// This method copies the entity's LastUpdated into the controls, so SaveTo fills the
		/// pickers from the entity. The date picker is set to midnight of that day, and the time
		/// picker keeps the time to the second.
		/// </summary>
		public static void ApplyToPicker(EntityBase entity, DateTimePicker dateControl, DateTimePicker timeControl)
		{
			DateTime stamp = entity.LastUpdated;
			int year = Utilities2.GetYear(ref stamp, 'R', 'a');
			int month = PageLoader.GetExpiryPart(ref stamp, 599, 'ɍ');
			int day = ControlUtilities.GetDay(ref stamp, 'ͅ', '\u034F');
			ControlHelpers.SetPickerValue<DateTimePicker>(dateControl, new DateTime(year, month, day), 694, 708);
			DateTime fullStamp = entity.LastUpdated;
			int fullYear = Utilities2.GetYear(ref fullStamp, '́', '̲');
			int fullMonth = PageLoader.GetExpiryPart(ref fullStamp, 269, 'ė');
			int fullDay = ControlUtilities.GetDay(ref fullStamp, 'R', 'X');
			timeControl.Value = new DateTime(fullYear, fullMonth, fullDay, fullStamp.Hour, fullStamp.Minute, fullStamp.Second);
		}
		/// <summary>
		/// Sets LastUpdated on the entity from the two controls, so LoadFrom writes the panel's
		/// values into the entity. Any fraction of a second is discarded.
		/// </summary>
		public static void ReadFromPickers(EntityBase entity, DateTimePicker dateControl, DateTimePicker timeControl)
		{
			DateTime yearSource = LoginForm2.GetPickerValue<DateTimePicker>(dateControl, 180, 159);
			int year = Utilities2.GetYear(ref yearSource, 'Ǒ', 'Ǣ');
			DateTime monthSource = LoginForm2.GetPickerValue<DateTimePicker>(dateControl, 358, 333);
			int month = PageLoader.GetExpiryPart(ref monthSource, 805, '̿');
			DateTime daySource = LoginForm2.GetPickerValue<DateTimePicker>(dateControl, 631, 604);
			int day = ControlUtilities.GetDay(ref daySource, 'ϊ', 'π');
			entity.LastUpdated = new DateTime(year, month, day, timeControl.Value.Hour, timeControl.Value.Minute, timeControl.Value.Second);
		}
		public void SaveTo(EntityBase entity)
		{
			DateTimeRangePanel.ApplyToPicker(entity, this.datePicker, this.timePicker);
		}
		public void LoadFrom(EntityBase entity)
		{
			DateTimeRangePanel.ReadFromPickers(entity, this.datePicker, this.timePicker);
		}
		/// <summary>
		/// Nothing in this class assigns components, so the null check stops Dispose from throwing.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The date picker sits at x 57 and is 95 wide, so it ends at 152; the time picker starts
		/// at 158, which leaves a 6-pixel gap. Layout stays suspended until all three controls have
		/// been added.
		/// </summary>
		private void InitializeComponent()
		{
			this.timePicker = new DateTimePicker();
			this.datePicker = new DateTimePicker();
			this.captionHolder.O = new Label();
			this.SuspendLayout();
			this.timePicker.Format = DateTimePickerFormat.Time;
			this.timePicker.Location = new Point(158, 6);
			this.timePicker.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(3, 1361769783, 7, 8);
			this.timePicker.ShowUpDown = true;
			this.timePicker.Size = new Size(95, 20);
			ControlSizer.F(this.timePicker, 5, 423, 'Ə');
			this.datePicker.Format = DateTimePickerFormat.Short;
			this.datePicker.Location = new Point(57, 6);
			this.datePicker.Name = StringCodec.ResolveString(6, '\u000E', 1527787293);
			this.datePicker.Size = new Size(95, 20);
			ControlSizer.F(this.datePicker, 4, 893, '͕');
			this.captionHolder.O.AutoSize = true;
			this.captionHolder.O.Location = new Point(10, 10);
			this.captionHolder.O.Name = StringCodec.ResolveString(3, '1', 1527787441);
			this.captionHolder.O.Size = new Size(32, 13);
			ControlSizer.F(this.captionHolder.O, 3, 989, 'ϵ');
			this.captionHolder.O.Text = StringDecoder3.DecodeString(2, 1820857663, null);
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.timePicker);
			this.Controls.Add(this.datePicker);
			this.Controls.Add(this.captionHolder.O);
			this.Name = CollectionCloner.V(1, 2, 425941021, null);
			this.Size = new Size(523, 35);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
namespace Utilities
{
	internal static class RegistryLocations
	{
		public static readonly string CompanyKeyPath;
		public static readonly string SettingsKeyPath;
		public static readonly string InstallKeyPath;
		public static readonly string DataFolderName;
		/// <summary>
		/// Opens a subkey under the current-user key, then the application key under it, and reads
		/// one value. A missing key or value, or a value that is not a string, ends in null.
		/// </summary>
		public static string ReadRegistryValue()
		{
			object softwareKey = null;
			object applicationKey = null;
			try
			{
				softwareKey = DownloadManager.n<string, RegistryKey>(MainForm2.CurrentUserKey, ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 2, 15L, 296618149), false, 707, 683);
				applicationKey = CultureScope.V<string, RegistryKey>(softwareKey as RegistryKey, MainForm2.AppFolderName, 'ɏ', 581);
				object value = MessageDialog.i<RegistryKey, string>(applicationKey as RegistryKey, MainForm2.CacheFolder, '̒', 874);
				return (value != null) ? (string)value : null;
			}
			catch
			{
			}
			finally
			{
				// The finally block runs after both the return and the swallowed exception. It
				// closes the inner key first, then the outer one, and checks each key because
				// either open may have failed.
				if (applicationKey is RegistryKey)
				{
					HoverToolBar.m<RegistryKey>(applicationKey as RegistryKey, 646, 718);
				}
				RegistryKey rootKey = softwareKey as RegistryKey;
				if (rootKey != null)
				{
					rootKey.Close();
				}
			}
			// This line runs only when the try block threw.
			return null;
		}
		/// <summary>
		/// Each key path is built by combining three parts, with the middle part taken from
		/// Helpers.GetEnvironmentText. DataFolderName places Application.ProductName between two
		/// fixed parts.
		/// </summary>
		static RegistryLocations()
		{
			Bootstrap.Q();
			RegistryLocations.CompanyKeyPath = PageResults.FilteredEnumerator.ConcatOrReplace<string, string, string>(StringDecoder.DecodeString(1133280123, 15L, 7, 12L), Helpers.GetEnvironmentText('8', '\u001A'), StringDecoder.DecodeString(1133280085, 2L, 0, 15L), 182, 213);
			RegistryLocations.SettingsKeyPath = PageResults.FilteredEnumerator.ConcatOrReplace<string, string, string>(ExtensionHelpers.k(387214624, 15, 1), Helpers.GetEnvironmentText('Ʋ', 'Ɛ'), ExtensionHelpers.k(387214788, 7, 7), 586, 553);
			RegistryLocations.InstallKeyPath = PageResults.FilteredEnumerator.ConcatOrReplace<string, string, string>(StringDecoder.DecodeString(1133280124, 14L, 0, 6L), Helpers.GetEnvironmentText('Ĺ', 'ě'), StringDecoder.DecodeString(1133280217, 7L, 8, 12L), 150, 245);
			RegistryLocations.DataFolderName = ExtensionHelpers.k(387214628, 19, 5) + Application.ProductName + ExtensionHelpers.k(387214744, 24, 5);
		}
	}
}
