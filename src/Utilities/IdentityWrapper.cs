/*
 * Wraps an ILabelSet and exposes its suffix as a Guid Identifier and its prefix as a string Label.
 * A missing label set makes the getters return Guid.Empty or null and the setters throw
 * FormHelpers. Identifier round-trips through text: the getter parses the stored string, and the
 * setter stores the Guid's string form, or null for an empty Guid. The static helpers below
 * perform a WinForms, XML or thread operation, most of them gated on an XOR check of two numeric
 * arguments.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Utilities
{
    [global::System.Xml.Serialization.XmlType(IncludeInSchema = false)]
    public sealed class IdentityWrapper : IDisposable
    {
        /// <summary>
        /// itemState.State holds the wrapped label set; it is null when the constructor received
        /// null.
        /// </summary>
        private LinkTagView.ItemState itemState = new LinkTagView.ItemState();

        [global::System.ComponentModel.DefaultValue(typeof(Guid), "00000000-0000-0000-0000-000000000000")]
        public Guid Identifier
        {
            get
            {
                string text = null;
                if (itemState.State != null)
                {
                    text = itemState.State.Suffix();
                }
                // Parsing is skipped when the stored text is reported empty; non-empty text that
                // is not a GUID makes Guid.Parse throw FormatException.
                if (!ItemList.IsEmptyString<string>(text, '\u010E', 329))
                {
                    return Guid.Parse(text);
                }
                return Guid.Empty;
            }
            set
            {
                if (itemState.State != null)
                {
                    // When XmlHelpers.GuidsEqual reports a match with Guid.Empty, null is stored
                    // instead of the all-zero string, so the getter maps that case back to
                    // Guid.Empty.
                    itemState.State.Suffix(XmlHelpers.GuidsEqual(value, Guid.Empty, 774, '\u0300') ? null : value.ToString());
                }
                else
                {
                    throw new FormHelpers();
                }
            }
        }

        [global::System.ComponentModel.DefaultValue(null)]
        public string Label
        {
            get
            {
                if (itemState.State != null)
                {
                    return itemState.State.Prefix();
                }
                return null;
            }
            set
            {
                if (itemState.State != null)
                {
                    itemState.State.Prefix(value);
                }
                else
                {
                    throw new FormHelpers();
                }
            }
        }

        internal IdentityWrapper(ILabelSet labels)
        {
            // A null argument leaves State null, so every later setter call throws.
            itemState.State = labels as ILabelSet;
        }

        public void Dispose()
        {
            if (itemState.State != null)
            {
                ResourceEntry.ReleaseCom<object>(itemState.State, 232, 156);
            }
        }

        /// <summary>
        /// Returns true if either the suffix or the prefix holds text; the suffix is checked first.
        /// </summary>
        internal bool HasData()
        {
            if (itemState.State == null)
            {
                return false;
            }
            if (!ItemList.IsEmptyString<string>(itemState.State.Suffix(), '\u03C2', 901))
            {
                return true;
            }
            return !ItemList.IsEmptyString<string>(itemState.State.Prefix(), '\u02B0', 759);
        }

        /// <summary>
        /// With key 'A' (65) and check '4' (52), 65 ^ 52 = 117, so the element is closed and then
        /// flushed; flushing after the close makes sure the end tag is included in the flushed
        /// output.
        /// </summary>
        internal static void FinishWriting<T0>(T0 writer, char key, char check) where T0 : XmlWriter
        {
            if (((check ^ key) - 117) != 0)
            {
                return;
            }
            writer.WriteEndElement();
            writer.Flush();
        }

        internal static void SetAcceptButton<T0, T1>(T0 form, T1 button, char key, short check) where T0 : Form where T1 : IButtonControl
        {
            // With key ')' (41) and check 0, the XOR gives 41 and the button is assigned.
            if (((check ^ key) - 41) == 0)
            {
                form.AcceptButton = button;
            }
        }

        internal static void SetDropDownMenu<T0, T1>(T1 button, T0 menu, short key, short check) where T0 : Menu where T1 : ToolBarButton
        {
            // With key 80 and check 3, 80 ^ 3 = 83, so the menu is attached.
            if (((key ^ check) - 83) == 0)
            {
                button.DropDownMenu = menu;
            }
        }

        internal static Version GetBrowserVersion<T0>(T0 browser, short key, short check) where T0 : WebBrowser
        {
            // With key 32 and check 4, 32 ^ 4 = 36, so the version is read; otherwise null is
            // returned.
            if (((check ^ key) - 36) == 0)
            {
                return browser.Version;
            }
            return null;
        }

        internal static Color GetMouseOverColor<T0>(T0 appearance, int key, short check) where T0 : FlatButtonAppearance
        {
            // With key 96 and check 3, 96 ^ 3 = 99; otherwise the result is default(Color), which
            // is Color.Empty.
            if (((check ^ key) - 99) == 0)
            {
                return appearance.MouseOverBackColor;
            }
            return default(Color);
        }

        /// <summary>
        /// Ignores key and check; an argument that is not a Thread throws InvalidCastException at
        /// the cast.
        /// </summary>
        internal static void SetBackground<T0>(T0 thread, bool background, int key, int check) where T0 : class
        {
            ((System.Threading.Thread)(object)thread).IsBackground = background;
        }

        internal static void SetIsBackground<T0>(T0 thread, bool background, int key, int check) where T0 : class
        {
            // Forwards all arguments unchanged.
            SetBackground(thread, background, key, check);
        }

        internal static ImageList.ImageCollection GetImages<T0>(T0 list, int key, int check) where T0 : class
        {
            // Ignores key and check and casts the argument directly to ImageList.
            return ((ImageList)(object)list).Images;
        }

        /// <summary>
        /// Holds a single ItemGroup reference and has no behaviour of its own.
        /// </summary>
        internal sealed class ControlHolder
        {
            internal ItemGroup Host;

            internal ControlHolder()
            {
            }
        }
    }
}
