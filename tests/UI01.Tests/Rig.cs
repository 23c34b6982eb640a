/*
 * Builds one separate environment per test: a temp folder, a socat pseudo-terminal pair, the
 * device program under mono on one end, and a shown FormMain connected to the other end. Tests
 * drive the form through reflection (Call, Get, Set, Click, Tab). They read and write device
 * registers through the same static modbus link the form uses (Reg, Float, Write, WriteFloat). A
 * WinForms timer closes modal dialogs so that handlers which show them can return. Because ctrl
 * and modbus keep static state, ResetProfile runs both at construction and in Dispose. Each test
 * must dispose its rig so the processes and the folder are removed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ctrl_Profile;
using Modbus_Poll;

namespace UI01.Tests
{
    // A device stand-in on a fresh pseudo-terminal pair and a FormMain that talks to it
    public class Rig : IDisposable
    {
        /// <summary>
        /// Walks up from the test binary's folder to the one holding UI01.sln; the device
        /// executable is found under that folder.
        /// </summary>
        public static readonly string Root = FindRoot();
        /// <summary>
        /// A new GUID per rig keeps the folders and pty links of separate rigs apart.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "ftm-test-" + Guid.NewGuid().ToString("N"));
        public string Port { get { return Path.Combine(Folder, "tty"); } }
        public FormMain Form;
        // texts of the message boxes and dialogs closed by the rig
        public readonly List<string> Dialogs = new List<string>();
        // message box texts (Mono keeps them in a field of its message box form)
        public readonly List<string> Messages = new List<string>();
        // what to do with a modal dialog: default closes it
        public Action<Form> OnDialog;
        /// <summary>
        /// The pty relay and the device program; Dispose kills both.
        /// </summary>
        private Process socat, device;
        private System.Windows.Forms.Timer dialogTimer = new System.Windows.Forms.Timer();

        public Rig(bool connect = true, bool factory = false)
        {
            Directory.CreateDirectory(Folder);
            ResetProfile();
            socat = Start("socat", "pty,raw,echo=0,link=" + Port + " pty,raw,echo=0,link=" + Port + "-dev");
            // Polls up to 100 times at 50 ms, about 5 s, until socat has created both link paths.
            // The device is then started on the "-dev" end, and the form later opens Port.
            for (int i = 0; i < 100 && !(File.Exists(Port) && File.Exists(Port + "-dev")); i++)
            {
                Thread.Sleep(50);
            }
            device = Start("mono", Path.Combine(Root, "stubs/device/bin/Debug/net48/FTMDevice.exe") + " " + Port + "-dev");
            // Blocks until the device prints its first line, so the form is created only after the
            // device has produced output.
            device.StandardOutput.ReadLine();

            // A WinForms timer keeps ticking inside a modal dialog's message loop. CloseDialogs
            // can therefore close boxes that would otherwise block a handler run through Call.
            dialogTimer.Interval = 100;
            dialogTimer.Tick += (s, e) => CloseDialogs();
            dialogTimer.Start();

            Form = new FormMain();
            // Show followed by DoEvents lets the form's load and shown handlers run before the
            // first test step.
            Form.Show();
            Application.DoEvents();
            if (factory)
            {
                // The flag is set first, and the About menu handler then runs with it on.
                ctrl.factoryModeEnabled = true;
                Call("aaboutToolStripMenuItem_Click", null, EventArgs.Empty);
            }
            if (connect)
            {
                Connect();
            }
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "UI01.sln")))
            {
                // BaseDirectory ends in a slash, so it is trimmed first; otherwise
                // GetDirectoryName would return the same folder.
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            return dir;
        }

        private static Process Start(string file, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, args);
            // Shell execution must be off for standard output to be redirected and read.
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            return Process.Start(info);
        }

        /// <summary>
        /// ctrl and modbus hold static settings that outlive any form. This closes an open port,
        /// deletes the profile file in the temp folder and restores the defaults the tests expect,
        /// such as station 1 at 9600 baud.
        /// </summary>
        public static void ResetProfile()
        {
            if (modbus.IsOpen())
            {
                modbus.Close();
            }
            File.Delete(Path.Combine(Path.GetTempPath(), "ftm94g3c_profile.ini"));
            ctrl.portOpen = false;
            ctrl.portName = null;
            ctrl.unitTargetStationID = 1;
            ctrl.portRate = 9600;
            ctrl.portDataType = "None-8Bit-1Stop";
            ctrl.portParity = System.IO.Ports.Parity.None;
            ctrl.portStopBits = System.IO.Ports.StopBits.One;
            ctrl.port485 = false;
            ctrl.factoryModeEnabled = false;
            ctrl.factoryCalibDacEnabled = false;
            ctrl.ctrlStatus = "";
            modbus.modbusStatus = "";
            modbus.reorderFloat = false;
            modbus.CheckStationID = false;
        }

        // Interface -> Open with the port of this rig
        public void Connect()
        {
            // Setting portName before the Open menu handler runs makes it open this rig's pty.
            ctrl.portName = Port;
            Call("openToolStripMenuItem_Click", null, EventArgs.Empty);
        }

        private void CloseDialogs()
        {
            // The list is copied first because closing a form changes Application.OpenForms while
            // it is being enumerated.
            foreach (Form open in new List<Form>(ListOpenForms()))
            {
                // The main form and non-modal windows are left open.
                if (open == Form || !open.Modal)
                {
                    continue;
                }
                Dialogs.Add(DialogText(open));
                // A dialog without the private msgbox_text field is recorded only in Dialogs.
                FieldInfo message = open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (message != null)
                {
                    Messages.Add((string)message.GetValue(open));
                }
                if (OnDialog != null)
                {
                    OnDialog(open);
                }
                else
                {
                    open.DialogResult = DialogResult.Cancel;
                    open.Close();
                }
            }
        }

        /// <summary>
        /// Typed enumeration over Application.OpenForms, so it can seed a List&lt;Form&gt;.
        /// </summary>
        private static IEnumerable<Form> ListOpenForms()
        {
            foreach (Form open in Application.OpenForms)
            {
                yield return open;
            }
        }

        /// <summary>
        /// Returns the control's text followed by its children's texts, depth first and joined with
        /// "|". A form with two children gives "Form|first|second".
        /// </summary>
        private static string DialogText(Control control)
        {
            string text = control.Text;
            foreach (Control child in control.Controls)
            {
                text += "|" + DialogText(child);
            }
            return text;
        }

        public object Call(string method, params object[] args)
        {
            MethodInfo info = null;
            // Matches by name and argument count only, not by argument types. If several methods
            // match, the last one found is used.
            foreach (MethodInfo m in typeof(FormMain).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            {
                if (m.Name == method && m.GetParameters().Length == args.Length)
                {
                    info = m;
                }
            }
            object result = info.Invoke(Form, args);
            // DoEvents lets messages posted by the handler run before the test checks the result.
            Application.DoEvents();
            return result;
        }

        public T Get<T>(string field)
        {
            // Reads an instance field of FormMain by name, public or not, and casts it to T.
            return (T)typeof(FormMain).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
        }

        public void Set(string field, object value)
        {
            typeof(FormMain).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(Form, value);
        }

        public void Click(string button)
        {
            // Handlers follow the button name + "_Click" pattern and receive a null sender.
            Call(button + "_Click", null, EventArgs.Empty);
        }

        // a PressButtonEx held until it reaches that state, then released
        public void Press(string button, int state)
        {
            // Sets the private StateNow first, so the click handler sees the button already at
            // state.
            typeof(FormMain.PressButtonEx).GetField("StateNow", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(Get<FormMain.PressButtonEx>(button), state);
            Click(button);
        }

        // a SwitchButton clicked as a user does: its state flips before the handler runs
        public void Switch(string button)
        {
            // PerformClick goes through the button's own click handling. Click, by contrast, calls
            // the form's handler directly.
            Get<Button>(button).PerformClick();
            Application.DoEvents();
        }

        // display polling ticks, run by hand with the timer stopped
        public void Tick(int times)
        {
            // The timer is stopped so it cannot fire between or during the manual ticks.
            Get<System.Windows.Forms.Timer>("timerDisplay").Stop();
            for (int i = 0; i < times; i++)
            {
                Call("timerDisplay_Tick", null, EventArgs.Empty);
            }
        }

        public void Tab(int index)
        {
            // The output and interpolation tests rely on a tab change to read the device again.
            // DoEvents runs that work before the caller goes on.
            Get<TabControl>("tabControlMain").SelectedIndex = index;
            Application.DoEvents();
        }

        public string Status
        {
            get { return ctrl.ctrlStatus; }
        }

        public ushort Reg(ushort address)
        {
            ushort value = 0;
            // Uses the current station id. A failed read throws with modbus's status text instead
            // of returning 0.
            Assert(modbus.ReadSingleUInt16(ctrl.unitTargetStationID, address, ref value), "read " + address);
            return value;
        }

        public float Float(ushort address)
        {
            float value = 0;
            Assert(modbus.ReadSingleFloat(ctrl.unitTargetStationID, address, ref value), "read " + address);
            return value;
        }

        public void Write(ushort address, ushort value)
        {
            Assert(modbus.WriteSingleUInt16(ctrl.unitTargetStationID, address, value), "write " + address);
        }

        public void WriteFloat(ushort address, float value)
        {
            Assert(modbus.WriteSingleFloat(ctrl.unitTargetStationID, address, value), "write " + address);
        }

        /// <summary>
        /// Throws instead of returning, and the message carries modbusStatus, e.g. "read 76:
        /// Timeout".
        /// </summary>
        private static void Assert(bool ok, string what)
        {
            if (!ok)
            {
                throw new Exception(what + ": " + modbus.modbusStatus);
            }
        }

        // runs the UI loop for a while, timers included
        public static void Wait(int ms)
        {
            // Pumps messages every 10 ms until ms have elapsed, so timers and posted work run in
            // the meantime.
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public void Dispose()
        {
            // The form is closed first, then ResetProfile closes the port, and only then are the
            // device and socat killed.
            Form.Close();
            Form.Dispose();
            dialogTimer.Stop();
            ResetProfile();
            foreach (Process p in new Process[] { device, socat })
            {
                try
                {
                    // Kill throws InvalidOperationException when the process has already exited,
                    // so that case is ignored.
                    p.Kill();
                    p.WaitForExit(2000);
                }
                catch (InvalidOperationException)
                {
                }
            }
            // Removes the rig's folder together with the pty links in it.
            Directory.Delete(Folder, true);
        }
    }
}
