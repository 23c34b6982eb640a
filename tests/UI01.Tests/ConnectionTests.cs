/*
 * Drives the main form's connection menu items through the Rig helper and checks the port state,
 * menu text, window title and status labels that result. Each test builds its own Rig, either
 * already connected or with connect: false, and disposes it at the end. Config answers the dialogs
 * that the Config menu item opens by filling in the interface dialog, so that a matching station
 * and a wrong one can both be tried.
 */
using System.Linq;
using System.Windows.Forms;
using Ctrl_Profile;
using Modbus_Poll;
using Xunit;

namespace UI01.Tests
{
    public class ConnectionTests
    {
        // Interface -> Config with this port and station, OK
        private static void Config(Rig rig, int station)
        {
            // The handler runs for each dialog that the click opens. Only the interface dialog
            // gets the rig's port and the station, and is then confirmed with OK. Any other dialog
            // is closed unanswered.
            rig.OnDialog = f =>
            {
                if (f is FormInterface)
                {
                    f.Controls.OfType<ComboBox>().First().Text = rig.Port;
                    f.Controls.OfType<NumericUpDown>().Single().Value = station;
                    f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                }
                else
                {
                    f.Close();
                }
            };
            // The handler is called by name, with a null sender and empty event args, the same way
            // a menu click would call it.
            rig.Call("configToolStripMenuItem_Click", null, System.EventArgs.Empty);
        }

        [Fact]
        public void Config_ConnectsWithChosenSettings()
        {
            using (Rig rig = new Rig(connect: false))
            {
                Config(rig, 1);
                Assert.True(ctrl.portOpen);
                Assert.Equal(rig.Port, ctrl.portName);
                Assert.Equal("renleTo-FTM94/95-UI-20201223-1.0.2  Station 1*", rig.Form.Text);
                Assert.Equal("Cl&ose", rig.Get<ToolStripMenuItem>("openToolStripMenuItem").Text);
                Assert.Equal("Ready", rig.Get<ToolStripStatusLabel>("toolStripStatusLabelCtrl").Text);
            }
        }

        [Fact]
        public void Config_WrongStationEndsClosed()
        {
            using (Rig rig = new Rig(connect: false))
            {
                Config(rig, 5);
                // Station 5 gets no answer, so an error dialog is recorded and the connection ends
                // closed. The title drops the station suffix.
                Assert.Contains("Modbus Error|OK", rig.Dialogs);
                Assert.False(ctrl.portOpen);
                Assert.False(modbus.IsOpen());
                Assert.Equal("&Open", rig.Get<ToolStripMenuItem>("openToolStripMenuItem").Text);
                Assert.Equal("renleTo-FTM94/95-UI-20201223-1.0.2", rig.Form.Text);
            }
        }

        [Fact]
        public void Open_TogglesConnection()
        {
            using (Rig rig = new Rig())
            {
                ToolStripMenuItem open = rig.Get<ToolStripMenuItem>("openToolStripMenuItem");
                Assert.True(ctrl.portOpen);
                Assert.Equal("renleTo-FTM94/95-UI-20201223-1.0.2  Station 1*", rig.Form.Text);
                Assert.Equal("Cl&ose", open.Text);
                // The first call closes the open connection and stops the display timer. The
                // second call opens it again.
                rig.Call("openToolStripMenuItem_Click", null, System.EventArgs.Empty);
                Assert.False(ctrl.portOpen);
                Assert.False(modbus.IsOpen());
                Assert.False(rig.Get<Timer>("timerDisplay").Enabled);
                Assert.Equal("&Open", open.Text);
                Assert.Equal("renleTo-FTM94/95-UI-20201223-1.0.2", rig.Form.Text);
                rig.Call("openToolStripMenuItem_Click", null, System.EventArgs.Empty);
                Assert.True(ctrl.portOpen);
                Assert.Equal("Cl&ose", open.Text);
                // After reopening, register 76, which holds the station, still reads 1.
                Assert.Equal(1, rig.Reg(76));
            }
        }

        [Fact]
        public void Open_UnsetOrMissingPortStaysClosed()
        {
            using (Rig rig = new Rig(connect: false))
            {
                ToolStripStatusLabel status = rig.Get<ToolStripStatusLabel>("toolStripStatusLabelMb");
                // A null port name and a path that does not exist must each leave the port closed
                // with some status text shown.
                foreach (string port in new string[] { null, rig.Port + "-missing" })
                {
                    ctrl.portName = port;
                    rig.Call("openToolStripMenuItem_Click", null, System.EventArgs.Empty);
                    Assert.False(ctrl.portOpen);
                    Assert.Equal("&Open", rig.Get<ToolStripMenuItem>("openToolStripMenuItem").Text);
                    Assert.NotEqual("", status.Text);
                }
                // Only the last case, the missing path, is checked for the system's file-not-found
                // message.
                Assert.Contains("No such file", status.Text);
            }
        }
    }
}
