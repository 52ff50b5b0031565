using System;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using Utilities;
using Velrinia.WebSpider;
using AppContext = Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext;

namespace WebSpider.Tests
{
    /// <summary>
    /// Stands in for the main window (ProjectHost2) that MainForm.SaveProjectToFile writes a
    /// project for: it hands out an application context, a job tree and the header names the
    /// main window gives. Calls it does not know return their type's default.
    /// </summary>
    internal sealed class ModelTestHost : RealProxy, IRemotingTypeInfo
    {
        public readonly AppContext App = new AppContext();
        public readonly TreeView Tree = new TreeView();
        private string status;

        public ModelTestHost() : base(typeof(ProjectHost2)) { }

        public ProjectHost2 Window => (ProjectHost2)GetTransparentProxy();

        public string TypeName { get; set; }

        public bool CanCastTo(Type fromType, object o) => fromType.IsAssignableFrom(typeof(ProjectHost2)) || fromType == typeof(IDesignerContext);

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            object result = null;
            switch (call.MethodName)
            {
                case "GetApplicationContext": result = App; break;
                case "GetJobTree": result = Tree; break;
                case "GetStatusText": result = status; break;
                case "SetStatusText": status = (string)call.Args[0]; break;
                case "GetVersion": result = MainForm2.ConfigFileName; break;
                case "GetTitleText": result = "test"; break;
                case "GetDisplayName": result = MainForm2.AppVersion; break;
                default:
                    Type type = ((MethodInfo)call.MethodBase).ReturnType;
                    if (type.IsValueType && type != typeof(void)) result = Activator.CreateInstance(type);
                    break;
            }
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }

    /// <summary>A folder of its own under the system temp folder, deleted on Dispose.</summary>
    internal sealed class TempFolder : IDisposable
    {
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "wsmodel-" + Guid.NewGuid().ToString("N"));

        public TempFolder() { Directory.CreateDirectory(Path); }

        public string File(string name) => System.IO.Path.Combine(Path, name);

        public void Dispose() { try { Directory.Delete(Path, true); } catch (IOException) { } }
    }
}
