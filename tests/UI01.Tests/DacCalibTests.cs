/*
 * Drives analog output (DAC) calibration on the Factory tab through a Rig holding FormMain,
 * checking both the controls and the register values the Rig reads back. Each test turns DAC mode
 * on with buttonAnalogOutputCalib and feeds values through textBoxAnalogOutput. It then leaves the
 * mode by clicking the same button, by the last entry, by changing tab or by exiting. The codes
 * sent for each point come from ctrl.ths_dac_calib_get_dac, which the Set DAC Calib Points dialog
 * can replace.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Ctrl_Profile;
using Modbus_Poll;
using Xunit;

namespace UI01.Tests
{
    public class DacCalibTests
    {
        /// <summary>
        /// Sets the text, then calls the KeyPress handler with '\r', the Enter key, which is the
        /// step the tests use to submit one calibration value.
        /// </summary>
        private static void Enter(Rig rig, string value)
        {
            TextBox box = rig.Get<TextBox>("textBoxAnalogOutput");
            box.Text = value;
            rig.Call("textBoxAnalogOutput_KeyPress", box, new KeyPressEventArgs('\r'));
        }

        /// <summary>
        /// Checks the state after calibration finishes normally: the flag is cleared, timerDisplay
        /// runs again and the button reads Enable. Register 636 holds the year and 637 packs month
        /// and day as month &lt;&lt; 8 | day, so month 3 and day 5 give 3 &lt;&lt; 8 | 5 = 773.
        /// </summary>
        private static void AssertDated(Rig rig)
        {
            Assert.Equal("Exit DAC Mode", rig.Status);
            Assert.False(ctrl.factoryCalibDacEnabled);
            Assert.Equal(DateTime.Now.Year, rig.Reg(636));
            Assert.Equal(DateTime.Now.Month << 8 | DateTime.Now.Day, rig.Reg(637));
            Assert.True(rig.Get<Timer>("timerDisplay").Enabled);
            Assert.Equal("Enable", rig.Get<Button>("buttonAnalogOutputCalib").Text);
        }

        [Fact]
        public void AnalogOutputCalib_Ch1VoltTwoPoints_StoresPointsAndLeavesWithDate()
        {
            using (Rig rig = new Rig(factory: true))
            {
                // Tab 5 is the Factory tab once factory mode is on; each click on the point button
                // steps its text, first to 1 Point and then to 2 Points.
                rig.Tab(5);
                rig.Click("buttonAnalogOutputCalibPoint");
                Assert.Equal("1 Point", rig.Get<Button>("buttonAnalogOutputCalibPoint").Text);
                rig.Click("buttonAnalogOutputCalibPoint");
                Assert.Equal("2 Points", rig.Get<Button>("buttonAnalogOutputCalibPoint").Text);

                // Enabling is expected to stop timerDisplay, write the point count as a float at
                // 129, and send point 0 of channel 1 through registers 180, 181 and 183.
                rig.Click("buttonAnalogOutputCalib");
                Assert.Equal("Set Output (DAC=0) Successful", rig.Status);
                Assert.Equal("Disable", rig.Get<Button>("buttonAnalogOutputCalib").Text);
                Assert.False(rig.Get<Timer>("timerDisplay").Enabled);
                Assert.Equal(2f, rig.Float(129)); // 0x0120 with the point count
                Assert.Equal("PLEASE INPUT CH1 VOLTAGE =", rig.Get<Label>("labelAnalogOutput").Text);
                Assert.Equal(new[] { 1, 0, ctrl.ths_dac_calib_get_dac(1, 0, 0) }, new int[] { rig.Reg(180), rig.Reg(181), rig.Reg(183) });

                // Each entry writes its point index to 182 and its value as a float at 184, then
                // loads the next point's code into 183. After the second of two points the prompt
                // moves on to CH1 current and 181 goes from 0 to 1.
                Enter(rig, "1.5");
                Assert.Equal(0, rig.Reg(182));
                Assert.Equal(1.5f, rig.Float(184));
                Assert.Equal(ctrl.ths_dac_calib_get_dac(1, 0, 1), rig.Reg(183));
                Enter(rig, "9.5");
                Assert.Equal(1, rig.Reg(182));
                Assert.Equal(9.5f, rig.Float(184));
                Assert.Equal("PLEASE INPUT CH1 CURRENT =", rig.Get<Label>("labelAnalogOutput").Text);
                Assert.Equal(1, rig.Reg(181));

                rig.Click("buttonAnalogOutputCalib");
                AssertDated(rig);
                Assert.Equal(0f, rig.Float(129));
            }
        }

        [Fact]
        public void AnalogOutputCalib_LastChannelGoesToPulseThenLeavesDacMode()
        {
            using (Rig rig = new Rig(factory: true))
            {
                // With the point button clicked once the count is 1, so a single entry finishes
                // CH1 voltage.
                rig.Tab(5);
                rig.Click("buttonAnalogOutputCalibPoint");
                rig.Click("buttonAnalogOutputCalib");
                Enter(rig, "10");
                Assert.Equal("PLEASE INPUT CH1 CURRENT =", rig.Get<Label>("labelAnalogOutput").Text);
                // buttonCh2Curr jumps straight to channel 2 current, seen as 2 and 1 in 180 and
                // 181. That channel is the last one, so its entry turns the prompt to the pulse
                // frequency, whose entry ends the mode.
                rig.Click("buttonCh2Curr");
                Assert.Equal(new[] { 2, 1 }, new int[] { rig.Reg(180), rig.Reg(181) });
                Enter(rig, "20");
                Assert.Equal(20f, rig.Float(184));
                Assert.Equal("PLEASE INPUT PULSE FREQ =", rig.Get<Label>("labelAnalogOutput").Text);
                Assert.Equal(100f, rig.Float(129)); // 0x0110, 100 Hz
                Enter(rig, "99.5");
                AssertDated(rig);
            }
        }

        [Fact]
        public void AnalogOutputCalib_LeavingTabLeavesDacModeAndClosedPortIsRefused()
        {
            using (Rig rig = new Rig(factory: true))
            {
                rig.Tab(5);
                rig.Click("buttonAnalogOutputCalib");
                Assert.True(ctrl.factoryCalibDacEnabled);
                // Switching away from the Factory tab leaves DAC mode without a button click and
                // clears 129.
                rig.Tab(0);
                Assert.False(ctrl.factoryCalibDacEnabled);
                Assert.Equal("Exit DAC Mode", rig.Status);
                Assert.Equal(0f, rig.Float(129));

                // The open menu item toggles the port, so this click closes it; enabling is then
                // refused with Port Not Open and the button stays at Enable.
                rig.Click("openToolStripMenuItem");
                rig.Tab(5);
                rig.Click("buttonAnalogOutputCalib");
                Assert.Equal("Port Not Open", rig.Status);
                Assert.False(ctrl.factoryCalibDacEnabled);
                Assert.Equal("Enable", rig.Get<Button>("buttonAnalogOutputCalib").Text);
            }
        }

        [Fact]
        public void SetDacPoints_CodesUsedByCalibrationAndKeptInIni()
        {
            using (Rig rig = new Rig(factory: true))
            {
                // The handler fills the first three code cells of the dialog and presses OK; the
                // "x" in row 2 is not taken, so point 2 keeps 2047.
                rig.OnDialog = f =>
                {
                    DataGridView grid = f.Controls.OfType<DataGridView>().First();
                    grid.Rows[0].Cells[0].Value = "123";
                    grid.Rows[1].Cells[0].Value = "3456";
                    grid.Rows[2].Cells[0].Value = "x";
                    f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                };
                rig.Get<ToolStripMenuItem>("fileToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Set DAC Calib Points").PerformClick();
                Application.DoEvents();
                Assert.Equal(2047, ctrl.ths_dac_calib_get_dac(1, 0, 2));

                rig.Tab(5);
                // Calibration now sends the new codes, 123 for point 0 and, after one entry, 3456
                // for point 1.
                rig.Click("buttonAnalogOutputCalib");
                Assert.Equal(123, rig.Reg(183));
                Enter(rig, "0.5");
                Assert.Equal(3456, rig.Reg(183));
                rig.Click("buttonAnalogOutputCalib");

                // A freshly constructed FormMain still yields both codes.
                using (FormMain restarted = new FormMain())
                {
                    Assert.Equal(new[] { 123, 3456 }, new int[] { ctrl.ths_dac_calib_get_dac(1, 0, 0), ctrl.ths_dac_calib_get_dac(1, 0, 1) });
                }
            }
        }

        [Fact]
        public void Exit_LeavesDacModeClosesPortAndWritesIni()
        {
            using (Rig rig = new Rig(factory: true))
            {
                rig.Tab(5);
                rig.Click("buttonAnalogOutputCalib");
                // With no point count chosen, 129 reads 5, and no ini file exists yet.
                Assert.Equal(5f, rig.Float(129));
                Assert.False(File.Exists(ctrl.FileNameIni));

                // Exit is expected to dispose the form, stop the timer, close the port and write
                // the ini, where DAC C2V reads 0.
                rig.Click("ExitToolStripMenuItem");
                Assert.True(rig.Form.IsDisposed);
                Assert.False(rig.Get<Timer>("timerDisplay").Enabled);
                Assert.False(modbus.IsOpen());
                Assert.Equal("0", new Ini.IniFile(ctrl.FileNameIni).IniReadValue("DAC", "C2V"));

                // Reopening the port with the same settings shows the device was left out of DAC
                // mode, with 129 and 128 both at 0.
                modbus.Open(rig.Port, 9600, 8, Parity.None, StopBits.One, 300, 300, 2, false);
                Assert.Equal(0f, rig.Float(129)); // 0x0100 with 0
                Assert.Equal(0, rig.Reg(128));
            }
        }
    }
}
