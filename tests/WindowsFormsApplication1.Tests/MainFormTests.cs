/*
 * Holds the helpers that the other test classes import (Find, Rows and ClosingDialogs) and tests
 * the form's lifecycle. It checks that Main opens and closes the window, that the plus button adds
 * a row whose port box lists the serial ports, that delete removes only its own mapping and row,
 * and that a failing delete is reported in a dialog.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WindowsFormsApplication1.Tests
{
    public class MainFormTests
    {
        internal static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested controls. Single throws unless exactly one control has the name.
            return (T)parent.Controls.Find(name, true).Single();
        }

        internal static DeviceMappingControl[] Rows(MainForm form)
        {
            return Find<FlowLayoutPanel>(form, "flpDevices").Controls.Cast<DeviceMappingControl>().ToArray();
        }

        /// <summary>
        /// Runs the action while a timer closes every modal dialog that it opens; returns their types.
        /// </summary>
        internal static List<string> ClosingDialogs(Action action)
        {
            var closed = new List<string>();
            // A Windows Forms timer ticks only while this thread pumps messages, and a modal
            // ShowDialog does pump them, so the timer can close dialogs that the action is blocked
            // on. Disposing the timer stops it once the action returns.
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToArray takes a snapshot because closing a form changes OpenForms.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    {
                        closed.Add(dialog.GetType().Name);
                        dialog.Close();
                    }
                };
                timer.Start();
                action();
            }
            return closed;
        }

        [Fact]
        public void MainOpensTheMainWindow()
        {
            MainForm opened = null;
            // Main runs Application.Run on its own thread, so the test stays free to poll for the
            // window up to 100 times at 100 ms intervals.
            var thread = new Thread(() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, null));
            thread.Start();
            for (int i = 0; i < 100 && opened == null; i++)
            {
                Thread.Sleep(100);
                opened = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
            }
            Assert.NotNull(opened);
            // Close is marshalled to the form's thread. Closing the main form ends
            // Application.Run, so the thread must finish within ten seconds.
            opened.Invoke(new MethodInvoker(opened.Close));
            Assert.True(thread.Join(10000));
        }

        [Fact]
        public void PlusAddsAMappingAndARowListingTheSerialPorts()
        {
            using (var form = new MainForm())
            {
                form.Show();
                Find<Button>(form, "btnAddDevice").PerformClick();

                DeviceMappingControl row = Rows(form).Single();
                Assert.Same(form._deviceMappingList[0], row.DeviceMapping);
                Assert.Equal(SerialPort.GetPortNames(), Find<ComboBox>(row, "cbCOMPort").Items.Cast<string>());
            }
        }

        [Fact]
        public void MinusRemovesItsMappingAndItsRowOnly()
        {
            using (var form = new MainForm())
            {
                form.Show();
                Button plus = Find<Button>(form, "btnAddDevice");
                plus.PerformClick();
                plus.PerformClick();
                DeviceMappingControl[] rows = Rows(form);

                Find<Button>(rows[0], "btnDeleteDevice").PerformClick();
                // Runs the Dispose that the removed handler queued with BeginInvoke, so that
                // IsDisposed can be checked.
                Application.DoEvents();

                Assert.Equal(new[] { rows[1] }, Rows(form));
                Assert.Equal(new[] { rows[1].DeviceMapping }, form._deviceMappingList);
                Assert.True(rows[0].IsDisposed);
            }
        }

        [Fact]
        public void AFailedDeleteIsReportedInADialog()
        {
            using (var form = new MainForm())
            {
                form.Show();
                Find<Button>(form, "btnAddDevice").PerformClick();
                form._deviceMappingList.DeviceMappingRemoved += (s, e) => { throw new InvalidOperationException(); };

                Assert.Single(ClosingDialogs(() => Find<Button>(Rows(form)[0], "btnDeleteDevice").PerformClick()));
            }
        }
    }
}
