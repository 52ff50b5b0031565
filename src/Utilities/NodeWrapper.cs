/*
 * Wraps a native node in a managed settings object that can exist detached. Until Bind attaches
 * it, values such as Id are kept in the Properties dictionary; once Native is set, reads and
 * writes go to the native node instead. Bind picks the native node from the host by the wrapper's
 * subclass, replays the stored values onto it through reflection and then empties the dictionary.
 * CreateFor and CreateWrapper map a NodeKind to a subclass, and Clone uses CreateFor with Kind
 * followed by CopyFrom. Each static helper makes one framework call only when its key and check
 * arguments pass an XOR test; otherwise it does nothing or returns a fallback value.
 */
namespace Utilities
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Globalization;
	using System.IO;
	using System.Net;
	using System.Reflection;
	using System.Windows.Forms;
	using System.Xml;
	using System.Xml.Serialization;

	/// <summary>
	/// Определяет базовый класс для настройки объекта
	/// </summary>
	public abstract class NodeWrapper : IDisposable, ICloneable
	{
		/// <summary>
		/// Создает копию данного объекта
		/// </summary>
		/// <returns>Копия объекта</returns>
		public object Clone()
		{
			// Kind picks the subclass, so a detached ExecAction, whose Kind is Unknown, still
			// clones into an ExecAction through the default branch.
			ICloneable copy = CreateFor(this.Kind);
			((NodeWrapper)copy).CopyFrom(this);
			return copy as NodeWrapper;
		}

		/// <summary>
		/// The base copy moves only Id. An attached source supplies it through its native node,
		/// while the new detached copy stores it in Properties. Subclasses extend this to copy
		/// their own values.
		/// </summary>
		protected virtual void CopyFrom(NodeWrapper source)
		{
			this.Id = source.Id;
		}

		/// <summary>
		/// Holds values set before Bind, keyed by the native property name that InvokeMember later
		/// sets, for example "ID".
		/// </summary>
		protected Dictionary<string, object> Properties = new Dictionary<string, object>();

		protected NodeWrapper()
		{
		}

		/// <summary>
		/// Освобождает ресурсы, занятые объектом
		/// </summary>
		public virtual void Dispose()
		{
			if (this.Native != null)
				ResourceEntry.ReleaseCom<object>(this.Native, 978, 934);
		}

		/// <summary>
		/// Возвращает тип настроек
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public NodeKind Kind
		{
			get
			{
				// An attached wrapper asks its native node. A detached one derives the kind from
				// its subclass, and ExecAction falls through to Unknown.
				if (this.Native != null)
					return this.Native.y();
				else if (this is RecordItem)
					return NodeKind.Page;
				else if (this is Message2)
					return NodeKind.Panel2;
				else if (this is FrameNode)
					return NodeKind.Frame;
				else
					return NodeKind.Unknown;
			}
		}

		internal NativeNode Native;
		internal ChildBinding Descriptor;
		internal PropertyStore Slot;

		/// <summary>
		/// Возвращает true, если объект связан с внутренним узлом
		/// </summary>
		internal virtual bool IsAttached()
		{
			return this.Native != null;
		}

		/// <summary>
		/// Получает или задает идентификатор объекта
		/// </summary>
		[XmlAttribute(AttributeName = "id", DataType = "ID")]
		[System.ComponentModel.DefaultValue(null)]
		public virtual string Id
		{
			get
			{
				// A detached read returns null until Id has been set, because the key is absent
				// until then.
				if (this.Native != null)
					return this.Native.x();
				else if (this.Properties.ContainsKey("ID"))
					return (string)Properties["ID"];
				else
					return null;
			}
			set
			{
				if (this.Native != null)
					this.Native.x(value);
				else
					this.Properties["ID"] = value;
			}
		}

		#region Переопределенные методы

		/// <summary>
		/// Возвращает строковое представление настроек
		/// </summary>
		public override string ToString()
		{
			return this.Id;
		}

		#endregion

		/// <summary>
		/// Возвращает строковое представление настроек
		/// </summary>
		/// <param name="culture">Культура для форматирования чисел</param>
		public virtual string FormatFor(CultureInfo culture)
		{
			// The culture is in effect only while ToString runs, so overrides that format numbers
			// use it; the base ToString just returns Id.
			using (new CultureScope(culture))
				return this.ToString();
		}

		internal virtual void Bind(ChildBinding binding)
		{
		}

		/// <param name="settings">Настройки</param>
		internal virtual void Bind(IRecordLinks settings)
		{
			// The anchor is used as a NodeHost and released once the native node has been
			// obtained.
			object options = settings.Anchor();
			if (this is RecordItem)
				Native = (options as NodeHost).Q(NodeKind.Page);
			else if (this is ExecAction)
				Native = (options as NodeHost).Q(NodeKind.Unknown);
			else if (this is FrameNode)
				Native = (options as NodeHost).Q(NodeKind.Frame);
			else if (this is Message2)
				Native = (options as NodeHost).Q(NodeKind.Panel2);
			else
				throw new ArgumentException();

			ResourceEntry.ReleaseCom<object>(options as NodeHost, 5, 113);

			// Each stored value is set as a property of the same name on the native object. An
			// exception thrown inside the setter is rethrown as its inner exception. Any other
			// failure, such as a missing property, is ignored and that value is dropped.
			foreach (string s in Properties.Keys)
			{
				try
				{
					Native.GetType().InvokeMember(s, BindingFlags.SetProperty, null, Native, new object[] { Properties[s] });
				}
				catch (TargetInvocationException ex) { throw ex.InnerException; }
				catch { }
			}

			// From here on Id goes through Native, so the stored values are no longer read.
			Properties.Clear();
		}

		internal static NodeWrapper CreateWrapper(NativeNode node)
		{
			// Unlike CreateFor, this wraps an existing native node, casting it to the type each
			// subclass constructor takes.
			switch (node.y())
			{
				case NodeKind.Page:
					return new RecordItem((NativeRecord)node);
				case NodeKind.Frame:
					return new FrameNode((IRecordEntry)node);
				case NodeKind.Panel2:
					return new Message2((MessageStore)node);
				default:
					return new ExecAction((IDocumentInfo)node);
			}
		}

		public static NodeWrapper CreateFor(NodeKind kind)
		{
			switch (kind)
			{
				case NodeKind.Page:
					return new RecordItem();
				case NodeKind.Frame:
					return new FrameNode();
				case NodeKind.Panel2:
					return new Message2();
				default:
					return new ExecAction();
			}
		}

		internal static void ApplyTimeout<T>(T request, int timeout, short key, int check)
			where T : WebRequest
		{
			// Sets the timeout only when (key XOR check) minus 121 is zero, for example key 0 with
			// check 121; any other pair leaves the request unchanged.
			if (((key ^ check) - 121) == 0)
				request.Timeout = timeout;
		}

		internal static string JoinStrings<T0, T1, T2, T3>(T2 first, T1 second, T0 third, T3 fourth, short key, int check)
			where T0 : class
			where T1 : class
			where T2 : class
			where T3 : class
		{
			// Joins the four arguments in parameter order, first to fourth, each cast to string,
			// only when (check XOR key) equals 88; otherwise the result is null.
			if (((check ^ key) - 88) == 0)
				return string.Concat((string)(object)first, (string)(object)second, (string)(object)third, (string)(object)fourth);
			return null;
		}

		internal static void ApplyBorderSize<T>(T appearance, int size, int check, char key)
			where T : FlatButtonAppearance
		{
			// Same gate pattern with 65: key 'A' with check 0 passes, while a failing pair leaves
			// the border unchanged.
			if (((key ^ check) - 65) == 0)
				appearance.BorderSize = size;
		}

		internal static void ApplyText<T0, T1>(T1 item, T0 text, int check, char key)
			where T0 : class
			where T1 : ListViewItem
		{
			if (((key ^ check) - 92) == 0)
				item.Text = (string)(object)text;
		}

		internal static object GetTag<T>(T node, int check, short key)
			where T : TreeNode
		{
			// A failing pair and a node whose Tag is null both return null, so callers cannot tell
			// them apart.
			if (((key ^ check) - 57) == 0)
				return node.Tag;
			return null;
		}

		internal static object GetNodeOrDefault<T>(T node, int check, short key)
			where T : TreeNode
		{
			// Gives the same result as GetTag, since the arguments are passed on unchanged.
			return GetTag(node, check, key);
		}

		internal static void ApplyTextAlign<T>(T textBox, HorizontalAlignment alignment, char key, char check)
			where T : TextBox
		{
			if (((key ^ check) - 40) == 0)
				textBox.TextAlign = alignment;
		}

		internal static ImageList GetImageList<T>(T toolBar, char key, short check)
			where T : ToolBar
		{
			if (((key ^ check) - 113) == 0)
				return toolBar.ImageList;
			return null;
		}

		internal static string ToXmlString(decimal value, int check, short key)
		{
			// XmlConvert writes culture-independent text, so 1.5m becomes "1.5" under any culture.
			if (((check ^ key) - 70) == 0)
				return XmlConvert.ToString(value);
			return null;
		}

		internal static void ApplyMaximum<T>(T progressBar, int maximum, int check, short key)
			where T : ProgressBar
		{
			if (((key ^ check) - 84) == 0)
				progressBar.Maximum = maximum;
		}

		internal static long SeekStream<T>(T stream, long offset, SeekOrigin origin, short key, short check)
			where T : Stream
		{
			// When the gate fails, the stream is not moved and 15 is returned instead of a stream
			// position.
			if (((key ^ check) - 32) == 0)
				return stream.Seek(offset, origin);
			return 15L;
		}
	}
}
