using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Utilities;
using Velrinia.WebSpider;
using Xunit;

namespace WebSpider.Tests
{
    /// <summary>
    /// Runs the program in a process of its own with a temporary HOME, so its registry, trial
    /// stamp and options never touch the machine's: a small driver executable (emitted once)
    /// calls <see cref="ProgramChild.Run"/>, which starts the program through MainForm2.Main and,
    /// once the main window is up, runs a scenario method of a test class on the UI thread. The
    /// scenario reports values as "key=value" lines on standard output.
    /// </summary>
    internal static class ProgramRun
    {
        private static readonly Lazy<string> Driver = new Lazy<string>(EmitDriver);

        internal static ProgramResult Run(string home, Action<ProgramSession> scenario, params string[] args) => RunWith(home, scenario, null, args);

        /// <summary>data reaches the scenario as <see cref="ProgramSession.Data"/>; args are the program's command line.</summary>
        internal static ProgramResult RunWith(string home, Action<ProgramSession> scenario, string data, params string[] args)
        {
            var info = new ProcessStartInfo("mono", Quote(Driver.Value) + " " + Quote(scenario.Method.DeclaringType.AssemblyQualifiedName + "|" + scenario.Method.Name) + string.Concat(args.Select(a => " " + Quote(a))))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            info.EnvironmentVariables["HOME"] = home;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["MONO_PATH"] = Path.GetDirectoryName(new Uri(typeof(ProgramRun).Assembly.CodeBase).LocalPath);
            info.EnvironmentVariables["WSTEST_DATA"] = data ?? "";
            info.EnvironmentVariables.Remove("XDG_DATA_HOME");
            info.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            using (Process process = Process.Start(info))
            {
                var error = new StringBuilder();
                process.ErrorDataReceived += (s, e) => { lock (error) error.AppendLine(e.Data); };
                process.BeginErrorReadLine();
                var output = process.StandardOutput.ReadToEndAsync();
                if (!process.WaitForExit(90000))
                {
                    process.Kill();
                    process.WaitForExit();
                    Assert.Fail("the program did not end:\n" + output.Result + error);
                }
                process.WaitForExit();
                return new ProgramResult(process.ExitCode, output.Result, error.ToString());
            }
        }

        private static string Quote(string text) => "\"" + text.Replace("\"", "\\\"") + "\"";

        private static string EmitDriver()
        {
            string dir = Path.Combine(Path.GetTempPath(), "wsdriver-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            AppDomain.CurrentDomain.DomainUnload += (s, e) => { try { Directory.Delete(dir, true); } catch (IOException) { } };
            // The driver is the entry assembly, whose version and product the program reads as
            // its own (Application.ProductVersion): it carries the program's.
            Assembly program = typeof(MainForm2).Assembly;
            var name = new AssemblyName("WebSpiderDriver") { Version = program.GetName().Version };
            AssemblyBuilder assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, dir);
            foreach (CustomAttributeData attribute in program.GetCustomAttributesData().Where(a => a.AttributeType.Name.StartsWith("Assembly") && a.ConstructorArguments.Count == 1 && a.ConstructorArguments[0].ArgumentType == typeof(string)))
                assembly.SetCustomAttribute(new CustomAttributeBuilder(attribute.Constructor, new object[] { attribute.ConstructorArguments[0].Value }));
            ModuleBuilder module = assembly.DefineDynamicModule(name.Name, name.Name + ".exe");
            TypeBuilder type = module.DefineType("Driver", TypeAttributes.Public | TypeAttributes.Abstract | TypeAttributes.Sealed);
            MethodBuilder main = type.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(int), new[] { typeof(string[]) });
            ILGenerator il = main.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Call, typeof(ProgramChild).GetMethod(nameof(ProgramChild.Run)));
            il.Emit(OpCodes.Ret);
            type.CreateType();
            assembly.SetEntryPoint(main, PEFileKinds.WindowApplication);
            assembly.Save(name.Name + ".exe");
            return Path.Combine(dir, name.Name + ".exe");
        }
    }

    internal sealed class ProgramResult
    {
        internal readonly int ExitCode;
        internal readonly string Output;
        internal readonly string Errors;

        internal ProgramResult(int exitCode, string output, string errors)
        {
            ExitCode = exitCode;
            Output = output;
            Errors = errors;
        }

        /// <summary>The values the scenario reported under key, in order.</summary>
        internal string[] All(string key) => Output.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith(key + "=")).Select(l => l.Substring(key.Length + 1)).ToArray();

        /// <summary>Asserts that the scenario ran to its end and no window opened unasked.</summary>
        internal void Clean()
        {
            Assert.True(All("failed").Length == 0 && All("unexpected").Length == 0 && All("done").Length == 1, Output + Errors);
        }

        /// <summary>Asserts the last value reported under key, showing the whole output if not.</summary>
        internal void Is(string key, object expected)
        {
            Assert.True(this[key] == expected.ToString(), key + " is " + this[key] + ", not " + expected + ":\n" + Output + Errors);
        }

        internal string this[string key]
        {
            get
            {
                string[] values = All(key);
                Assert.True(values.Length > 0, "no " + key + " in the output:\n" + Output + Errors);
                return values.Last();
            }
        }
    }

    /// <summary>What a scenario works with inside the program's process.</summary>
    public sealed class ProgramSession
    {
        private readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> handlers = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        private readonly Dictionary<Form, DateTime> unexpected = new Dictionary<Form, DateTime>();
        private readonly HashSet<Form> answered = new HashSet<Form>();

        internal MainForm2 Main { get; set; }

        internal string[] Arguments { get; set; }

        internal string Data => Environment.GetEnvironmentVariable("WSTEST_DATA");

        internal void Out(string key, object value) => Console.WriteLine(key + "=" + value);

        [System.Runtime.InteropServices.DllImport("libc", EntryPoint = "_exit")]
        private static extern void ExitProcess(int status);

        /// <summary>
        /// Ends the program at once while its crawlers still run: Mono's Environment.Exit now
        /// and then never returns while it stops them.
        /// </summary>
        internal void EndWhileRunning()
        {
            Console.Out.Flush();
            ExitProcess(0);
        }

        /// <summary>
        /// The next visible form of type T (a modal dialog the scenario is about to open, or
        /// one the program opens by itself) is handed to handle once, on the UI thread.
        /// </summary>
        internal void OnDialog<T>(Action<T> handle) where T : Form
        {
            handlers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f is T, f => handle((T)f)));
        }

        /// <summary>The same for a form whose class is named typeName (e.g. Mono's message box).</summary>
        internal void OnDialog(string typeName, Action<Form> handle)
        {
            handlers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f.GetType().Name == typeName, handle));
        }

        /// <summary>
        /// Runs click and gives the class name of the window it opened ("none" if none), which is
        /// closed again at once.
        /// </summary>
        internal string Opens(Action click)
        {
            string opened = "none";
            var entry = new KeyValuePair<Func<Form, bool>, Action<Form>>(f => true, f =>
            {
                opened = f.GetType().Name;
                f.DialogResult = DialogResult.Cancel;
                f.Close();
            });
            handlers.Add(entry);
            click();
            handlers.Remove(entry);
            return opened;
        }

        /// <summary>
        /// A project with one start job, its tree node added by the host's own callback, applied
        /// as an opened project is when nothing is to run on opening (state -1).
        /// </summary>
        internal ProjectContext OpenProject(string url)
        {
            var project = new ProjectContext();
            project.preferences = (Preferences)Main.GetApplicationContext().preferences.Clone();
            project.SetAdditionalProperty(ProjectContext.ADDITIONAL_PROPERTY_ID_ENUM.PROJECT_MODE, ProjectContext.PROJECT_MODE_ENUM.CREATE_WEBSITE_MIRRORS);
            var job = new Job2(0, url, null, null);
            project.mainJobAdapter.AddJob(job);
            project.pendingParsingJobQueue.AppendLocked(job);
            Main.GetConfiguration()(job);
            project.currentState = -1;
            ((IDesignerContext)Main).ApplyState(project, null, null);
            project.isModified = false;
            return project;
        }

        /// <summary>Lets the program run (its threads' calls to the window included) until condition holds.</summary>
        internal void WaitFor(Func<bool> condition, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("waited in vain");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>The texts of a window and all its controls, for what it says.</summary>
        internal static string Texts(Control control) => string.Join(" | ", new[] { control.Text }.Concat(control.Controls.Cast<Control>().Select(Texts)).Where(t => t.Length > 0));

        /// <summary>The text a Mono message box shows.</summary>
        internal static string MessageText(Form box) => (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);

        internal T Field<T>(string name) => Get<T>(Main, name);

        /// <summary>A field of a window, for what its controls hold.</summary>
        internal static T Get<T>(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        /// <summary>A click on a toolbar button, as the toolbar raises it.</summary>
        internal static void Press(ToolBar bar, ToolBarButton button)
        {
            typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(button) });
        }

        internal void Tick(bool started)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!form.Visible || form is MainForm2)
                    continue;
                int index = handlers.FindIndex(h => h.Key(form));
                if (index >= 0)
                {
                    // The handler runs from the message loop, not inside this tick, so a dialog
                    // it opens in turn is seen by the next ticks.
                    Action<Form> handle = handlers[index].Value;
                    handlers.RemoveAt(index);
                    unexpected.Remove(form);
                    form.BeginInvoke(new MethodInvoker(() =>
                    {
                        try
                        {
                            handle(form);
                        }
                        catch (Exception ex)
                        {
                            Out("failed", ex.ToString().Replace('\n', ' '));
                        }
                    }));
                    return;
                }
                // The nag window of one start in eight is closed before the scenario starts, and
                // a message the start shows is reported and answered No; any other window nobody
                // waits for is reported and closed after a while.
                if (!started && form is ExtensionHelpers && form.Modal)
                {
                    form.Close();
                    return;
                }
                if (!started && form.GetType().Name == "MessageBoxForm" && answered.Add(form))
                {
                    Out("early", form.Text + " | " + MessageText(form));
                    form.DialogResult = DialogResult.No;
                    return;
                }
                if (!form.Modal)
                    continue;
                DateTime seen;
                if (!unexpected.TryGetValue(form, out seen))
                    unexpected[form] = DateTime.Now;
                else if (DateTime.Now - seen > TimeSpan.FromSeconds(5))
                {
                    Out("unexpected", form.GetType().Name + ": " + form.Text);
                    unexpected.Remove(form);
                    form.DialogResult = DialogResult.Cancel;
                    form.Close();
                }
            }
        }
    }

    /// <summary>The driver's entry in the program's process.</summary>
    public static class ProgramChild
    {
        public static int Run(string[] args)
        {
            // The driver lives in a folder of its own: the program's assembly is found beside
            // this one.
            string dir = Path.GetDirectoryName(typeof(ProgramChild).Assembly.Location);
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string file = Path.Combine(dir, new AssemblyName(e.Name).Name + ".exe");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            return args.Length == 0 ? 2 : Start(args);
        }

        private static bool InRun() => new StackTrace().GetFrames().Any(f => f.GetMethod().DeclaringType == typeof(Application) && f.GetMethod().Name == nameof(Application.Run));

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static int Start(string[] args)
        {
            string[] target = args[0].Split('|');
            MethodInfo scenario = Type.GetType(target[0], true).GetMethod(target[1], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            var session = new ProgramSession { Arguments = args.Skip(1).ToArray() };
            bool started = false;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                session.Tick(started);
                MainForm2 main = Application.OpenForms.OfType<MainForm2>().FirstOrDefault();
                if (started || main == null || !main.Visible || SplashScreen.Instance != null || Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.Modal) || !InRun())
                    return;
                started = true;
                session.Main = main;
                main.BeginInvoke(new MethodInvoker(() =>
                {
                    // Messages may be pumped while the constructor still builds the window; the
                    // scenario waits for the message loop of Application.Run.
                    if (!InRun())
                    {
                        started = false;
                        return;
                    }
                    try
                    {
                        scenario.Invoke(null, new object[] { session });
                    }
                    catch (TargetInvocationException ex)
                    {
                        session.Out("failed", ex.InnerException.ToString().Replace('\n', ' '));
                    }
                    session.Out("done", true);
                    if (main.IsDisposed)
                        return;
                    if (main.HasProject())
                    {
                        // Crawlers still at work are let end first: stopping one that waits on
                        // the window is not clean (SiteCrawler.Stop, see the report).
                        session.WaitFor(() => main.GetHostBinding() == null || ProgramSession.Get<List<ControlHelpers3>>(main.GetHostBinding(), "jobs") == null || ProgramSession.Get<List<ControlHelpers3>>(main.GetHostBinding(), "jobs").All(c => ((SiteCrawler)c).Worker == null || !((SiteCrawler)c).Worker.IsAlive));
                        main.GetProjectState().GetOptionsView().ExitApplication(false);
                    }
                    main.Close();
                }));
            };
            timer.Start();
            try
            {
                if (scenario.GetCustomAttributes(typeof(ProgramTextAttribute), false).Length > 0)
                {
                    Application.EnableVisualStyles();
                    new MainForm2(string.Join(" ", session.Arguments));
                }
                else
                    MainForm2.Main(session.Arguments);
            }
            catch (Exception ex)
            {
                session.Out("failed", ex.ToString().Replace('\n', ' '));
            }
            Console.Out.Flush();
            Environment.Exit(0);
            return 0;
        }
    }

    /// <summary>
    /// Marks a scenario whose arguments, joined by spaces, are handed to the MainForm2
    /// constructor as the command-line text, as Main does once its hidden prefix and separator
    /// are read as an empty text and a space.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ProgramTextAttribute : Attribute
    {
    }

    /// <summary>
    /// A mail server on 127.0.0.1 that takes one message. The program's mail goes through
    /// System.Web.Mail, whose port is set through a field table named by a hidden string, so the
    /// message always goes to the SMTP port 25.
    /// </summary>
    internal sealed class LocalMailServer : IDisposable
    {
        private readonly TcpListener listener;
        private readonly Task<string> received;

        internal LocalMailServer()
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (true)
            {
                try
                {
                    listener = new TcpListener(IPAddress.Loopback, 25);
                    listener.Start();
                    break;
                }
                catch (SocketException ex)
                {
                    // Another run of these tests may hold the port for a moment.
                    if (DateTime.Now > end)
                        throw new InvalidOperationException("127.0.0.1:25 cannot be opened (" + ex.Message + "); the program can only mail to port 25", ex);
                    Thread.Sleep(200);
                }
            }
            received = Task.Run(() => Receive());
        }

        /// <summary>The SMTP dialogue as the server saw it, commands and message.</summary>
        internal string Message(int seconds = 30) => received.Wait(TimeSpan.FromSeconds(seconds)) ? received.Result : null;

        private string Receive()
        {
            using (TcpClient client = listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                var text = new StringBuilder();
                writer.WriteLine("220 127.0.0.1 ready");
                string line;
                bool data = false;
                while ((line = reader.ReadLine()) != null)
                {
                    text.AppendLine(line);
                    if (data)
                    {
                        if (line == ".")
                        {
                            data = false;
                            writer.WriteLine("250 accepted");
                        }
                    }
                    else if (line.StartsWith("DATA", StringComparison.OrdinalIgnoreCase))
                    {
                        data = true;
                        writer.WriteLine("354 go on");
                    }
                    else if (line.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase))
                    {
                        writer.WriteLine("221 bye");
                        listener.Stop();
                        break;
                    }
                    else
                        writer.WriteLine("250 ok");
                }
                return text.ToString();
            }
        }

        public void Dispose() => listener.Stop();
    }

    /// <summary>A web site on 127.0.0.1 (a free port) with a start page linking to two more pages.</summary>
    internal sealed class LocalWebSite : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        internal readonly string Url;

        internal LocalWebSite()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    string path = context.Request.Url.AbsolutePath;
                    string page = path == "/" ? "<html><head><title>start</title></head><body><a href=\"a.html\">a</a> <a href=\"b.html\">b</a></body></html>"
                        : "<html><head><title>" + path + "</title></head><body>page " + path + "</body></html>";
                    byte[] body = Encoding.UTF8.GetBytes(page);
                    context.Response.ContentType = "text/html";
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });
        }

        public void Dispose() => listener.Close();
    }

    /// <summary>A temporary home folder for one run of the program, deleted on Dispose.</summary>
    internal sealed class TempHome : IDisposable
    {
        internal readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "wshome-" + Guid.NewGuid().ToString("N"));

        internal TempHome() { Directory.CreateDirectory(Path); }

        internal string File(params string[] parts) => System.IO.Path.Combine(new[] { Path }.Concat(parts).ToArray());

        public void Dispose() { try { Directory.Delete(Path, true); } catch (IOException) { } }
    }
}
