/*
 * Runs Form1 on the test's own thread and lets a test act on it by control name, while a WinForms
 * timer closes the form's message boxes and answers its file dialogs. Clicks run their handlers
 * synchronously. When a handler shows a modal box, that box's message loop still ticks the timer,
 * which records the text in Messages and closes the box so the click can return. Tests then read
 * those texts in order through WaitMessage, and queue file names through NextFile before the click
 * that opens a dialog. Test parallelization is turned off for the assembly because tests share the
 * current directory and files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WindowsApplication1;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WindowsApplication1.Tests
{
    /// <summary>Drives Form1 as a user would: finds its controls by name, types, clicks, and answers
    /// its message boxes and file dialogs.</summary>
    sealed class Ui : IDisposable
    {
        public readonly Form1 Form;
        /// <summary>
        /// The timer fills this list and WaitMessage empties it, always under a lock on the list
        /// itself.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Holds one name for each expected dialog; a dialog that finds the queue empty is closed
        /// instead of accepted.
        /// </summary>
        readonly Queue<string> files = new Queue<string>();
        /// <summary>
        /// Ticks every 30 ms on the form's thread whenever messages are pumped, including inside a
        /// modal loop.
        /// </summary>
        readonly System.Windows.Forms.Timer answerer = new System.Windows.Forms.Timer { Interval = 30 };

        public Ui()
        {
            Form = new Form1();
            Form.Show();
            // Lets the form finish showing and handle its startup messages before the timer
            // starts.
            Application.DoEvents();
            answerer.Tick += (s, e) => Answer();
            answerer.Start();
        }

        /// <summary>
        /// Searches every nested control; Single throws unless exactly one control has the name,
        /// and the cast throws if it is the wrong type.
        /// </summary>
        public T Get<T>(string name) where T : Control => (T)Form.Controls.Find(name, true).Single();

        public void Click(string name) => Get<Button>(name).PerformClick();

        public void Type(string name, string text) => Get<Control>(name).Text = text;

        public void Choose(string combo, string item)
        {
            var box = Get<ComboBox>(combo);
            // An item that is not in the list gives index -1, which leaves nothing selected.
            box.SelectedIndex = box.Items.IndexOf(item);
        }

        public void OpenSerial()
        {
            Choose("comboBoxCOMPort", SerialPeer.Port);
            Click("button3");
            // The change in the button's caption is the only sign checked that the port opened.
            Assert.Equal("关闭串口", Get<Button>("button3").Text);
        }

        public void ConnectTcp(TcpPeer peer)
        {
            Choose("comboBoxCOMPort", "TCP/IP");
            Type("tBIPAddr", "127.0.0.1");
            Type("tBPort", peer.Port.ToString());
            Click("button3");
            Assert.Equal("关闭串口", Get<Button>("button3").Text);
            // Waits until the peer has seen exactly one connection; if there are more, it keeps
            // waiting until the timeout.
            WaitFor(() => { lock (peer.Connections) return peer.Connections.Count == 1; }, 5000, "the connection");
        }

        /// <summary>The next file dialog gets this name typed in and is accepted.</summary>
        public void NextFile(string path) => files.Enqueue(path);

        /// <summary>Pumps the form's events until the condition holds, or fails after the time.</summary>
        public void WaitFor(Func<bool> condition, int ms = 5000, string what = "condition")
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            // The condition is tested before each pump, so a condition that is already true
            // returns at once; the time limit is checked only while it is false.
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out waiting for " + what);
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public void Pump(int ms)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            // Pumps for the full time regardless of what happens, for cases with nothing specific
            // to wait on.
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
        }

        /// <summary>Takes the oldest message box text not taken yet, waiting for one.</summary>
        public string WaitMessage(int ms = 5000)
        {
            WaitFor(() => { lock (Messages) return Messages.Count > 0; }, ms, "a message box");
            // Takes the oldest first, so messages are read in the order their boxes appeared.
            lock (Messages) { var text = Messages[0]; Messages.RemoveAt(0); return text; }
        }

        void Answer()
        {
            // The forms are copied to a list first because closing a form changes OpenForms while
            // it is being walked.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
            {
                // Any open form that has a private msgbox_text field is treated as a message box.
                var text = open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (text != null)
                {
                    lock (Messages) Messages.Add((string)text.GetValue(open));
                    // Closes through BeginInvoke when the box belongs to another thread.
                    if (open.InvokeRequired) open.BeginInvoke((Action)open.Close); else open.Close();
                }
            }
            foreach (var name in new[] { "openFileDialog1", "openFileDialog2" })
            {
                var dialog = (FileDialog)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
                var form = (Form)typeof(FileDialog).GetField("form", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                // The dialog's inner form exists and is visible only while the dialog is showing.
                if (form == null || !form.Visible) continue;
                var nameBox = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                var open = (Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                if (files.Count > 0)
                {
                    nameBox.Text = files.Dequeue();
                    // The click is posted instead of run here, so the accept happens after this
                    // tick returns.
                    form.BeginInvoke((Action)open.PerformClick);
                }
                else
                {
                    form.Close();
                }
            }
        }

        public void Dispose()
        {
            // Stopped first so that a late tick cannot reach the form while it is being closed.
            answerer.Stop();
            Form.Close();
            Form.Dispose();
            // Handles the close messages still queued, before the next test starts.
            Application.DoEvents();
        }
    }
}
