/*
 * Wraps a set of ControlLocator items drawn from one of two places: a fixed array, or an indexed
 * collection held in source.state. When source.state is non-null, the indexer, FindItem, CopyTo
 * and Count read through it and wrap each raw entry in a new ControlLocator built with owner.m;
 * otherwise they fall back to the items array. Enumeration works on a snapshot filled by CopyTo,
 * so a running loop does not see later changes. The static helpers each read or set one Windows
 * Forms property only when their two key arguments combine to a fixed value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Utilities
{
	public sealed class ItemCollection : IEnumerable<ControlLocator>, IEnumerable
	{
		private ControlLocator owner;
		private ControlLocator[] items;
		private LinkSplitter.StateHolder source;

		public IEnumerator<ControlLocator> GetEnumerator()
		{
			// Sizing the array from Count and filling it through CopyTo makes the enumerator walk
			// a snapshot, not the live source.
			Array array = new ControlLocator[Count];
			this.CopyTo((ControlLocator[])array, 0);
			return new ItemCollection.ItemEnumerator((ControlLocator[])array);
		}
		
		IEnumerator IEnumerable.GetEnumerator()
		{
			IEnumerator<ControlLocator> enumerator = this.GetEnumerator();
			return enumerator;
		}
		
		public void DisposeItems()
		{
			if (this.items != null && this.items.Length > 0)
			{
				this.items[0].Dispose();
				this.items[0] = null;
			}
			// source.state is only set by the constructor that takes an indexed collection; that
			// collection is then handed to ResourceEntry.ReleaseCom.
			if (this.source.state != null)
			{
				ResourceEntry.ReleaseCom<object>(this.source.state, 703, 715);
			}
		}
		
		[IndexerName("S")]
		public ControlLocator this[int b]
		{
			get
			{
				if (this.source.state != null)
				{
					// The source is asked for b + 1, so callers pass zero-based indexes against a
					// one-based source; index 0 reads source entry 1.
					return new ControlLocator(this.owner.m, this.source.state.Lookup((object)(b + 1)));
				}
				return this.items[b];
			}
		}
		
		[SpecialName]
		public ControlLocator FindItem(string b)
		{
			if (this.source.state != null)
			{
				return new ControlLocator(this.owner.m, this.source.state.Lookup(b));
			}
			// Without a source, a name lookup succeeds only when items is non-empty and b equals
			// the empty string or one other fixed name. In that case it yields the first item; any
			// other name throws.
			if (this.items == null || this.items.Length <= 0)
			{
				throw new ArgumentException(StringCodec.ResolveString(1, 'k', 1527784739));
			}
			if (ControlHelpers7.AreTextEqual(b, string.Empty, 'Γ', 'Η') || ControlHelpers7.AreTextEqual(b, StringDecoder.DecodeString(1133278209, 13L, 5, 8L), 'Ǉ', 'ǃ'))
			{
				return this.items[0];
			}
			throw new ArgumentException(StringCodec.ResolveString(1, 'k', 1527784739));
		}
		
		/// <summary>
		/// Creates an empty array-backed collection: Count is 0 and FindItem always throws.
		/// </summary>
		internal ItemCollection()
		{
			this.items = new ControlLocator[0];
		}
		
		/// <summary>
		/// Creates a source-backed collection; items stays null, so members check source.state
		/// before touching items.
		/// </summary>
		internal ItemCollection(ControlLocator b, IIndexedCollection c)
		{
			this.owner = b;
			this.source.state = c;
		}
		
		internal void CopyTo(ControlLocator[] b, int c)
		{
			if (c < 0)
			{
				throw new ArgumentOutOfRangeException();
			}
			if (b == null)
			{
				throw new ArgumentNullException();
			}
			if (this.source.state != null)
			{
				// Capacity is checked before anything is written, so a destination that is too
				// small throws with nothing copied.
				if (c + this.Count > b.Length)
				{
					throw new ArgumentException();
				}
				// Each ChildItem gets a new ControlLocator wrapper, and c advances so the results
				// land contiguously from the start offset.
				foreach (ChildItem item in this.source.state)
				{
					b[c++] = new ControlLocator(this.owner.m, item);
				}
				return;
			}
			if (c + this.items.Length > b.Length)
			{
				throw new ArgumentException();
			}
			ControlHelpers7.S<Array, Array>(this.items, b, c, 539, 'ȯ');
		}
		
		public int Count
		{
			get
			{
				if (this.source.state != null)
				{
					return this.source.state.Length();
				}
				return this.items.Length;
			}
		}

		internal static int GetControlSize<T>(T control, char key, char mode) where T : Control
		{
			// If mode ^ key is 104 this returns Width, if it is 105 Height, and for any other
			// value 10.
			switch ((mode ^ key) - 104)
			{
			case 0:
				return control.Width;
			case 1:
				return control.Height;
			default:
				return 10;
			}
		}

		internal static TreeNodeCollection GetTreeNodes<T>(T tree, char key, char mode) where T : TreeView
		{
			if ((mode ^ key) - 42 == 0)
			{
				return tree.Nodes;
			}
			return null;
		}

		internal static object InvokeDelegate<T>(T handler, object[] args, int key, char mode) where T : Delegate
		{
			if ((key ^ mode) - 79 == 0)
			{
				return handler.DynamicInvoke(args);
			}
			return null;
		}

		/// <summary>
		/// The rectangle is read through ref rather than passed by value; the result is Left when
		/// mode ^ key is 109, otherwise 7.
		/// </summary>
		internal static int GetRectLeft(ref Rectangle bounds, short key, short mode)
		{
			if ((mode ^ key) - 109 == 0)
			{
				return bounds.Left;
			}
			return 7;
		}

		/// <summary>
		/// HideSelection is set only when mode ^ key equals 40; any other pair leaves the list
		/// unchanged.
		/// </summary>
		internal static void SetListHideSelection<T>(T list, bool hide, short key, char mode) where T : ListView
		{
			if ((mode ^ key) - 40 == 0)
			{
				list.HideSelection = hide;
			}
		}

		internal static bool IsControlEnabled<T>(T control, int key, int mode) where T : Control
		{
			if ((mode ^ key) - 13 == 0)
			{
				return control.Enabled;
			}
			return false;
		}

		internal static GridTableStylesCollection GetTableStyles<T>(T grid, char key, char mode) where T : DataGrid
		{
			if ((key ^ mode) - 111 == 0)
			{
				return grid.TableStyles;
			}
			return null;
		}

		/// <summary>
		/// Walks the snapshot array through an IEnumerator obtained from ControlLocator.e, casting
		/// each element back to ControlLocator; Dispose holds nothing to release.
		/// </summary>
		private sealed class ItemEnumerator : IEnumerator<ControlLocator>, IDisposable, IEnumerator
		{
			private ControlLocator[] array;
			private ReaderState.EnumeratorHolder holder;

			internal ItemEnumerator(ControlLocator[] b)
			{
				this.array = b;
				object enumerator = ControlLocator.e<Array>(b, '˃', 685);
				this.holder.f = enumerator as IEnumerator;
			}

			public void Dispose()
			{
			}

			public ControlLocator Current
			{
				get
				{
					return this.holder.f.Current as ControlLocator;
				}
			}

			object IEnumerator.Current
			{
				get
				{
					return this.Current;
				}
			}

			public bool MoveNext()
			{
				return this.holder.f.MoveNext();
			}

			public void Reset()
			{
				this.holder.f.Reset();
			}
		}
	}
}
