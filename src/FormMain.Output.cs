/*
 * Manages the settings of the form's two output channels. It reads channel 2's configuration from
 * the device over Modbus, checks the UI values and packs them into OutputCfg entries that are
 * written back, and keeps dependent controls in step. OutputCfg[0] and OutputCfg[1], with
 * QuantityUnit[0], act as a cached copy of device state that the read routine, the Apply handlers
 * and the range radio buttons all share. Each Apply handler needs an open port, calls
 * fts_factory_unlock, writes the config block at 82 or 106 and then the unit register at 154 or
 * 156, and reports through ctrlStatus and updateStatusLabel. The voltage_ranges_* and
 * current_ranges_* tables are parallel arrays indexed by the range combo selection, and two
 * helpers map between them in both directions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UI01
{
	public partial class FormMain : System.Windows.Forms.Form
	{

        void output2_read_config()
        {
            // The level boxes are reset to a fixed 0..20 before the read. A later range-combo
            // change narrows them to the selected output range.
            this.numericUpDownLevelUpper2.Maximum = 20;
            this.numericUpDownLevelUpper2.Minimum = 0;
            this.numericUpDownLevelLower2.Maximum = 20;
            this.numericUpDownLevelLower2.Minimum = 0;
            // Register reads and combo updates run only when the config block read into
            // OutputCfg[1] succeeds. On failure the form keeps its previous state and ctrlStatus
            // is left unchanged.
            if (Ctrl_Profile.ctrl.fts_read_output_config(106, ref OutputCfg[1]))
            {
                // Register 144 is also the register that buttonOutputApply2_Click writes with the
                // packed hundredths of the measure span when unitDecimalSpanEnable is set.
                Modbus_Poll.modbus.ReadSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 144, ref output2_range_ex);
               
                Ctrl_Profile.ctrl.ctrlStatus = "Read OUT2 Config";
               
                short unit = 0;
                // Register 156 holds channel 2's unit. It is read into the shared QuantityUnit[0]
                // cache, which buttonOutputApply2_Click later compares against to decide
                // QuantityChange.
                Modbus_Poll.modbus.ReadSingleInt16(Ctrl_Profile.ctrl.unitTargetStationID, 156, ref QuantityUnit[0].Ch2_unit);
                int grp;
                int idx;
                // Translates the firmware quantity index and unit into a UI group index and item
                // index. Only grp is applied to the group combo below.
                output_quantity_fw_to_ui(OutputCfg[1].phyQuantity,
                    QuantityUnit[0].Ch2_unit, out grp, out idx);
                short quantitySel;
                output_quantity_ui_to_fw(comboBoxOutUnit2, grp, out quantitySel, out unit);
                this.comboBoxOutGroup2.SelectedIndex = grp;
                // Records the group in output_groups_index so that it matches what the Apply
                // handler stores for channel 2.
                output_groups_index[1] = grp;
            }
        }

        /// <summary>
        /// Returns the firmware limit of the analog output range selected in a channel's range
        /// combo. Channel 1 picks channel-1 controls, and any other value picks channel-2 controls.
        /// The Volt radio button decides which table is indexed. A SelectedIndex of -1 (no
        /// selection) makes the array index throw IndexOutOfRangeException.
        /// </summary>
        short output_ui_to_analogOutRange(bool UpperLimit, int Channel)
        {
            if (Channel == 1)
            {
                if (radioButtonVolt1.Checked)
                {
                    if (UpperLimit)
                        return voltage_ranges_max[comboBoxAnalogRange1.SelectedIndex];
                    else
                        return voltage_ranges_min[comboBoxAnalogRange1.SelectedIndex];
                }
                else
                {
                    if (UpperLimit)
                        return current_ranges_max[comboBoxAnalogRange1.SelectedIndex];
                    else
                        return current_ranges_min[comboBoxAnalogRange1.SelectedIndex];
                }
            }
            else
            {
                if (radioButtonVolt2.Checked)
                {
                    if (UpperLimit)
                        return voltage_ranges_max[comboBoxAnalogRange2.SelectedIndex];
                    else
                        return voltage_ranges_min[comboBoxAnalogRange2.SelectedIndex];
                }
                else
                {
                    if (UpperLimit)
                        return current_ranges_max[comboBoxAnalogRange2.SelectedIndex];
                    else
                        return current_ranges_min[comboBoxAnalogRange2.SelectedIndex];
                }
            }
        }

        /// <summary>
        /// Inverse of output_ui_to_analogOutRange. It searches the active voltage or current table
        /// for an entry whose min and max both match, and returns that index for use as the combo
        /// selection.
        /// </summary>
        int output_analogOutRange_to_idx(short min, short max, int Channel)
        {

            // The Volt radio button's current state, not the stored voltageOrCurrent field, picks
            // the table. Callers therefore get the table that matches the button just checked.
            bool checkVolt = false;
            
            if (Channel == 1)
            {
                if (radioButtonVolt1.Checked)
                {
                    checkVolt = true;
                }
            }
            else
            {
                if (radioButtonVolt2.Checked)
                {
                    checkVolt = true;
                }
            }


            if (checkVolt == true)
            {
                // The loop is bounded by the max table's length and reads the min table at the
                // same index, so the two tables must have equal length.
                for (int i = 0; i < voltage_ranges_max.Length; i++)
                {
                    if (min == voltage_ranges_min[i] && max == voltage_ranges_max[i])
                    {
                        return i;
                    }
                }
            }
            else 
            {
                for (int i = 0; i < current_ranges_max.Length; i++)
                {
                    if (min == current_ranges_min[i] && max == current_ranges_max[i])
                    {
                        return i;
                    }
                }
            }
            
            // A pair found in neither table falls back to the first range entry, index 0, so the
            // combo always gets a valid selection.
            return 0;

        }
        
        void buttonOutputRead1_Click(object sender, EventArgs e)
        {
            output1_read_config();
        }
        
        /// <summary>
        /// Reloads channel 2's settings from the device through output2_read_config, which also
        /// resets the channel-2 level bounds.
        /// </summary>
        void buttonOutputRead2_Click(object sender, EventArgs e)
        {
            output2_read_config();
        }

        /// <summary>
        /// Returns true when value lies strictly outside the inclusive [quantity_lower,
        /// quantity_upper] band for quantity idx. For example, with band 0..100, 100 is inside and
        /// 101 is outside.
        /// </summary>
        bool output_MeasureRangeOutSide(short value, int idx)
        {
            short QuantityMax;
            short QuantityMin;
            try
            {
                QuantityMax = Ctrl_Profile.ctrl.quantity_upper[idx];
                QuantityMin = Ctrl_Profile.ctrl.quantity_lower[idx];

                if ((value > QuantityMax) || (value < QuantityMin))
                {
                return true;
                }
            }
            catch (Exception)
            {
                // Any exception, such as an idx beyond the limit arrays, is reported as "inside".
                // The Apply handlers then write without asking the user.
                return false ;
            }
                return false;
        }

        /// <summary>
        /// Splits a decimal into its truncated integer part and its hundredths. 12.34 gives a=12,
        /// b=34, and -1.25 gives a=-1, b=-25, so both parts carry the sign. Digits beyond the
        /// hundredths are rounded away.
        /// </summary>
        void decimal_span_to_int(decimal value, ref short a, ref sbyte b)
        {
            double tmp = Convert.ToDouble(value);
            a = (short)Math.Truncate(tmp);
            b = (sbyte)Math.Round((tmp - a) * 100);
        }

        /// <summary>
        /// Rebuilds the value from the two parts split by decimal_span_to_int. For example, a=12,
        /// b=34 gives 12 + 0.34 = 12.34.
        /// </summary>
        void decimal_int_to_span(ref double value, short a, sbyte b)
        {
            value = a + b / 100.0;
            
        }

        /// <summary>
        /// Applies the channel-1 settings. It checks the UI values, asking the user where a value
        /// is outside the quantity's limits, fills OutputCfg[0], writes it to the device, and then
        /// writes the unit register.
        /// </summary>
        void buttonOutputApply1_Click(object sender, EventArgs e)
        {
           
            // Check Port Status First
            if (Ctrl_Profile.ctrl.portOpen == false)
            {

                Ctrl_Profile.ctrl.ctrlStatus = "Write Setting Error";
                updateStatusLabel();
                return;
            }

            // Unlocking comes before any register write in this handler, including the span write
            // at 142, which happens before the config block write.
            Ctrl_Profile.ctrl.fts_factory_unlock();

            short quantitySel;
            short unit;
            // Converts the unit combo and group selection into the firmware quantity selection and
            // unit code that the range checks and the write below use.
            output_quantity_ui_to_fw(comboBoxOutUnit1, comboBoxOutGroup1.SelectedIndex, out quantitySel, out unit);
            this.output_groups_index[0] = this.comboBoxOutGroup1.SelectedIndex;
            this.legacy_comboBoxQuantity[0] = quantitySel;

            if (checkBoxAlarmEnable1.Checked == true)
            {
                // An alarm band with upper equal to or below lower is refused outright with no
                // write. Out-of-range points only prompt, and answering No aborts.
                if (numericUpDownSwitchUpper1.Value <= numericUpDownSwitchLower1.Value)
                {
                    System.Windows.Forms.MessageBox.Show("Invalid Alarm Point (Must Upper > Lower), Setting Not Written", "Data Check", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Convert.ToInt16 rounds the decimal to the nearest integer, with ties to even.
                // The analog checks below use a (short) cast, which truncates. For example, 12.6
                // is checked as 13 here but as 12 there.
                if(output_MeasureRangeOutSide(Convert.ToInt16(numericUpDownSwitchUpper1.Value), this.legacy_comboBoxQuantity[0]))
                {
                    DialogResult d =  System.Windows.Forms.MessageBox.Show("Upper Alarm Point Out of Range, Continue?", "Data Check", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (d == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }
                if(output_MeasureRangeOutSide(Convert.ToInt16(numericUpDownSwitchLower1.Value), this.legacy_comboBoxQuantity[0]))
                {
                    DialogResult d =  System.Windows.Forms.MessageBox.Show("Lower Alarm Point Out of Range, Continue?", "Data Check", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (d == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }
            }
            else
            {
                if(output_MeasureRangeOutSide((short)numericUpDownAnalogUpper1.Value, this.legacy_comboBoxQuantity[0]))
                {
                    DialogResult d =  System.Windows.Forms.MessageBox.Show("Upper Measure Range Out of  Support, Continue?", "Data Check", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (d == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }
                if(output_MeasureRangeOutSide((short)numericUpDownAnalogLower1.Value, this.legacy_comboBoxQuantity[0]))
                {
                    DialogResult d =  System.Windows.Forms.MessageBox.Show("Lower Measure Range Out of Support, Continue?", "Data Check", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (d == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }
            }

            // Both comparisons use the cached values before phyQuantity is overwritten below, so
            // QuantityChange records whether this write changes the quantity or the unit.
            if (OutputCfg[0].phyQuantity != this.legacy_comboBoxQuantity[0] || QuantityUnit[0].Ch1_unit != unit)
            {
                this.QuantityChange = true;
            }

            // With decimal span enabled, the measure range fields get the integer parts. The
            // hundredths of upper and lower go into one extra register, 142, written immediately
            // and independently of whether the config write later succeeds.
            if (Ctrl_Profile.ctrl.unitDecimalSpanEnable)
            {
                sbyte[] tmp = new sbyte[2];

                decimal_span_to_int(numericUpDownAnalogUpper1.Value, ref OutputCfg[0].upperMeasureRange, ref tmp[1]);
                decimal_span_to_int(numericUpDownAnalogLower1.Value, ref OutputCfg[0].lowerMeasureRange, ref tmp[0]);
                // The lower hundredths form the low byte and the upper hundredths the high byte,
                // each as a two's-complement byte. For example, upper 12.34 and lower 1.05 give 5
                // | (34 << 8) = 0x2205.
                ushort value = (ushort)((((byte)tmp[0]) | (((ushort)tmp[1]) << 8)));
                Modbus_Poll.modbus.WriteSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 142, value);
            }
            else
            {
                // Without decimal span, the casts truncate toward zero, so 12.9 is stored as 12.
                OutputCfg[0].upperMeasureRange = (short)numericUpDownAnalogUpper1.Value;
                OutputCfg[0].lowerMeasureRange = (short)numericUpDownAnalogLower1.Value;
            }
            // In voltageOrCurrent, 0 marks voltage output and 1 marks current output, following
            // which radio button is checked.
            OutputCfg[0].voltageOrCurrent = (radioButtonVolt1.Checked == true) ? (short)0 : (short)1;
            OutputCfg[0].upperOutRange = output_ui_to_analogOutRange(true, 1);
            OutputCfg[0].lowerOutRange = output_ui_to_analogOutRange(false, 1);
            OutputCfg[0].phyQuantity = Ctrl_Profile.ctrl.quantity_sel_to_mb_idx(this.legacy_comboBoxQuantity[0]);
            OutputCfg[0].responseRate = (short)numericUpDownResponseRate1.Value;

            OutputCfg[0].alarmMode = (checkBoxAlarmEnable1.Checked == true) ? (short)1 : (short)0;
            // The modulo keeps a non-negative quantity index within 0..4 before it indexes
            // DisplayQuantityFormat. For example, a mapped index of 7 is stored as 2.
            OutputCfg[0].phyQuantity = (short)(OutputCfg[0].phyQuantity % 5);
            OutputDisplayFormat[0] = DisplayQuantityFormat[OutputCfg[0].phyQuantity];

            if (checkBoxAlarmEnable1.Checked == true)
            {
                // Alarm points and levels are sent in tenths, so 12.3 becomes 123. Values beyond
                // about ±3276.7 make Convert.ToInt16 throw OverflowException. With the alarm off,
                // the fields keep their previously cached values.
                OutputCfg[0].upperPoint = Convert.ToInt16(numericUpDownSwitchUpper1.Value * 10);
                OutputCfg[0].lowerPoint = Convert.ToInt16(numericUpDownSwitchLower1.Value * 10);
                OutputCfg[0].upperLevel = Convert.ToInt16(numericUpDownLevelUpper1.Value * 10);
                OutputCfg[0].lowerLevel = Convert.ToInt16(numericUpDownLevelLower1.Value * 10);
            }

            
            // The unit register is written only after the config block succeeds. The cached
            // Ch1_unit is updated only when both writes succeed, so the cache keeps its old unit
            // after a partial failure.
            if (Ctrl_Profile.ctrl.fts_write_output_config(82, OutputCfg[0]))
            {
                if (Modbus_Poll.modbus.WriteSingleInt16(Ctrl_Profile.ctrl.unitTargetStationID, 154, unit) == true)
                {
                    QuantityUnit[0].Ch1_unit = unit;
                    Ctrl_Profile.ctrl.ctrlStatus = "Write OUT1 Config";
                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Write OUT1 Config Error";
                }

            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Write OUT1 Config Error";
            }
            
            updateStatusLabel();
        }

        /// <summary>
        /// Applies the channel-2 settings. It follows the same pattern as channel 1, except that
        /// quantity selection 2 takes a separate path that fills the alarm and level fields from
        /// the pulse controls and skips all range checks.
        /// </summary>
        void buttonOutputApply2_Click(object sender, EventArgs e)
        {
            // Check Port Status First
            if (Ctrl_Profile.ctrl.portOpen == false)
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Write Setting Error";
                updateStatusLabel();
                return;
            }
            Ctrl_Profile.ctrl.fts_factory_unlock();
            
            short quantitySel;
            short unit;
            output_quantity_ui_to_fw(comboBoxOutUnit2, comboBoxOutGroup2.SelectedIndex, out quantitySel, out unit);
           
            this.output_groups_index[1] = this.comboBoxOutGroup2.SelectedIndex;
            this.legacy_comboBoxQuantity[1] = quantitySel;
            // For selection 2, the point fields take the pulse bounds, and the analog upper value
            // is stored ×1000 across two 16-bit fields. The output range fields keep their cached
            // values, QuantityChange is not evaluated, and the modulo is not applied.
            if (this.legacy_comboBoxQuantity[1] == 2)
            {
                OutputCfg[1].upperPoint = (short)numericUpDownPulseUpper2.Value;
                OutputCfg[1].lowerPoint = (short)numericUpDownPulseLower2.Value;
                // Convert.ToUInt32 rounds to the nearest integer and throws OverflowException for
                // negative input. For example, 70.5 becomes 70500 = 0x11364, giving upperLevel
                // 0x1364 (4964) and lowerLevel 1.
                uint tmp = Convert.ToUInt32(numericUpDownAnalogUpper2.Value * 1000);
                OutputCfg[1].upperLevel =  (short)(tmp & 0xffff);
                OutputCfg[1].lowerLevel =  (short)((tmp>>16) & 0xffff);
                OutputCfg[1].alarmMode = 0;
                OutputCfg[1].phyQuantity = Ctrl_Profile.ctrl.quantity_sel_to_mb_idx(this.legacy_comboBoxQuantity[1]);
                OutputCfg[1].responseRate = (short)numericUpDownResponseRate2.Value;
                // In this branch the voltage/current flag comes from the unit combo's index rather
                // than from the radio buttons.
                OutputCfg[1].voltageOrCurrent = (short)comboBoxCh2Unit_Vol.SelectedIndex;
            }
            else
            {
                if (checkBoxAlarmEnable2.Checked == true)
                {
                    if (numericUpDownSwitchUpper2.Value <= numericUpDownSwitchLower2.Value)
                    {
                        System.Windows.Forms.MessageBox.Show("Invalid Alarm Point (Must Upper > Lower), Setting Not Written", "Data Check", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    if(output_MeasureRangeOutSide(Convert.ToInt16(numericUpDownSwitchUpper2.Value), this.legacy_comboBoxQuantity[1]))
                    {
                        DialogResult d =  System.Windows.Forms.MessageBox.Show("Upper Alarm Point Out of Range, Continue?", "Data Check", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (d == System.Windows.Forms.DialogResult.No)
                        {
                            return;
                        }
                    }
                    if(output_MeasureRangeOutSide(Convert.ToInt16(numericUpDownSwitchLower2.Value), this.legacy_comboBoxQuantity[1]))
                    {
                        DialogResult d =  System.Windows.Forms.MessageBox.Show("Lower Alarm Point Out of Range, Continue?", "Data Check", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (d == System.Windows.Forms.DialogResult.No)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    if(output_MeasureRangeOutSide((short)numericUpDownAnalogUpper2.Value, this.legacy_comboBoxQuantity[1]))
                    {
                        DialogResult d =  System.Windows.Forms.MessageBox.Show("Upper Measure Range Out of  Support, Continue?", "Data Check", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (d == System.Windows.Forms.DialogResult.No)
                        {
                            return;
                        }
                    }
                    if(output_MeasureRangeOutSide((short)numericUpDownAnalogLower2.Value, this.legacy_comboBoxQuantity[1]))
                    {
                        DialogResult d =  System.Windows.Forms.MessageBox.Show("Lower Measure Range Out of Support, Continue?", "Data Check", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (d == System.Windows.Forms.DialogResult.No)
                        {
                            return;
                        }
                    }
                }

                // As on channel 1, this compares against the cache before phyQuantity is
                // overwritten. Channel 2's unit is cached in QuantityUnit[0].Ch2_unit.
                if (OutputCfg[1].phyQuantity != this.legacy_comboBoxQuantity[1] || QuantityUnit[0].Ch2_unit != unit)
                {
                    this.QuantityChange = true;
                }

                if (Ctrl_Profile.ctrl.unitDecimalSpanEnable)
                {
                    sbyte[] tmp = new sbyte[2];


                    decimal_span_to_int(numericUpDownAnalogUpper2.Value, ref OutputCfg[1].upperMeasureRange, ref tmp[1]);
                    decimal_span_to_int(numericUpDownAnalogLower2.Value, ref OutputCfg[1].lowerMeasureRange, ref tmp[0]);
                    ushort value = (ushort)((((byte)tmp[0]) | (((ushort)tmp[1]) << 8)));
                    // Same byte packing as channel 1, written to register 144, the register
                    // output2_read_config reads into output2_range_ex.
                    Modbus_Poll.modbus.WriteSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 144, value);
                }
                else
                {
                    OutputCfg[1].upperMeasureRange = (short)numericUpDownAnalogUpper2.Value;
                    OutputCfg[1].lowerMeasureRange = (short)numericUpDownAnalogLower2.Value;
                }
                // Outside selection 2, voltageOrCurrent is forced to 0, and the output range comes
                // from the pulse boxes rather than from the analog range tables.
                OutputCfg[1].voltageOrCurrent = 0;
                OutputCfg[1].upperOutRange = (short)numericUpDownPulseUpper2.Value;
                OutputCfg[1].lowerOutRange = (short)numericUpDownPulseLower2.Value;
                OutputCfg[1].phyQuantity = Ctrl_Profile.ctrl.quantity_sel_to_mb_idx(this.legacy_comboBoxQuantity[1]);
                OutputCfg[1].responseRate = (short)numericUpDownResponseRate2.Value;


                OutputCfg[1].alarmMode = (checkBoxAlarmEnable2.Checked == true) ? (short)1 : (short)0;
                OutputCfg[1].phyQuantity = (short)(OutputCfg[1].phyQuantity % 5);
                OutputDisplayFormat[1] = DisplayQuantityFormat[OutputCfg[1].phyQuantity];
                if (checkBoxAlarmEnable2.Checked == true)
                {
                    OutputCfg[1].upperPoint = Convert.ToInt16(numericUpDownSwitchUpper2.Value * 10);
                    OutputCfg[1].lowerPoint = Convert.ToInt16(numericUpDownSwitchLower2.Value * 10);
                    OutputCfg[1].upperLevel = Convert.ToInt16(numericUpDownLevelUpper2.Value * 10);
                    OutputCfg[1].lowerLevel = Convert.ToInt16(numericUpDownLevelLower2.Value * 10);
                }

            }
            
            // On success of both the block write at 106 and the unit write at 156, the cached
            // channel-2 unit is updated. Any failure only changes the status text.
            if (Ctrl_Profile.ctrl.fts_write_output_config(106, OutputCfg[1]))
            {
                if (Modbus_Poll.modbus.WriteSingleInt16(Ctrl_Profile.ctrl.unitTargetStationID, 156, unit) == true)
                {
                    QuantityUnit[0].Ch2_unit = unit;
                    Ctrl_Profile.ctrl.ctrlStatus = "Write OUT2 Config";
                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Write OUT2 Config Error";
                }

            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Write OUT2 Config Error";
            }
         
            updateStatusLabel();
        }

        /// <summary>
        /// Bounds the two channel-1 level boxes by the limits of the selected output range. Maximum
        /// is set before Minimum, and NumericUpDown clamps Minimum and Value to stay inside the new
        /// bounds.
        /// </summary>
        void comboBoxAnalogRange1_SelectedIndexChanged(object sender, EventArgs e)
        {
            short min, max;
            if (radioButtonVolt1.Checked)
            {
                min = voltage_ranges_min[comboBoxAnalogRange1.SelectedIndex];
                    max = voltage_ranges_max[comboBoxAnalogRange1.SelectedIndex];
            }
            else
            {
                min = current_ranges_min[comboBoxAnalogRange1.SelectedIndex];
                max = current_ranges_max[comboBoxAnalogRange1.SelectedIndex];
            }

            this.numericUpDownLevelUpper1.Maximum = max;
            this.numericUpDownLevelUpper1.Minimum = min;
            this.numericUpDownLevelLower1.Maximum = max;
            this.numericUpDownLevelLower1.Minimum = min;
        }

        /// <summary>
        /// Channel-2 counterpart of the range handler. It replaces the fixed 0..20 bounds set by
        /// output2_read_config with the selected range's limits.
        /// </summary>
        void comboBoxAnalogRange2_SelectedIndexChanged(object sender, EventArgs e)
        {
            short min, max;
            if (radioButtonVolt2.Checked)
            {
                min = voltage_ranges_min[comboBoxAnalogRange2.SelectedIndex];
                max = voltage_ranges_max[comboBoxAnalogRange2.SelectedIndex];
            }
            else
            {
                min = current_ranges_min[comboBoxAnalogRange2.SelectedIndex];
                max = current_ranges_max[comboBoxAnalogRange2.SelectedIndex];
            }

            this.numericUpDownLevelUpper2.Maximum = max;
            this.numericUpDownLevelUpper2.Minimum = min;
            this.numericUpDownLevelLower2.Maximum = max;
            this.numericUpDownLevelLower2.Minimum = min;
        }

        /// <summary>
        /// CheckedChanged fires for both the button being checked and the one being cleared, so
        /// only the newly checked button repopulates the combo.
        /// </summary>
        void radioButtonVolt1_CheckedChanged(object sender, EventArgs e)
        {

            if (radioButtonVolt1.Checked)
            {
                this.comboBoxAnalogRange1.Items.Clear();
                foreach (string str in voltage_ranges)
                {
                    comboBoxAnalogRange1.Items.Add(str);
                }
                // After Items.Clear the selection is empty, so assigning the matched index raises
                // SelectedIndexChanged, which in turn rebounds the level boxes. A stored range not
                // found in the table selects entry 0.
                this.comboBoxAnalogRange1.SelectedIndex = output_analogOutRange_to_idx(OutputCfg[0].lowerOutRange, OutputCfg[0].upperOutRange,1);
            }
            
        }

        /// <summary>
        /// Channel-2 voltage handler. It looks up the selection from OutputCfg[1]'s stored output
        /// range, which buttonOutputApply2_Click fills from the pulse boxes.
        /// </summary>
        void radioButtonVolt2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonVolt2.Checked)
            {
                this.comboBoxAnalogRange2.Items.Clear();
                foreach (string str in voltage_ranges)
                {
                    comboBoxAnalogRange2.Items.Add(str);
                }
                this.comboBoxAnalogRange2.SelectedIndex = output_analogOutRange_to_idx(OutputCfg[1].lowerOutRange, OutputCfg[1].upperOutRange,2);
            }
        }

        /// <summary>
        /// Current-mode counterpart. output_analogOutRange_to_idx sees radioButtonVolt1 cleared at
        /// this point and therefore searches the current table.
        /// </summary>
        void radioButtonCurr1_CheckedChanged(object sender, System.EventArgs e)
        {
            
            if (radioButtonCurr1.Checked)
            {
                this.comboBoxAnalogRange1.Items.Clear();
                foreach (string str in current_ranges)
                {
                    comboBoxAnalogRange1.Items.Add(str);
                }
                this.comboBoxAnalogRange1.SelectedIndex = output_analogOutRange_to_idx(OutputCfg[0].lowerOutRange, OutputCfg[0].upperOutRange,1);
            }
        }


        /// <summary>
        /// Channel-2 current-mode handler. It fills the combo from current_ranges and reselects the
        /// range stored in OutputCfg[1].
        /// </summary>
        void radioButtonCurr2_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonCurr2.Checked)
            {
                this.comboBoxAnalogRange2.Items.Clear();
                foreach (string str in current_ranges)
                {
                    comboBoxAnalogRange2.Items.Add(str);
                }
                this.comboBoxAnalogRange2.SelectedIndex = output_analogOutRange_to_idx(OutputCfg[1].lowerOutRange, OutputCfg[1].upperOutRange,2);
            }
        }

        /// <summary>
        /// With the alarm on, only the switch-point and level boxes are editable. With it off,
        /// those are locked and the analog span boxes are editable only when DipSwitchStatus is
        /// false.
        /// </summary>
        void checkBoxAlarmEnable1_CheckedChanged(object sender, System.EventArgs e)
        {
            
            if(checkBoxAlarmEnable1.Checked == true)
            {
                numericUpDownAnalogUpper1.Enabled = false;
                numericUpDownAnalogLower1.Enabled = false;
                numericUpDownSwitchUpper1.Enabled = true;
                numericUpDownSwitchLower1.Enabled = true;
                numericUpDownLevelUpper1.Enabled = true;
                numericUpDownLevelLower1.Enabled = true;
            }
            else
            {
                if(DipSwitchStatus)
                {
                      numericUpDownAnalogUpper1.Enabled = false;
                numericUpDownAnalogLower1.Enabled = false;
                }
                else
                {
                       numericUpDownAnalogUpper1.Enabled = true;
                numericUpDownAnalogLower1.Enabled = true;
                }
              
                numericUpDownSwitchUpper1.Enabled = false;
                numericUpDownSwitchLower1.Enabled = false;
                numericUpDownLevelUpper1.Enabled = false;
                numericUpDownLevelLower1.Enabled = false;
            }

        }
        
        
        /// <summary>
        /// Same enable rules as channel 1, applied to the channel-2 boxes. DipSwitchStatus again
        /// locks the analog span when the alarm is off.
        /// </summary>
        void checkBoxAlarmEnable2_CheckedChanged(object sender, System.EventArgs e)
        {
            if(checkBoxAlarmEnable2.Checked == true)
            {
                numericUpDownAnalogUpper2.Enabled = false;
                numericUpDownAnalogLower2.Enabled = false;
                numericUpDownSwitchUpper2.Enabled = true;
                numericUpDownSwitchLower2.Enabled = true;
                numericUpDownLevelUpper2.Enabled = true;
                numericUpDownLevelLower2.Enabled = true;
            }
            else
            {
                 if(DipSwitchStatus)
                {
                      numericUpDownAnalogUpper2.Enabled = false;
                numericUpDownAnalogLower2.Enabled = false;
                }
                else
                {
                       numericUpDownAnalogUpper2.Enabled = true;
                numericUpDownAnalogLower2.Enabled = true;
                }
                numericUpDownSwitchUpper2.Enabled = false;
                numericUpDownSwitchLower2.Enabled = false;
                numericUpDownLevelUpper2.Enabled = false;
                numericUpDownLevelLower2.Enabled = false;
            }
        }
        
        void comboBoxQuantity2_SelectedIndexChanged(object sender, EventArgs e)
        {
          }
    }
}
