using System;
using System.Collections;
using System.Windows.Forms;

namespace Utilities
{
    public sealed class FormHelpers : Exception
    {
        internal static TimeSpan ToTimeSpan(ushort minutes, char key1, char key2)
        {
            return TimeSpan.FromMinutes(minutes);
        }

        internal static void SetTabStop<T0>(T0 control, bool tabStop, char code, int check) where T0 : Control
        {
            StrikeButton.SetTabStop(control, tabStop, (short)code, (char)check);
        }

        internal static void AddItem<T0, T1>(T1 list, T0 item, char key1, int key2) where T1 : ArrayList
        {
            list.Add(item);
        }
    }
}
