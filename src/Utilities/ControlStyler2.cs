namespace Utilities
{
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;

    internal static class ControlStyler2
    {
        /// <summary>
        /// Gives every button and group box that still has the standard look the system look,
        /// down through all child controls.
        /// </summary>
        internal static void ApplyThemeToCollection(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                if (control is ButtonBase && ((ButtonBase)control).FlatStyle == FlatStyle.Standard)
                {
                    ((ButtonBase)control).FlatStyle = FlatStyle.System;
                }
                else if (control is GroupBox && ((GroupBox)control).FlatStyle == FlatStyle.Standard)
                {
                    ((GroupBox)control).FlatStyle = FlatStyle.System;
                }
                ApplyThemeToCollection(control.Controls);
            }
        }

        internal static void SetBackColor<T0>(T0 control, Color color, char key1, int key2) where T0 : Control
        {
            control.BackColor = color;
        }

        internal static Image LoadImageFromFile<T0>(T0 fileName, char key1, int key2) where T0 : class
        {
            return Image.FromFile((string)(object)fileName);
        }

        internal static bool TryReadToDescendant<T0, T1>(T1 reader, T0 name, int key1, int key2) where T0 : class where T1 : XmlReader
        {
            return reader.ReadToDescendant((string)(object)name);
        }

        internal sealed class ProgressForm
        {
            internal RoundedPanel OkButton;

            internal RoundedPanel CancelButton;

            internal HeaderGroupBox Host;

            internal HeaderGroupBox Owner;

            internal DataGrid Grid;

            internal DataGrid DetailGrid;

            internal DataTable DataTable;

            internal DataGridTextBoxColumn NameColumn;

            internal DataGridTextBoxColumn SizeColumn;

            internal DataGridTextBoxColumn DateColumn;

            internal DataGridTextBoxColumn TypeColumn;

            internal ProgressBar ProgressBar;

            internal Label TitleLabel;

            internal Label PathLabel;

            internal Label TimeLabel;

            internal Label NameLabel;

            internal Label SizeLabel;

            internal Label StatusLabel;

            internal Label HintLabel;

            internal Label FooterLabel;

            internal Label VersionLabel;

            internal Label ErrorLabel;

            internal Label HeaderLabel;

            internal Label MessageLabel;

            internal Label DetailLabel;

            internal Label CountLabel;

            internal Label InfoLabel;

            internal Image Icon;

            internal Image Banner;

            internal int Step;

            internal Container Components;

            internal ProgressForm()
            {
            }
        }

        internal sealed class ColorState
        {
            internal Color BackgroundColor;

            internal Color BorderColor;

            internal int Index;

            internal int Total;

            internal CornerStyle Handler;

            internal ColorState()
            {
            }
        }
    }
}
