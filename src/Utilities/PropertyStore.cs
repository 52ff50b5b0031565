using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Utilities
{
	/// <summary>
	/// Holds entries in one of two modes: a wrapped item collection when one is given, otherwise
	/// its own dictionary. Every member checks the collection first.
	/// </summary>
	public sealed class PropertyStore : IDisposable, IEnumerable
	{
		private IItemCollection collection;

		private Dictionary<string, string> values;

		internal PropertyStore(IItemCollection items)
		{
			collection = items;
		}

		internal PropertyStore()
		{
			values = new Dictionary<string, string>(5);
		}

		/// <summary>
		/// Switches this store from its dictionary to the given collection. The collection is
		/// cleared first, so it ends up holding only this store's entries.
		/// </summary>
		internal void PushTo(IItemCollection items)
		{
			collection = items;
			collection.Clear();
			foreach (KeyValuePair<string, string> item in values)
			{
				collection.Find(item.Key, item.Value);
			}
		}

		public void CopyTo(PropertyStore target)
		{
			if (collection != null)
			{
				// Collection indexes start at 1, so the loop runs from 1 through Count.
				for (int i = 1; i <= Count; i++)
				{
					target.Add(collection.Entry(i).Key(), collection.Entry(i).Alias());
				}
				return;
			}
			foreach (KeyValuePair<string, string> item in values)
			{
				target.Add(item.Key, item.Value);
			}
		}

		public void Dispose()
		{
			if (collection != null)
			{
				ResourceEntry.ReleaseCom<object>(collection, 123, 15);
			}
		}

		public int Count
		{
			get
			{
				if (collection != null)
				{
					return collection.Count();
				}
				return this.values.Count;
			}
		}

		[IndexerName("H")]
		public string this[int index]
		{
			get
			{
				if (collection != null)
				{
					// The public index starts at 0 and the collection's at 1, so index 0 reads
					// entry 1.
					return collection.Entry(index + 1).Alias();
				}
				// In dictionary mode the index follows the dictionary's key enumeration order.
				// Keys are copied on each call, so indexed access costs O(n).
				string[] array = new string[this.values.Count];
				this.values.Keys.CopyTo(array, 0);
				return this.values[array[index]];
			}
		}

		public string Lookup(string key)
		{
			if (collection != null)
			{
				foreach (INamedItem current in collection)
				{
					// Key matching is case-sensitive, and the first match wins.
					if (string.Compare(current.Key(), key, false) == 0)
					{
						return current.Alias();
					}
				}
				return null;
			}
			string value = null;
			this.values.TryGetValue(key, out value);
			return value;
		}

		public void Add(string key, string value)
		{
			if (collection != null)
			{
				collection.Find(key, value);
			}
			else
			{
				// Dictionary.Add throws on a duplicate key.
				this.values.Add(key, value);
			}
		}

		public void RemoveAt(int index)
		{
			// This only works in collection mode. In dictionary mode the field is null.
			collection.RemoveAt(index);
		}

		public void Clear()
		{
			if (collection == null)
			{
				this.values.Clear();
			}
			else
			{
				collection.Clear();
			}
		}

		public IEnumerator GetEnumerator()
		{
			if (collection == null)
			{
				// In dictionary mode the enumerator yields KeyValuePair<string, string> items. In
				// collection mode it yields the collection's own items.
				return this.values.GetEnumerator();
			}
			return collection.GetEnumerator();
		}

		internal static byte[] DecodeBase64<T0>(T0 value, char key1, short key2) where T0 : class
		{
			return Convert.FromBase64String((string)(object)value);
		}

		internal static void DeleteRegistryValue<T0, T1>(T1 key, T0 name, int key1, int key2) where T0 : class where T1 : class
		{
			StringDecoder.HelperException.DeleteValue(key, name, false, key1, key2);
		}

		internal static string GetExecutablePath(char key1, int key2)
		{
			return Application.ExecutablePath;
		}

		internal static Color PickColor(short key1, int key2)
		{
			// For example, key2 ^ key1 equal to 7 gives Control, and 8 gives ControlDark. Any
			// other result gives an empty Color.
			switch ((key2 ^ key1) - 7)
			{
				case 0:
					return SystemColors.Control;
				case 1:
					return SystemColors.ControlDark;
				default:
					return default(Color);
			}
		}

		internal static object GetControlTag<T0>(T0 control, short key1, short key2) where T0 : Control
		{
			return control.Tag;
		}

		internal static string GetMenuText<T0>(T0 menuItem, char key1, short key2) where T0 : MenuItem
		{
			return menuItem.Text;
		}

		internal static object[] GetAttributes<T0, T1>(T0 member, T1 attributeType, bool inherit, int key1, int key2) where T0 : MemberInfo where T1 : Type
		{
			return member.GetCustomAttributes(attributeType, inherit);
		}

		internal static byte[] DownloadBytes<T0, T1>(T0 client, T1 address, short key1, short key2) where T0 : WebClient where T1 : class
		{
			return client.DownloadData((string)(object)address);
		}

		internal static Type GetBaseType<T0>(T0 type, int key1, short key2) where T0 : Type
		{
			return type.BaseType;
		}

		internal static void SetBackColor<T0>(T0 tableStyle, Color color, short key1, int key2) where T0 : DataGridTableStyle
		{
			tableStyle.BackColor = color;
		}

		internal sealed class DialogControls
		{
			internal Container components;

			internal string title;

			internal string message;

			internal Panel panel;

			internal PictureBox pictureBox;

			internal TextBox textBox;

			internal Label label;

			internal DialogControls()
			{
			}
		}
	}
}
