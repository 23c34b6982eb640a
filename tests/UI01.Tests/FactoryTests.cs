/*
 * Drives functions of the Factory tab through the Rig and checks the status text, which controls
 * are visible and the register values. Tests switch manufacturing mode, back up and recall
 * calibration, and edit the original flow data grid. They also run the three states of the
 * re-operation button, toggle flash write protection with its restart countdown, and turn on
 * Curr2Volt. Several depend on static state in modbus and ctrl that outlives a form, such as the
 * open port and the station ID.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Ctrl_Profile;
using Modbus_Poll;
using Xunit;

namespace UI01.Tests
{
    // Factory tab: manufacturing mode, original data, re-operation, write protection, Curr2Volt
    public class FactoryTests
    {
        private static string Cell(Rig rig, int row, int col)
        {
            // Returns the cell value cast to string; an empty cell is expected to read as an empty
            // string.
            return (string)rig.Get<DataGridView>("OriginalDataGrid").Rows[row].Cells[col].Value;
        }

        [Fact]
        public void ManufacturingMode_SwitchesToSerialStationAndBack()
        {
            using (Rig rig = new Rig(connect: false, factory: true))
            {
                // The Rig starts without a connection; the config dialog is accepted with OK using
                // rig.Port as ctrl.portName, and then the handler is removed.
                ctrl.portName = rig.Port;
                rig.OnDialog = f => f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                rig.Click("configToolStripMenuItem");
                rig.OnDialog = null;
                rig.Tab(5);
                Assert.True(rig.Get<Button>("buttonSET_MNF_Mode").Visible);

                // Entering manufacturing mode switches to station 17, marks the title with an
                // asterisk, sets bit 0 of register 158 and swaps the two mode buttons.
                rig.Click("buttonSET_MNF_Mode");
                Assert.Equal(17, ctrl.unitTargetStationID);
                Assert.EndsWith("Station 17*", rig.Form.Text);
                Assert.Equal(1, rig.Reg(158) & 1);
                Assert.False(rig.Get<Button>("buttonSET_MNF_Mode").Visible);
                Assert.True(rig.Get<Button>("buttonMNF_Done").Visible);

                modbus.Close(); // the link is lost: Done fails and keeps the station
                rig.Click("buttonMNF_Done");
                Assert.Equal("Unlock Modbus Registers FAIL", rig.Status);
                Assert.Equal(17, ctrl.unitTargetStationID);
                modbus.Open(rig.Port, 9600, 8, System.IO.Ports.Parity.None, System.IO.Ports.StopBits.One, 300, 300, 2, false);

                // With the port reopened, Done returns to station 1, clears the bit and restores
                // the buttons, and the Info tab shows the new ID.
                rig.Click("buttonMNF_Done");
                Assert.Equal(1, ctrl.unitTargetStationID);
                Assert.Equal(0, rig.Reg(158) & 1);
                Assert.True(rig.Get<Button>("buttonSET_MNF_Mode").Visible);
                Assert.False(rig.Get<Button>("buttonMNF_Done").Visible);
                rig.Tab(4);
                Assert.Equal("1", rig.Get<Label>("labelCompIDValue").Text);
            }
        }

        [Fact]
        public void BackupRecall_DatesAndRestoresCalibration()
        {
            using (Rig rig = new Rig(factory: true))
            {
                rig.Write(232, 1500);
                rig.Write(243, 250);
                // Backup stamps the date into 636 and 637 as year and (month << 8) + day.
                rig.Click("buttonAll_Backup");
                Assert.Equal("Backup Database OK", rig.Status);
                DateTime today = DateTime.Now;
                Assert.Equal(today.Year, rig.Reg(636));
                Assert.Equal((today.Month << 8) + today.Day, rig.Reg(637));

                // After 232 and the year are changed, Recall restores 1500 and today's year. The
                // grid shows 232 in thousandths and 243 in hundredths, so 1500 and 250 read 1.500
                // and 2.50.
                rig.Write(232, 2000);
                rig.Write(636, 1999);
                rig.Tab(5);
                Assert.Equal("2.000", Cell(rig, 0, 0));
                rig.Click("buttonAll_Recall");
                Assert.Equal("Recall Database OK", rig.Status);
                Assert.Equal(1500, rig.Reg(232));
                Assert.Equal(today.Year, rig.Reg(636));
                Assert.Equal("1.500", Cell(rig, 0, 0));
                Assert.Equal("2.50", Cell(rig, 0, 1));
            }
        }

        [Fact]
        public void OriginalData_ShownWrittenAndReset()
        {
            using (Rig rig = new Rig(factory: true))
            {
                rig.Write(232, 1234);
                rig.Write(243, 567);
                rig.Tab(5);
                Assert.Equal("1.234", Cell(rig, 0, 0));
                Assert.Equal("5.67", Cell(rig, 0, 1));
                Assert.Equal("", Cell(rig, 1, 0));

                DataGridView grid = rig.Get<DataGridView>("OriginalDataGrid");
                // Row 1 is written as 2500 and 1025, its values times 1000 and 100. Row 0 keeps
                // its values and the empty row 2 writes 0.
                grid.Rows[1].Cells[0].Value = "2.5";
                grid.Rows[1].Cells[1].Value = "10.25";
                rig.Click("button_Write_Data");
                Assert.Equal("Write Flow Data OK", rig.Status);
                Assert.Equal(new ushort[] { 1234, 2500, 0 }, new[] { rig.Reg(232), rig.Reg(233), rig.Reg(234) });
                Assert.Equal(new ushort[] { 567, 1025, 0 }, new[] { rig.Reg(243), rig.Reg(244), rig.Reg(245) });

                // A non-number in any cell gives Invalid Calib Data.
                grid.Rows[2].Cells[1].Value = "x";
                rig.Click("button_Write_Data");
                Assert.Equal("Invalid Calib Data", rig.Status);

                ctrl.serialStationID = 17; // as Interface -> Config reads it from the serial number
                // Reset fills 232 to 253 with 0xF0F0, sets the eight listed registers to 0xFFFF
                // and clears the date, and the first grid cell becomes empty.
                rig.Click("buttonResetCalib");
                for (ushort a = 232; a <= 253; a++)
                {
                    Assert.Equal(0xF0F0, rig.Reg(a));
                }
                foreach (ushort a in new ushort[] { 134, 135, 136, 137, 142, 143, 144, 145 })
                {
                    Assert.Equal(0xFFFF, rig.Reg(a));
                }
                Assert.Equal(0, rig.Reg(636) + rig.Reg(637));
                Assert.Equal("", Cell(rig, 0, 0));
            }
        }

        [Fact]
        public void ReOperation_ThreeStates()
        {
            using (Rig rig = new Rig(factory: true))
            {
                rig.Tab(5);
                // Press picks the button's state: 0 recalibrates, 1 writes 0 to register 444, and
                // 2 writes the number in textBox_Tcomp_K there, here 35.
                rig.Press("button_Re_Operation", 0);
                Assert.Equal("Re Calibration OK", rig.Status);
                rig.Press("button_Re_Operation", 1);
                Assert.Equal("Reset Max Flow Velocity OK", rig.Status);
                Assert.Equal(0, rig.Reg(444));
                rig.Get<TextBox>("textBox_Tcomp_K").Text = "35";
                rig.Press("button_Re_Operation", 2);
                Assert.Equal("Set Max Flow Velocity OK", rig.Status);
                Assert.Equal(35, rig.Reg(444));
            }
        }

        [Fact]
        public void ReOperation_SetMaxFlowRefusedWithoutCompensation()
        {
            using (Rig rig = new Rig(factory: true))
            {
                rig.Tab(5);
                // A non-number and 40000 are both refused as invalid.
                foreach (string text in new[] { "abc", "40000" })
                {
                    rig.Get<TextBox>("textBox_Tcomp_K").Text = text;
                    rig.Press("button_Re_Operation", 2);
                    Assert.Equal("Invalid Max Flow Velocity", rig.Status);
                }

                // With register 160 at 0 and the tab rebuilt by leaving and returning, state 2
                // reports no support, shows a dialog and leaves 444 at 20.
                rig.Write(160, 0); // no temperature compensation: its group is hidden
                rig.Tab(0);
                rig.Tab(5);
                rig.Press("button_Re_Operation", 2);
                Assert.Equal("Function Is Not Support", rig.Status);
                Assert.Equal("Invalid Input|OK", rig.Dialogs.Last());
                Assert.Equal(20, rig.Reg(444));
            }
        }

        // the restart countdown's ticks, without waiting 10 s
        private static void Countdown(Rig rig)
        {
            // Calls the tick handler directly while _restart_timer is above 0; each tick is
            // expected to lower it, and the UI returns when it reaches 0.
            while (rig.Get<int>("_restart_timer") > 0)
            {
                rig.Call("timerReboot_Tick", null, EventArgs.Empty);
            }
        }

        [Fact]
        public void FlashWriteProtection_OnCountsDownAndGreysOffFromSetting()
        {
            using (Rig rig = new Rig(factory: true))
            {
                rig.Tab(5);
                // Turning protection on sets bit 0x2000 of 160, starts the countdown at 9 seconds
                // and disables the tabs and menu. After the countdown the notice shows, while the
                // output group and Backup stay disabled.
                rig.Switch("button_Flash_Write_Protection");
                Assert.NotEqual(0, rig.Reg(160) & 0x2000);
                Assert.Equal("UI restart in 9 seconds", rig.Get<Label>("label_Restart_Counter").Text);
                Assert.False(rig.Get<TabControl>("tabControlMain").Enabled);
                Assert.False(rig.Get<MenuStrip>("menuStrip1").Enabled);
                Countdown(rig);
                Assert.True(rig.Get<MenuStrip>("menuStrip1").Enabled);
                Assert.False(rig.Get<Label>("label_Restart_Counter").Visible);
                Assert.True(rig.Get<Label>("label_Flash_Write_Protection").Visible);
                Assert.False(rig.Get<GroupBox>("groupBoxOut1").Enabled);
                Assert.False(rig.Get<Button>("buttonAll_Backup").Enabled);

                // The user tab's switch mirrors the factory one: turning it off clears the bit and
                // the factory switch, and after the countdown the groups are enabled again.
                rig.Tab(2);
                Assert.True(rig.Get<FormMain.SwitchButton>("button_Flash_Write_Protection_User").ActiveState);
                rig.Switch("button_Flash_Write_Protection_User");
                Assert.Equal(0, rig.Reg(160) & 0x2000);
                Assert.False(rig.Get<FormMain.SwitchButton>("button_Flash_Write_Protection").ActiveState);
                Countdown(rig);
                Assert.True(rig.Get<GroupBox>("groupBoxModbusProtocol").Enabled);
            }
        }

        [Fact]
        public void FlashWriteProtection_OpeningProtectedDeviceSaysSo()
        {
            using (Rig rig = new Rig(factory: true))
            {
                // 0x2400 includes bit 0x2000. Reconnecting reads it, shows a Modbus Status dialog,
                // turns the switch on and disables the output group.
                rig.Write(160, 0x2400);
                rig.Connect(); // close
                rig.Connect(); // open again
                Assert.Contains("Modbus Status|OK", rig.Dialogs); // FLASH UNDER WRITE PROTECTION!
                Assert.True(rig.Get<FormMain.SwitchButton>("button_Flash_Write_Protection").ActiveState);
                Assert.False(rig.Get<GroupBox>("groupBoxOut1").Enabled);
            }
        }

        [Fact]
        public void Curr2Volt_ForcesCurrentAndSurvivesRestart()
        {
            using (Rig rig = new Rig(factory: true))
            {
                rig.Tab(5);
                // Curr2Volt writes 1 to register 82 and hides the channel 1 voltage button. On tab
                // 1, current is checked and the voltage option is hidden.
                rig.Switch("button_Curr2Volt_Enable");
                Assert.Equal(1, rig.Reg(82));
                Assert.False(rig.Get<Button>("buttonCh1Volt").Visible);
                rig.Tab(1);
                Assert.True(rig.Get<RadioButton>("radioButtonCurr1").Checked);
                Assert.False(rig.Get<RadioButton>("radioButtonVolt1").Visible);

                // A new FormMain shown after closing keeps the switch on and current selected, and
                // ctrl.factoryCalibCurr2Volt stays 1.
                rig.Form.Close();
                rig.Form = new FormMain();
                rig.Form.Show();
                Assert.True(rig.Get<FormMain.SwitchButton>("button_Curr2Volt_Enable").ActiveState);
                Assert.True(rig.Get<RadioButton>("radioButtonCurr1").Checked);
                Assert.Equal(1, ctrl.factoryCalibCurr2Volt);
            }
        }
    }
}
