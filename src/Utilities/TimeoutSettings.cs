/*
 * Stores one timeout value that can live in one of three places: a wrapped target object, behind
 * comHandle, or the local values store. The Timeout property checks them in that order. The static
 * helpers are thin pass-throughs to Windows Forms, marshalling and system-colour calls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using ConfigDefaults = Utilities.Defaults;
using SettingKind = Utilities.ObjectKind;

namespace Utilities;

public sealed class TimeoutSettings : EntityBase, IConfigValue
{
    public TimeoutSettings()
        : base(ConfigDefaults.C)
    {
    }

    /// <summary>
    /// LastUpdated is set after the base constructor runs, so the object starts with the given
    /// date.
    /// </summary>
    public TimeoutSettings(DateTime creationOrWriteDate)
        : base(ConfigDefaults.C)
    {
        LastUpdated = creationOrWriteDate;
    }

    internal TimeoutSettings(ConfigHost host)
        : base(host, default(SettingKind))
    {
    }

    internal TimeoutSettings(IItemBase source)
        : base(source)
    {
    }

    [XmlIgnore]
    [DefaultValue(typeof(TimeSpan), "00:00:00")]
    public TimeSpan Timeout
    {
        // A wrapped target takes priority. A set comHandle makes the read throw. Only otherwise is
        // the local store read, and a missing entry reads as TimeSpan.Zero, which matches the
        // DefaultValue above.
        get
        {
            if (target != null)
                return PageEntry.r(((EN)(object)target).l());

            if (comHandle != null)
                throw new FormHelpers();

            if (!values.ContainsKey(ConstraintBuilder.DecodeHelpers.DecodeEntry(5, 9, 3L, 296619553)))
                return TimeSpan.Zero;

            return (TimeSpan)values[ConstraintBuilder.DecodeHelpers.DecodeEntry(6, 14, 5L, 296619554)];
        }

        // Uses the same priority as the getter. With a target, the value is converted and pushed
        // to it; otherwise it is written to the local store, adding or replacing the entry.
        set
        {
            if (target != null)
            {
                ((EN)(object)target).f(PageEntry.E(value));
                return;
            }

            if (comHandle != null)
                throw new FormHelpers();

            values[ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 0, 14L, 296619557)] = value;
        }
    }

    /// <summary>
    /// Forwards to the public property, so reads and writes through the interface follow the same
    /// priority rules.
    /// </summary>
    TimeSpan IDisplayable.Timeout
    {
        get => Timeout;
        set => Timeout = value;
    }

    protected override string Describe()
    {
        // LastUpdated is converted to local time before it is formatted into the description.
        return ControlHelpers6.FormatMessage(TextResources.GetPathText(), (object)EntityBase.ToLocal(LastUpdated), 413, 'Ʃ');
    }

    static TimeoutSettings()
    {
        StaticInitializer.Q();
    }

    internal static string FromNativeString(IntPtr pointer, char first, char second)
    {
        return Marshal.PtrToStringUni(pointer);
    }

    internal static Color GetDefaultColor(int first, int second)
    {
        return SystemColors.ControlText;
    }

    internal static CheckedListBox.ObjectCollection GetItems<T0>(T0 listBox, int first, char second) where T0 : CheckedListBox
    {
        return listBox.Items;
    }

    internal static void DisposeComponent<T0>(T0 component, char first, int second) where T0 : Component
    {
        component.Dispose();
    }

    internal static void SetSizeMode<T0>(T0 tabControl, TabSizeMode sizeMode, short first, int second) where T0 : TabControl
    {
        tabControl.SizeMode = sizeMode;
    }

    internal static void RemoveNode<T0>(T0 node, char first, short second) where T0 : TreeNode
    {
        node.Remove();
    }

    internal static void EnsureNodeState<T0>(T0 node, char first, short second) where T0 : TreeNode
    {
        // Removes the node from its tree by forwarding to RemoveNode, passing the extra arguments
        // through unchanged.
        RemoveNode(node, first, second);
    }
}
