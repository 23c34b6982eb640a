/*
 * Drives the two output panels on tab 1. Each test loads settings into the controls on tab entry,
 * changes them, presses Apply and checks the twelve signed registers of that output's block (82
 * for OUT1, 106 for OUT2) plus a few single registers. Leaving for tab 0 and coming back reads the
 * device again. That is how the tests confirm that written values return to the controls and to
 * the chart's series names. Answer sets how the rig closes message boxes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Ctrl_Profile;
using Modbus_Poll;
using Xunit;

namespace UI01.Tests
{
    public class OutputTests
    {
        /// <summary>
        /// Reads 12 consecutive registers as signed shorts, so negative values such as -2 compare
        /// directly. A failed read fails the test.
        /// </summary>
        private static short[] Regs(ushort address)
        {
            short[] r = new short[12];
            Assert.True(modbus.ReadInt16(ctrl.unitTargetStationID, address, 12, ref r));
            return r;
        }

        /// <summary>
        /// Control names are "numericUpDown" plus the suffix: Num(rig, "AnalogLower1") returns
        /// numericUpDownAnalogLower1.
        /// </summary>
        private static NumericUpDown Num(Rig rig, string name)
        {
            return rig.Get<NumericUpDown>("numericUpDown" + name);
        }

        // answers the message boxes with result
        private static void Answer(Rig rig, DialogResult result)
        {
            // Replaces the rig's default of Cancel for every later dialog until it is set again.
            // The chosen result is what the form's code receives from the box.
            rig.OnDialog = f =>
            {
                f.DialogResult = result;
                f.Close();
            };
        }

        [Fact]
        public void Out1_ReadApplyAndDisplayRedraw()
        {
            using (Rig rig = new Rig())
            {
                rig.Tab(1);
                ComboBox range = rig.Get<ComboBox>("comboBoxAnalogRange1");
                ComboBox group = rig.Get<ComboBox>("comboBoxOutGroup1");
                Assert.True(rig.Get<RadioButton>("radioButtonVolt1").Checked);
                Assert.Equal(5, range.Items.Count);
                Assert.Equal("0-10V", range.Text);
                // On a fresh device, OUT1 uses voltage and 0-10V out of five ranges. The analog
                // bounds are 0 and 20, the rate is 50, and the alarm is off, so the alarm points
                // are disabled.
                Assert.Equal(new[] { 0m, 20m, 50m }, new[] { Num(rig, "AnalogLower1").Value, Num(rig, "AnalogUpper1").Value, Num(rig, "ResponseRate1").Value });
                Assert.False(rig.Get<CheckBox>("checkBoxAlarmEnable1").Checked);
                Assert.False(Num(rig, "SwitchUpper1").Enabled);
                Assert.Equal("Flow Velocity", group.Text);

                rig.Get<RadioButton>("radioButtonCurr1").Checked = true;
                // Choosing current narrows the range list to the two current ranges.
                Assert.Equal(new[] { "0-20mA", "4-20mA" }, range.Items.Cast<string>());
                range.SelectedIndex = 1;
                Num(rig, "AnalogUpper1").Value = 12.5m;
                Num(rig, "AnalogLower1").Value = -2.5m;
                Num(rig, "ResponseRate1").Value = 30;
                group.SelectedIndex = 2;
                rig.Click("buttonOutputApply1");
                Assert.Equal("Write OUT1 Config", rig.Status);
                // The registers hold whole parts only: -2.5 and 12.5 appear as -2 and 12, and the
                // rate as 30. The values 4 and 20 follow the chosen 4-20mA range. The later
                // re-read still shows -2.5 and 12.5.
                Assert.Equal(new short[] { 1, 4, 20, -2, 12, 30, 1, 0, 0, 100, 0, 100 }, Regs(82));
                Assert.Equal(0x32CE, rig.Reg(142));
                Assert.Equal(6, rig.Reg(154));
                // Applying a new output group sets QuantityChange. The next visit to tab 0 shows
                // the redraw message, renames the series and clears the flag.
                Assert.True(rig.Get<bool>("QuantityChange"));

                Answer(rig, DialogResult.OK);
                rig.Tab(0);
                Assert.Equal(new[] { "Chart will be redraw." }, rig.Messages);
                // Group index 2 is "Sensor Temperature", so the first series becomes "OUT1
                // Temperature".
                Assert.Equal("OUT1 Temperature", rig.Get<Chart>("chart1").Series[0].Name);
                Assert.False(rig.Get<bool>("QuantityChange"));

                rig.Tab(1);
                Assert.True(rig.Get<RadioButton>("radioButtonCurr1").Checked);
                Assert.Equal("4-20mA", range.Text);
                Assert.Equal(new[] { -2.5m, 12.5m, 30m }, new[] { Num(rig, "AnalogLower1").Value, Num(rig, "AnalogUpper1").Value, Num(rig, "ResponseRate1").Value });
                Assert.Equal("Sensor Temperature", group.Text);
            }
        }

        [Fact]
        public void Out1_AlarmPointsRefusedOrConfirmedAndLevelLimits()
        {
            using (Rig rig = new Rig())
            {
                // alarm on, points 10.0 / 20.0, levels 2.0 / 8.0 on the 0-10 V range
                Assert.True(modbus.WriteUInt16(ctrl.unitTargetStationID, 89, 5, new ushort[] { 1, 100, 200, 20, 80 }));
                // Register 89 is index 7 of the block at 82. The points and levels read back
                // divided by ten, so 100 shows as 10 and 80 as 8, and the level limits follow the
                // 0-10 V range.
                rig.Tab(1);
                Assert.True(rig.Get<CheckBox>("checkBoxAlarmEnable1").Checked);
                Assert.Equal(new[] { 10m, 20m, 2m, 8m }, new[] { Num(rig, "SwitchLower1").Value, Num(rig, "SwitchUpper1").Value, Num(rig, "LevelLower1").Value, Num(rig, "LevelUpper1").Value });
                Assert.Equal(new[] { 0m, 10m }, new[] { Num(rig, "LevelUpper1").Minimum, Num(rig, "LevelUpper1").Maximum });
                Assert.True(Num(rig, "SwitchUpper1").Enabled);
                // With the alarm on, the alarm points are editable and the analog upper bound is
                // not.
                Assert.False(Num(rig, "AnalogUpper1").Enabled);
                short[] before = Regs(82);

                // Equal points are refused with a message and nothing is written, so the block
                // still matches before.
                Num(rig, "SwitchUpper1").Value = 10;
                Answer(rig, DialogResult.OK);
                rig.Click("buttonOutputApply1");
                Assert.Equal("Invalid Alarm Point (Must Upper > Lower), Setting Not Written", rig.Messages.Last());
                Assert.Equal(before, Regs(82));

                // beyond the flow range 0..200: No keeps the device as it was, Yes writes
                Num(rig, "SwitchUpper1").Value = 300;
                Answer(rig, DialogResult.No);
                rig.Click("buttonOutputApply1");
                Assert.Equal("Upper Alarm Point Out of Range, Continue?", rig.Messages.Last());
                Assert.Equal(before, Regs(82));
                Answer(rig, DialogResult.Yes);
                rig.Click("buttonOutputApply1");
                // Index 9 is the upper alarm point times ten, so 300 becomes 3000.
                Assert.Equal(3000, Regs(82)[9]);

                // DIP switch sets the outputs, switch 1 off: current levels 4..20, range controls locked
                rig.Write(160, 0x0401);
                // Leaving tab 1 and entering it again reads the settings anew. That is how the
                // register just written changes the level limits from 0..10 to 4..20 and disables
                // the voltage option.
                rig.Tab(0);
                rig.Tab(1);
                Assert.Equal(new[] { 4m, 20m }, new[] { Num(rig, "LevelUpper1").Minimum, Num(rig, "LevelUpper1").Maximum });
                Assert.False(rig.Get<RadioButton>("radioButtonVolt1").Enabled);
            }
        }

        [Fact]
        public void Out2_ReadApplyAlarmAndPulse()
        {
            using (Rig rig = new Rig())
            {
                rig.Tab(1);
                ComboBox group = rig.Get<ComboBox>("comboBoxOutGroup2");
                // On a fresh device OUT2 is on Sensor Temperature with the frequency layout, so
                // label17 reads "Freq Lower".
                Assert.Equal("Sensor Temperature", group.Text);
                Assert.Equal("Freq Lower", rig.Get<Label>("label17").Text);
                Assert.Equal(new[] { 4m, 20m, 0m, 100m, 50m }, new[] { Num(rig, "PulseLower2").Value, Num(rig, "PulseUpper2").Value,
                    Num(rig, "AnalogLower2").Value, Num(rig, "AnalogUpper2").Value, Num(rig, "ResponseRate2").Value });
                Assert.False(rig.Get<CheckBox>("checkBoxAlarmEnable2").Checked);

                Num(rig, "PulseLower2").Value = 100;
                Num(rig, "PulseUpper2").Value = 900;
                Num(rig, "AnalogLower2").Value = -10.5m;
                Num(rig, "AnalogUpper2").Value = 150.5m;
                Num(rig, "ResponseRate2").Value = 30;
                rig.Get<CheckBox>("checkBoxAlarmEnable2").Checked = true;
                Num(rig, "SwitchLower2").Value = 10;
                Num(rig, "SwitchUpper2").Value = 20.5m;
                Num(rig, "LevelLower2").Value = 5;
                Num(rig, "LevelUpper2").Value = 15;
                group.SelectedIndex = 0;
                rig.Click("buttonOutputApply2");
                Assert.Equal("Write OUT2 Config", rig.Status);
                // Traced in order: pulse 100 and 900 as written; analog -10.5 and 150.5 as whole
                // parts -10 and 150; rate 30; index 7 = 1 for the alarm; then points 10 and 20.5
                // and levels 5 and 15, each times ten, giving 100, 205, 50 and 150.
                Assert.Equal(new short[] { 0, 100, 900, -10, 150, 30, 0, 1, 100, 205, 50, 150 }, Regs(106));
                Assert.Equal(0x32CE, rig.Reg(144));
                Assert.Equal(0, rig.Reg(156));

                rig.Tab(0);
                // Group index 0 is "Flow Velocity", so the second series is renamed "OUT2 Flow".
                Assert.Equal("OUT2 Flow", rig.Get<Chart>("chart1").Series[1].Name);
                rig.Tab(1);
                Assert.Equal("Flow Velocity", group.Text);
                Assert.True(rig.Get<CheckBox>("checkBoxAlarmEnable2").Checked);
                Assert.Equal(new[] { 100m, 900m, -10.5m, 150.5m, 30m, 10m, 20.5m, 5m, 15m }, new[] { Num(rig, "PulseLower2").Value, Num(rig, "PulseUpper2").Value,
                    Num(rig, "AnalogLower2").Value, Num(rig, "AnalogUpper2").Value, Num(rig, "ResponseRate2").Value,
                    Num(rig, "SwitchLower2").Value, Num(rig, "SwitchUpper2").Value, Num(rig, "LevelLower2").Value, Num(rig, "LevelUpper2").Value });

                // None: the pulse settings, pulse value x1000 over the two level registers
                group.SelectedIndex = 3;
                // In this layout index 5 holds the rate 45, and indices 8 and 9 hold the pulse
                // values 40 and 60. Indices 10 and 11 split 70.5 × 1000 = 70500 into 1 × 65536 +
                // 4964. Indices 1 to 4 still show the earlier values.
                Num(rig, "PulseLower2").Value = 40;
                Num(rig, "PulseUpper2").Value = 60;
                Num(rig, "AnalogUpper2").Value = 70.5m;
                Num(rig, "ResponseRate2").Value = 45;
                rig.Click("buttonOutputApply2");
                Assert.Equal(new short[] { 100, 900, -10, 150, 45, 2, 0, 40, 60, 1, 4964 }, Regs(106).Skip(1));
                Assert.Equal(0, rig.Reg(156));

                // the re-read shows the pulse layout with what was applied
                rig.Tab(0);
                rig.Tab(1);
                // The re-read rebuilds 40, 60, 70.5 and 45 from the pulse layout, including 70.5,
                // which was stored as two words.
                Assert.Equal(new[] { "Pulse Unit", "Pulse Value", "Pulse Lo (ms)", "Pulse Hi (ms)" },
                             new[] { "label15", "label16", "label17", "label54" }.Select(l => rig.Get<Label>(l).Text));
                Assert.Equal(new[] { 40m, 60m, 70.5m, 45m }, new[] { Num(rig, "PulseLower2").Value, Num(rig, "PulseUpper2").Value,
                    Num(rig, "AnalogUpper2").Value, Num(rig, "ResponseRate2").Value });
                // The unit chosen here is written to 106, the first register of the block, which
                // held 0 after the first apply.
                rig.Get<ComboBox>("comboBoxCh2Unit_Vol").SelectedIndex = 1;
                rig.Click("buttonOutputApply2");
                rig.Tab(0);
                rig.Tab(1);
                Assert.Equal(1, rig.Reg(106));
                Assert.Equal(1, rig.Get<ComboBox>("comboBoxCh2Unit_Vol").SelectedIndex);
            }
        }
    }
}
