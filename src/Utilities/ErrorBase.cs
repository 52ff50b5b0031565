using System;

namespace Utilities
{
    /// <summary>
    /// Raised when an operation needs a newer scheduler service than the one in use; the message
    /// is the label of the concrete exception.
    /// </summary>
    public class ErrorBase : Exception
    {
        private readonly ControlContext context;

        internal ErrorBase(ControlContext context)
        {
            this.context = context;
        }

        internal ControlContext Context
        {
            get { return this.context; }
        }

        public override string Message
        {
            get { return this.GetLabel(); }
        }

        internal virtual string GetLabel()
        {
            return base.Message;
        }

        internal static string ConcatStrings<T0, T1>(T0 first, T1 second, char key1, char key2) where T0 : class where T1 : class
        {
            return string.Concat((string)(object)first, (string)(object)second);
        }

        internal static void CollectGarbage(char key1, char key2)
        {
            GC.Collect();
        }
    }
}
