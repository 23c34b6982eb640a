/*
 * Tests of the Setting tab of FormMain, each driven through its own Rig inside a using block.
 * Registers are seeded with Write or WriteFloat, the tab is selected with Tab, controls are edited
 * and an apply button is clicked. The results are then read back from registers, the status text,
 * labels and the static ctrl fields. Seeding is done before Tab(2) because the tab fills its
 * controls from the registers when it is selected, as the °F label and the "1.1000" reload show.
 * Message-box texts collect in the Rig's list, which Messages empties before a test counts them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Ctrl_Profile;
using Xunit;

namespace UI01.Tests
{
    public class SettingTests
    {
        /// <summary>
        /// Sets Text through the Control base type, so text boxes and combo boxes found by name are
        /// filled the same way.
        /// </summary>
        private static void Text(Rig rig, string box, string text)
        {
            rig.Get<Control>(box).Text = text;
        }

        /// <summary>
        /// NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so a
        /// test can only enter values the box itself accepts.
        /// </summary>
        private static void Value(Rig rig, string box, decimal value)
        {
            rig.Get<NumericUpDown>(box).Value = value;
        }

        // texts of the message boxes shown from now on
        private static List<string> Messages(Rig rig)
        {
            // The same list is cleared and returned rather than copied, so the caller can hold it
            // and see the messages added by later clicks.
            rig.Messages.Clear();
            return rig.Messages;
        }

        /// <summary>
        /// Register 77 seeded with 1 is shown as 19200 baud, and after baud index 0 is applied it
        /// reads 0. The new ID 5 is expected in ctrl.unitTargetStationID, in register 76 and as
        /// "Station 5*" in the title.
        /// </summary>
        [Fact]
        public void Setting_ShowsStationAndNewIdReaddresses()
        {
            using (Rig rig = new Rig())
            {
                rig.Write(77, 1);
                rig.Tab(2);
                Assert.Equal(1, rig.Get<NumericUpDown>("numericUpDownDeviceID").Value);
                Assert.Equal("19200", rig.Get<ComboBox>("comboBoxDeviceBaudRate").Text);
                Assert.Equal("None-8Bit-1Stop", rig.Get<ComboBox>("comboBoxDeviceFrameType").Text);

                // Index 0 is the 9600 entry, as the recall test confirms, so register 77 is
                // expected to drop to 0.
                rig.Get<ComboBox>("comboBoxDeviceBaudRate").SelectedIndex = 0;
                Value(rig, "numericUpDownDeviceID", 5);
                rig.Click("buttonSettingApply");
                Assert.Equal(5, ctrl.unitTargetStationID);
                Assert.Equal(5, rig.Reg(76));
                Assert.Equal(0, rig.Reg(77));
                Assert.Equal("renleTo-FTM94/95-UI-20201223-1.0.2  Station 5*", rig.Form.Text);
                rig.Click("buttonSettingApply"); // nothing changed: polling goes on
                Assert.True(rig.Get<Timer>("timerDisplay").Enabled);
            }
        }

        /// <summary>
        /// Applying baud index 1 and frame index 3 is expected to leave the port open at 19200 with
        /// even parity and the menu item reading "Cl&amp;ose". The indexes 1 and 3 are stored in
        /// registers 77 and 78, while the ID stays 1 in register 76.
        /// </summary>
        [Fact]
        public void Setting_NewBaudOrFrameReopensPortAndDipSwitchLocksId()
        {
            using (Rig rig = new Rig())
            {
                rig.Tab(2);
                rig.Get<ComboBox>("comboBoxDeviceBaudRate").SelectedIndex = 1;
                rig.Get<ComboBox>("comboBoxDeviceFrameType").SelectedIndex = 3;
                rig.Click("buttonSettingApply");
                Assert.Equal(19200, ctrl.portRate);
                Assert.Equal("Even-8Bit-2Stop", ctrl.portDataType);
                Assert.Equal(System.IO.Ports.Parity.Even, ctrl.portParity);
                Assert.True(ctrl.portOpen);
                Assert.Equal("Cl&ose", rig.Get<ToolStripMenuItem>("openToolStripMenuItem").Text);
                Assert.Equal(new ushort[] { 1, 1, 3 }, new[] { rig.Reg(76), rig.Reg(77), rig.Reg(78) });

                Assert.True(rig.Get<NumericUpDown>("numericUpDownDeviceID").Enabled);
                // The test expects this value in register 160 to disable the ID box. The tab is
                // already selected, so InitSelectedTab is invoked directly to reload it instead of
                // switching tabs.
                rig.Write(160, 0x0401);
                rig.Call("InitSelectedTab", 2);
                Assert.False(rig.Get<NumericUpDown>("numericUpDownDeviceID").Enabled);
            }
        }

        /// <summary>
        /// The four adjustment values are written as floats to registers 446 (flow offset), 448
        /// (temperature offset), 40984 (low cut-off) and 470 (slope).
        /// </summary>
        [Fact]
        public void Offset_ApplyWritesAndHeldResetsFlowOffset()
        {
            using (Rig rig = new Rig())
            {
                rig.Tab(2);
                Value(rig, "numericUpDownFlowOffset", 0.5m);
                Value(rig, "numericUpDownTempOffset", 1.5m);
                Text(rig, "textBox_LowCutOff", "0.2");
                Text(rig, "textBox_SlopeK", "1.1");
                rig.Click("buttonParameterAdj_Apply");
                Assert.Equal("Write Adj Parameter", rig.Status);
                Assert.Equal(new[] { 0.5f, 1.5f, 0.2f, 1.1f },
                             new[] { rig.Float(446), rig.Float(448), rig.Float(40984), rig.Float(470) });
                // Switching away and back reloads the tab, and the slope comes back from its
                // register formatted with four decimals.
                rig.Tab(0);
                rig.Tab(2);
                Assert.Equal("1.1000", rig.Get<TextBox>("textBox_SlopeK").Text);

                // Press with 1 is expected to zero only the flow offset. Register 446 and its box
                // drop to 0, while the temperature offset in 448 keeps 1.5.
                rig.Press("buttonParameterAdj_Apply", 1);
                Assert.Equal("Write Flow Offset Parameter", rig.Status);
                Assert.Equal(0f, rig.Float(446));
                Assert.Equal(1.5f, rig.Float(448));
                Assert.Equal(0m, rig.Get<NumericUpDown>("numericUpDownFlowOffset").Value);
            }
        }

        [Fact]
        public void Offset_ConvertsUnitsAndRefusesNonNumbers()
        {
            using (Rig rig = new Rig())
            {
                // Register 456 set to 0x0070 makes the tab show °F, and register 490 holds 2.0,
                // which flow values are divided by when written.
                rig.Write(456, 0x0070);
                rig.WriteFloat(490, 2.0f);
                rig.Tab(2);
                Assert.Equal("(°F)", rig.Get<Label>("label_Temp_Unit").Text);
                Value(rig, "numericUpDownFlowOffset", 1.0m);
                Value(rig, "numericUpDownTempOffset", 50m);
                Text(rig, "textBox_LowCutOff", "0.4");
                rig.Click("buttonParameterAdj_Apply");
                // Worked values: flow offset 1.0 / 2.0 = 0.5, low cut-off 0.4 / 2.0 = 0.2, and 50
                // °F becomes (50 - 32) / 1.8 = 10 °C. The temperature is compared to four decimal
                // places because of float rounding.
                Assert.Equal(0.5f, rig.Float(446));
                Assert.Equal(10f, rig.Float(448), 4);
                Assert.Equal(0.2f, rig.Float(40984));

                // Each refused apply adds one message. The first is for the letter in the slope
                // box; then, once the slope is valid, the second is for the lone minus sign in the
                // low cut-off box. Register 446 still holding 0.5 shows that the second click did
                // not write the new flow offset of 3.
                List<string> messages = Messages(rig);
                Text(rig, "textBox_SlopeK", "k");
                rig.Click("buttonParameterAdj_Apply");
                Text(rig, "textBox_SlopeK", "1");
                Text(rig, "textBox_LowCutOff", "-");
                Value(rig, "numericUpDownFlowOffset", 3m);
                rig.Click("buttonParameterAdj_Apply");
                Assert.Equal(new[] { "Span Adjustment (K) is invalid", "Flow Low Cut Off Value is invalid" }, messages);
                Assert.Equal(0.5f, rig.Float(446));
            }
        }

        /// <summary>
        /// In factory mode, turning on the switch on tab 5 is expected to make the process fields
        /// visible on tab 2, loaded with 50, 1.0000 and 1.
        /// </summary>
        [Fact]
        public void Process_ShownByFactorySwitchAndApplyWrites()
        {
            using (Rig rig = new Rig(factory: true))
            {
                rig.Tab(5);
                rig.Get<Button>("button_P_Parameters_Enable").PerformClick();
                rig.Tab(2);
                Assert.True(rig.Get<Control>("textBox_Diameter").Visible);
                Assert.Equal("50", rig.Get<Control>("textBox_Diameter").Text);
                Assert.Equal("1.0000", rig.Get<Control>("textBox_ProfileFactor").Text);
                Assert.Equal("1", rig.Get<Control>("textBox_Funit").Text);

                Text(rig, "textBox_Temper", "30");
                Text(rig, "textBox_Diameter", "80");
                Text(rig, "textBox_Pressure", "1000");
                Text(rig, "textBox_RelativeHumidity", "40");
                Text(rig, "textBox_ProfileFactor", "0.8");
                Text(rig, "textBox_Funit", "2");
                // Each of the six fields lands in its own float register, from profile factor 0.8
                // in 482 to unit factor 2 in 41131.
                rig.Click("buttonProcess_Apply");
                Assert.Equal("Write Process Parameters", rig.Status);
                Assert.Equal(new[] { 0.8f, 30f, 40f, 1000f, 80f, 2f },
                             new[] { rig.Float(482), rig.Float(484), rig.Float(40976), rig.Float(40978), rig.Float(41128), rig.Float(41131) });
            }
        }

        [Fact]
        public void Process_RefusesEachOutOfRangeField()
        {
            using (Rig rig = new Rig(factory: true))
            {
                // Setting ActiveState directly turns the switch on without going to tab 5 and
                // clicking.
                rig.Get<FormMain.SwitchButton>("button_P_Parameters_Enable").ActiveState = true;
                rig.Tab(2);
                List<string> messages = Messages(rig);
                string[,] cases =
                {
                    { "textBox_Temper", "101", "Normal Condition Temperature from -20°C to 100°C" },
                    { "textBox_Diameter", "0.5", "Inner Pipe Diameteris from 1mm to 9999mm" },
                    { "textBox_Pressure", "9", "Value of Pressure from 10mBar to 10000mBar" },
                    { "textBox_RelativeHumidity", "-1", "Value of Relative Humidity from 0% to 100%" },
                    { "textBox_ProfileFactor", "1.5", "Value of Profile Factor from 0 to 1" },
                    { "textBox_Funit", "0", "Value of Calib Unit Factor must great then zero" },
                };
                for (int i = 0; i < cases.GetLength(0); i++)
                {
                    // The field's valid text is saved and restored after the click, so each pass
                    // has exactly one bad field and messages[i] belongs to case i.
                    string good = rig.Get<Control>(cases[i, 0]).Text;
                    Text(rig, cases[i, 0], cases[i, 1]);
                    rig.Click("buttonProcess_Apply");
                    Assert.Equal(cases[i, 2], messages[i]);
                    Text(rig, cases[i, 0], good);
                }
                // Exactly one message per click means no extra message was raised. Register 484
                // still holding 25 shows that no refused apply wrote the temperature.
                Assert.Equal(6, messages.Count);
                Assert.Equal(25f, rig.Float(484));
            }
        }

        [Fact]
        public void Misc_ApplySetsBrightnessLineUnitsAndOffsetLabels()
        {
            using (Rig rig = new Rig())
            {
                rig.Tab(2);
                Assert.Equal(5m, rig.Get<NumericUpDown>("numericUpDownBrightness").Value);
                Value(rig, "numericUpDownBrightness", 8);
                rig.Get<ComboBox>("comboBoxDispLine1").SelectedIndex = 1;
                rig.Get<ComboBox>("comboBoxDispLine2").SelectedIndex = 7;
                rig.Click("buttonMisc_Apply");
                Assert.Equal("Write Setting Done", rig.Status);
                // Brightness is expected in the low four bits of register 41036, so the other bits
                // of that register are masked off and not compared.
                Assert.Equal(8, rig.Reg(41036) & 0x0F);
                Assert.Equal(0x0071, rig.Reg(456));
                Assert.Equal("(fts)", rig.Get<Label>("label_Flow_Unit").Text);
                Assert.Equal("(°F)", rig.Get<Label>("label_Temp_Unit").Text);

                rig.Get<ComboBox>("comboBoxDispLine1").SelectedIndex = 6;
                rig.Get<ComboBox>("comboBoxDispLine2").SelectedIndex = 4;
                rig.Click("buttonMisc_Apply");
                Assert.Equal(0x0046, rig.Reg(456));
                Assert.Equal("(L/min)", rig.Get<Label>("label_Flow_Unit").Text);
                Assert.Equal("(°C)", rig.Get<Label>("label_Temp_Unit").Text);
            }
        }

        [Fact]
        public void Recall_ClearsOffsetsAndWritesFactorySetting()
        {
            using (Rig rig = new Rig())
            {
                // Non-zero offsets and non-default baud and frame indexes are seeded so the recall
                // has something to reset. It should set the offsets to 0, register 76 to ID 1, and
                // registers 77 and 78 to 0, with the combo boxes back at 9600 and the first frame
                // type.
                rig.WriteFloat(446, 1.5f);
                rig.WriteFloat(448, -2f);
                rig.Write(77, 4);
                rig.Write(78, 5);
                rig.Tab(2);
                rig.Click("buttonRecall");
                Assert.Equal("Recall Factory Setting Success", rig.Status);
                Assert.Equal(new[] { 0f, 0f }, new[] { rig.Float(446), rig.Float(448) });
                Assert.Equal(new ushort[] { 1, 0, 0 }, new[] { rig.Reg(76), rig.Reg(77), rig.Reg(78) });
                Assert.Equal("9600", rig.Get<ComboBox>("comboBoxDeviceBaudRate").Text);
                Assert.Equal(0, rig.Get<ComboBox>("comboBoxDeviceFrameType").SelectedIndex);
            }
        }
    }
}
