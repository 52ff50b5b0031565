using System.Reflection;
using System.Windows.Forms;

namespace Utilities
{
    internal static class ControlHelpers4
    {
        internal static void SetVisible<T0>(T0 control, bool visible, int key1, int key2) where T0 : Control
        {
            control.Visible = visible;
        }

        internal static object InvokeMethod<T0, T1>(T1 method, T0 target, object[] arguments, int key1, int key2) where T1 : MethodBase
        {
            return method.Invoke(target, arguments);
        }
    }
}
