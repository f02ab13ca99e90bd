using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DVMPro.Forms;
using Elravex.DVM;
using Elravex.DVM.Services;
using Microsoft.Win32;
using WebService;
using Xunit;

namespace DVMPro.Tests.Program
{
    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture> { }

    /// <summary>
    /// The program as Program.Main starts it, up to the main window, for the test classes of [Collection("Program")]:
    /// the web-service stand-in on a free port with a folder of its own (ServiceFolder, empty at the start), the
    /// program's wsAddrDvm setting pointed at it, the registry's DataLocation at a folder of its own holding a copy of
    /// Info/, then Program.Main run on a thread of its own and the start window's Sales handler called: Globals.MainForm
    /// (Main) is the main window, shown modal on that thread. Tests reach the windows through Run; every message box, on
    /// any thread, is answered with Answer (its first button where it has none such) and its text kept for TakeBoxes.
    /// </summary>
    public class ProgramFixture : IDisposable
    {
        const string DataKey = @"HKEY_LOCAL_MACHINE\Software\QUAVILOR\New DVM-Pro\R1.0";
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public string ServiceFolder { get; } = TestUtil.NewTempDir();
        public string DataLocation { get; } = TestUtil.NewTempDir();
        public string ServiceAddress { get; }
        /// <summary>The folder of the DvmAutho stand-in the program loads, where it keeps DvmAutho.settings.</summary>
        public string AuthoFolder { get; } = Path.GetDirectoryName(typeof(Starter).Assembly.Location);
        public Starter Starter { get; private set; }
        public SalesMain Main { get { return Globals.MainForm; } }
        public DialogResult Answer { get; set; } = DialogResult.No;
        /// <summary>Exceptions that reached a message loop (Application.ThreadException) instead of a dialog.</summary>
        public List<Exception> Errors { get; } = new List<Exception>();

        readonly List<string> _boxes = new List<string>();
        readonly HashSet<Form> _answered = new HashSet<Form>();
        readonly UpdateService _service;
        readonly object _oldDataLocation;
        readonly Thread _thread;
        readonly List<Action> _restoreCallbacks = new List<Action>();
        readonly bool _autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
        Control _invoker;

        public ProgramFixture()
        {
            _service = new UpdateService(ServiceFolder, TestUtil.FreePort());
            _service.Start();
            ServiceAddress = _service.BaseUrl + "Service.asmx";
            Properties.Settings.Default.wsAddrDvm = ServiceAddress;

            // xunit runs the program from a shadow copy: DvmAutho's stand-in goes beside it, where Mono looks for it.
            if (!File.Exists(Path.Combine(AuthoFolder, "libDvmAutho.so")))
                File.Copy(Path.Combine(Application.StartupPath, "libDvmAutho.so"), Path.Combine(AuthoFolder, "libDvmAutho.so"));

            Directory.CreateDirectory(Path.Combine(DataLocation, "Info"));
            foreach (string file in Directory.GetFiles(Path.Combine(Application.StartupPath, "Info")))
                File.Copy(file, Path.Combine(DataLocation, "Info", Path.GetFileName(file)));
            _oldDataLocation = Registry.GetValue(DataKey, "DataLocation", null);
            Registry.SetValue(DataKey, "DataLocation", DataLocation);

            // The main window hands the diagram services its callbacks (SalesMain.InitializePipingControls); they are
            // given back as they were when the program ends, for the tests of the services alone.
            foreach (object owner in new object[] { DVMService.Instance, PipingService.Instance, typeof(DvmLayoutCaller) })
            {
                object target = owner is Type ? null : owner;
                foreach (FieldInfo field in (owner as Type ?? owner.GetType()).GetFields(Members)
                    .Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType) && f.IsStatic == (target == null)))
                {
                    object value = field.GetValue(target);
                    _restoreCallbacks.Add(() => field.SetValue(target, value));
                }
            }

            Exception error = null;
            _thread = new Thread(() =>
            {
                try
                {
                    Application.ThreadException += (s, e) => { lock (Errors) Errors.Add(e.Exception); };
                    WindowsFormsSynchronizationContext.AutoInstall = false;
                    _invoker = new Control();
                    _invoker.CreateControl();
                    SynchronizationContext.SetSynchronizationContext(new ProgramContext(_invoker));
                    var answerer = new System.Windows.Forms.Timer { Interval = 100 };
                    answerer.Tick += (s, e) => AnswerBoxes();
                    // The user clicks Sales once the start window is up.
                    answerer.Tick += (s, e) =>
                    {
                        if (Starter == null && (Starter = Application.OpenForms.OfType<Starter>().FirstOrDefault(f => f.Visible)) != null)
                            Starter.BeginInvoke((Action)(() => Call(Starter, "btnSales_Click", Get<Button>(Starter, "btnSales"), EventArgs.Empty)));
                    };
                    answerer.Start();
                    // Program.Main, which makes the program this domain's entry assembly, as when it runs alone: Mono's
                    // Application.ProductName, the source of the program's event log entries, is read from it.
                    AppDomain.CurrentDomain.ExecuteAssemblyByName(typeof(Starter).Assembly.FullName, new string[0]);
                }
                catch (Exception e)
                {
                    error = e;
                }
            }) { IsBackground = true };
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.Start();
            try
            {
                WaitFor(() => error != null || Errors.Count > 0 || (Main != null && Main.IsHandleCreated), 120, false);
                error = error ?? Errors.FirstOrDefault();
                if (error != null)
                    throw new InvalidOperationException("The program did not start: " + error, error);
                Run(() => Assert.True(Main.Visible, "the main window is not shown"));
            }
            catch (Exception)
            {
                Dispose();
                throw;
            }
        }

        /// <summary>Runs an action on the program's thread; its exception is thrown here.</summary>
        public void Run(Action action)
        {
            Exception error = null;
            _invoker.Invoke((Action)(() =>
            {
                try { action(); }
                catch (Exception e) { error = e; }
            }));
            if (error != null)
                throw new InvalidOperationException(error.Message, error);
        }

        /// <summary>Waits until a condition (checked on the program's thread) holds.</summary>
        public void WaitFor(Func<bool> condition, int seconds = 60, bool onProgramThread = true)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (true)
            {
                bool holds = false;
                if (onProgramThread)
                    Run(() => holds = condition());
                else
                    holds = condition();
                if (holds)
                    return;
                if (DateTime.Now > end)
                    throw new TimeoutException("waited " + seconds + " s in vain; message boxes: " + string.Join(" | ", TakeBoxes()));
                Thread.Sleep(100);
            }
        }

        /// <summary>The texts of the message boxes answered since the last call.</summary>
        public List<string> TakeBoxes()
        {
            lock (_boxes)
            {
                var texts = _boxes.ToList();
                _boxes.Clear();
                return texts;
            }
        }

        void AnswerBoxes()
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                if (!_answered.Add(box))
                    continue;
                var buttons = Get<Button[]>(box, "buttons");
                // Mono's box buttons carry no fitting DialogResult (Yes has None, No has Cancel): found by their text.
                Button button = buttons.FirstOrDefault(b => b != null && b.Text == Answer.ToString()) ?? buttons[0];
                lock (_boxes)
                    _boxes.Add(Get<string>(box, "msgbox_text"));
                box.BeginInvoke((Action)button.PerformClick);
            }
            _answered.RemoveWhere(f => f.IsDisposed);
        }

        /// <summary>Calls a method of the program by name, private ones too (e.g. a button's Click handler).</summary>
        public static object Call(object target, string method, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            try
            {
                return type.GetMethods(Members).Single(m => m.Name == method && m.GetParameters().Length == args.Length)
                    .Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>A field of the program by name, private ones too (e.g. a window's control).</summary>
        public static T Get<T>(object target, string field)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, Members);
                if (info != null)
                    return (T)info.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        public void Dispose()
        {
            Answer = DialogResult.No;
            if (_invoker != null && _invoker.IsHandleCreated)
                _invoker.BeginInvoke((Action)(() => (Main != null && !Main.IsDisposed ? (Form)Main : Starter)?.Close()));
            _thread.Join(TimeSpan.FromSeconds(30));
            _restoreCallbacks.ForEach(restore => restore());
            WindowsFormsSynchronizationContext.AutoInstall = _autoInstall;
            if (_oldDataLocation == null)
                Registry.LocalMachine.OpenSubKey(@"Software\QUAVILOR\New DVM-Pro\R1.0", true)?.DeleteValue("DataLocation", false);
            else
                Registry.SetValue(DataKey, "DataLocation", _oldDataLocation);
            _service.Dispose();
        }
    }

    /// <summary>
    /// The program thread's SynchronizationContext, in place of Windows Forms' own (which Mono ties to the first thread
    /// that used Windows Forms, maybe a test's): posts such as a BackgroundWorker's events run on the program's thread;
    /// the runtime's await continuations run on the pool, as under .NET. Mono's web client awaits without
    /// ConfigureAwait(false), so under a Windows Forms context its continuations would wait for the program's thread,
    /// itself waiting in a synchronous web-service call: a stall until the call's timeout.
    /// </summary>
    sealed class ProgramContext : SynchronizationContext
    {
        readonly Control _invoker;

        public ProgramContext(Control invoker)
        {
            _invoker = invoker;
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            if (d.Method.DeclaringType.Namespace == "System.Threading.Tasks")
                base.Post(d, state);
            else
                _invoker.BeginInvoke(d, state);
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            _invoker.Invoke(d, state);
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }
    }
}
