/*
 * Drives the settings page of a form that configures a meter over Modbus. It shows or hides the
 * output-2 and output-1 controls and fills them from the cached OutputCfg[1] record. Its button
 * handlers read or write communication settings, flow and temperature offsets, process parameters,
 * display options and a factory recall. Unlock and factory commands go through Ctrl_Profile.ctrl
 * and register access through Modbus_Poll.modbus, and results are reported by setting
 * Ctrl_Profile.ctrl.ctrlStatus and calling updateStatusLabel. The unit-resolution helper at the
 * end maps display-unit codes to a flow unit and a temperature unit, and the offset Apply handler
 * uses it when scaling values.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace UI01
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        #region [Output side UI enable or Disable for Switch 1]

        /// <summary>
        /// Reconfigures the output-2 group for the mode given by idx: 1 shows range and alarm
        /// controls, 2 reuses the same spinners for pulse output, and any other value hides the
        /// group. enable only matters in mode 1. In modes 1 and 2 each spinner's Maximum and
        /// Minimum are set before its Value, because NumericUpDown throws
        /// ArgumentOutOfRangeException when Value lies outside the current limits.
        /// </summary>
        private void output2_ui_enable(int idx, Boolean enable /* = True-Enable, False-Disable */)
        {
            if (idx == 1)
            {
                radioButtonVolt2.Visible = false;
                radioButtonCurr2.Visible = false;
                comboBoxAnalogRange2.Visible = false;
                // In mode 1 the pulse spinners hold the output range and the analog spinners the
                // measurement range; the analog pair stays visible even when enable is false.
                numericUpDownPulseUpper2.Visible = enable;
                numericUpDownPulseLower2.Visible = enable;

                numericUpDownAnalogUpper2.Visible = true;
                numericUpDownAnalogLower2.Visible = true;

                checkBoxAlarmEnable2.Visible = enable;
                numericUpDownSwitchUpper2.Visible = enable;
                numericUpDownSwitchLower2.Visible = enable;
                numericUpDownLevelUpper2.Visible = enable;
                numericUpDownLevelLower2.Visible = enable;
                comboBoxCh2Unit_Vol.Visible = false;

                numericUpDownPulseUpper2.Maximum = output2_frequency_max;
                numericUpDownPulseUpper2.Minimum = 0;
                numericUpDownPulseUpper2.DecimalPlaces = 0;

                numericUpDownPulseLower2.Maximum = output2_frequency_max;
                numericUpDownPulseLower2.Minimum = -100;
                numericUpDownPulseLower2.DecimalPlaces = 0;

                // Measurement range limits cover the Int16 span -32768 to 32767, shown with one
                // decimal.
                numericUpDownAnalogUpper2.Maximum = 32767;
                numericUpDownAnalogUpper2.Minimum = -32768;
                numericUpDownAnalogUpper2.DecimalPlaces = 1;

                numericUpDownAnalogLower2.Maximum = 32767;
                numericUpDownAnalogLower2.Minimum = -32768;
                numericUpDownAnalogLower2.DecimalPlaces = 1;

                numericUpDownSwitchUpper2.Maximum = 32767;
                numericUpDownSwitchUpper2.Minimum = -32768;

                numericUpDownSwitchLower2.Maximum = 32767;
                numericUpDownSwitchLower2.Minimum = -32768;

                label11.Visible = enable;
                label12.Visible = enable;
                label13.Visible = enable;
                label14.Visible = enable;
                label15.Visible = true;
                label16.Visible = true;
                label17.Visible = enable;
                label54.Visible = enable;
                // Mode 2 retitles these same labels, so their texts are set on every call.
                label15.Text = "Lower Range";
                label16.Text = "Upper Range";
                label17.Text = "Freq Lower";
                label54.Text = "Freq Upper";

                // Values come from OutputCfg[1], the cached configuration of the second output.
                numericUpDownPulseUpper2.Value = OutputCfg[1].upperOutRange;
                numericUpDownPulseLower2.Value = OutputCfg[1].lowerOutRange;
                // With decimal span enabled, output2_range_ex carries two signed bytes: the low
                // byte goes with the lower range and the high byte with the upper range. Each raw
                // range value is passed with its byte to decimal_int_to_span, which fills upper
                // and lower.
                if (Ctrl_Profile.ctrl.unitDecimalSpanEnable)
                {
                    Double upper, lower;
                    upper = 0;
                    lower = 0;
                    byte[] span = new byte[2];
                    // Example: output2_range_ex = 0x01FE gives span[0] = 0xFE, which becomes -2
                    // after the sbyte cast, for the lower range, and span[1] = 0x01 for the upper
                    // range.
                    span[0] = (byte)(output2_range_ex & 0x00FF);
                    span[1] = (byte)(output2_range_ex >> 8);
                    decimal_int_to_span(ref upper, OutputCfg[1].upperMeasureRange, (sbyte)span[1]);
                    decimal_int_to_span(ref lower, OutputCfg[1].lowerMeasureRange, (sbyte)span[0]);
                    numericUpDownAnalogUpper2.Value = Convert.ToDecimal(upper);
                    numericUpDownAnalogLower2.Value = Convert.ToDecimal(lower);
                }
                else
                {
                    // Without decimal span the raw integers are shown directly.
                    numericUpDownAnalogUpper2.Value = OutputCfg[1].upperMeasureRange;
                    numericUpDownAnalogLower2.Value = OutputCfg[1].lowerMeasureRange;
                }

                // Alarm points and levels are stored as integers in tenths, so 255 is shown as
                // 25.5. With the alarm off, all four spinners are set to 0.
                if (OutputCfg[1].alarmMode != 0)
                {
                    numericUpDownSwitchUpper2.Value = Convert.ToDecimal(Convert.ToSingle(OutputCfg[1].upperPoint) / 10.0f);
                    numericUpDownSwitchLower2.Value = Convert.ToDecimal(Convert.ToSingle(OutputCfg[1].lowerPoint) / 10.0f);
                    numericUpDownLevelUpper2.Value = Convert.ToDecimal(Convert.ToSingle(OutputCfg[1].upperLevel) / 10.0f);
                    numericUpDownLevelLower2.Value = Convert.ToDecimal(Convert.ToSingle(OutputCfg[1].lowerLevel) / 10.0f);
                }
                else
                {
                    numericUpDownSwitchUpper2.Value = 0;
                    numericUpDownSwitchLower2.Value = 0;
                    numericUpDownLevelUpper2.Value = 0;
                    numericUpDownLevelLower2.Value = 0;
                }
                // Setting Checked raises CheckedChanged only when the state actually changes, so
                // the handler is called directly to apply the dependent UI in every case.
                checkBoxAlarmEnable2.Checked = OutputCfg[1].alarmMode != 0;
                checkBoxAlarmEnable2_CheckedChanged(null, null);

                numericUpDownResponseRate2.Value = OutputCfg[1].responseRate;
                // Wraps the quantity index into 0 to 4 and writes it back into OutputCfg[1] before
                // it indexes DisplayQuantityFormat; for example 7 becomes 2.
                OutputCfg[1].phyQuantity %= 5;
                OutputDisplayFormat[1] = DisplayQuantityFormat[OutputCfg[1].phyQuantity];
            }
            else if (idx == 2)
            {
                // Mode 2 reuses the group for pulse output: the alarm controls are hidden and
                // unchecked, and the unit combo box is shown.
                radioButtonVolt2.Visible = false;
                radioButtonCurr2.Visible = false;
                comboBoxAnalogRange2.Visible = false;
                numericUpDownPulseUpper2.Visible = true;
                numericUpDownPulseLower2.Visible = true;

                numericUpDownAnalogUpper2.Visible = true;
                numericUpDownAnalogLower2.Visible = true;

                checkBoxAlarmEnable2.Visible = false;
                checkBoxAlarmEnable2.Checked = false;
                numericUpDownSwitchUpper2.Visible = false;
                numericUpDownSwitchLower2.Visible = false;
                numericUpDownLevelUpper2.Visible = false;
                numericUpDownLevelLower2.Visible = false;
                comboBoxCh2Unit_Vol.Visible = true;

                // Pulse low and high widths are whole numbers from 0 to 2000, in ms as the labels
                // state.
                numericUpDownPulseUpper2.Maximum = 2000;
                numericUpDownPulseUpper2.Minimum = 0;
                numericUpDownPulseUpper2.DecimalPlaces = 0;

                numericUpDownPulseLower2.Maximum = 2000;
                numericUpDownPulseLower2.Minimum = 0;
                numericUpDownPulseLower2.DecimalPlaces = 0;

                // The pulse value spinner allows 0.001 up to 4294967 with three decimals, which
                // fits a 32-bit unsigned count divided by 1000 (4294967295 / 1000 is just over
                // 4294967).
                numericUpDownAnalogUpper2.Maximum = 4294967;
                numericUpDownAnalogUpper2.Minimum = 0.001m;
                numericUpDownAnalogUpper2.DecimalPlaces = 3;

                numericUpDownAnalogLower2.Maximum = 32767;
                numericUpDownAnalogLower2.Minimum = -32768;

                numericUpDownSwitchUpper2.Maximum = 32767;
                numericUpDownSwitchUpper2.Minimum = -32768;

                numericUpDownSwitchLower2.Maximum = 32767;
                numericUpDownSwitchLower2.Minimum = -32768;

                label11.Visible = false;
                label12.Visible = false;
                label13.Visible = false;
                label14.Visible = false;
                label15.Visible = true;
                label16.Visible = true;
                label17.Visible = true;
                label54.Visible = true;
                label15.Text = "Pulse Unit";
                label16.Text = "Pulse Value";
                label17.Text = "Pulse Lo (ms)";
                label54.Text = "Pulse Hi (ms)";

                // In this mode upperPoint and lowerPoint hold the pulse widths, not alarm points.
                numericUpDownPulseUpper2.Value = OutputCfg[1].upperPoint;
                numericUpDownPulseLower2.Value = OutputCfg[1].lowerPoint;

                // The 32-bit pulse value is split over two 16-bit fields, with upperLevel as the
                // low word and lowerLevel as the high word. Each is cast to UInt16 first so a
                // negative field does not sign-extend into the other half. Example: upperLevel
                // 0x86A0 and lowerLevel 1 give 0x000186A0 = 100000, shown as 100.000.
                uint pulse;
                pulse = (uint)((UInt16)(OutputCfg[1].upperLevel));
                pulse |= (uint)(((UInt16)(OutputCfg[1].lowerLevel)) << 16);
                // A zero count is raised to 1 so the shown value, 0.001, stays within the spinner
                // Minimum set above; a value of 0 would throw.
                if (pulse == 0) pulse = 1;
                numericUpDownAnalogUpper2.Value = Convert.ToDecimal(pulse) / 1000;

                numericUpDownResponseRate2.Value = OutputCfg[1].responseRate;
                // An out-of-range stored index is reset to 0, in OutputCfg[1] as well, so
                // SelectedIndex never gets an index the combo box would reject.
                if (OutputCfg[1].voltageOrCurrent >= comboBoxCh2Unit_Vol.Items.Count)
                    OutputCfg[1].voltageOrCurrent = 0;
                comboBoxCh2Unit_Vol.SelectedIndex = OutputCfg[1].voltageOrCurrent;

                OutputCfg[1].phyQuantity %= 5;
                OutputDisplayFormat[1] = DisplayQuantityFormat[OutputCfg[1].phyQuantity];

            }
            else
            {
                // Any other idx hides every output-2 control and label, and leaves values and
                // limits as they were.
                radioButtonVolt2.Visible = false;
                radioButtonCurr2.Visible = false;
                comboBoxAnalogRange2.Visible = false;
                numericUpDownPulseUpper2.Visible = false;
                numericUpDownPulseLower2.Visible = false;

                numericUpDownAnalogUpper2.Visible = false;
                numericUpDownAnalogLower2.Visible = false;

                checkBoxAlarmEnable2.Visible = false;
                numericUpDownSwitchUpper2.Visible = false;
                numericUpDownSwitchLower2.Visible = false;
                numericUpDownLevelUpper2.Visible = false;
                numericUpDownLevelLower2.Visible = false;
                comboBoxCh2Unit_Vol.Visible = false;
                label11.Visible = false;
                label12.Visible = false;
                label13.Visible = false;
                label14.Visible = false;
                label15.Visible = false;
                label16.Visible = false;
                label17.Visible = false;
                label54.Visible = false;
            }
        }

        /// <summary>
        /// Shows or hides the output-1 range, alarm and label controls together; unlike the
        /// output-2 method, it changes no limits or values.
        /// </summary>
        private void output1_ui_enable(Boolean enable) /* True-Enable, False-Disable */
        {
            radioButtonVolt1.Visible = enable;
            radioButtonCurr1.Visible = enable;
            comboBoxAnalogRange1.Visible = enable;
            checkBoxAlarmEnable1.Visible = enable;
            numericUpDownSwitchUpper1.Visible = enable;
            numericUpDownSwitchLower1.Visible = enable;
            numericUpDownLevelUpper1.Visible = enable;
            numericUpDownLevelLower1.Visible = enable;
            label4.Visible = enable;
            label7.Visible = enable;
            label8.Visible = enable;
            label9.Visible = enable;
            label10.Visible = enable;
        }


        #endregion [Output side UI enable or Disable for Switch 1]

        #region [User profile setting functions]


        /// <summary>
        /// Reads the communication settings from the device and loads the slave ID, baud-rate index
        /// and frame-type index into the controls. The locals are defaults passed by reference to
        /// fts_read_setting. Pressure and calibration time also come back but are not shown, and a
        /// NaN pressure is replaced with the default.
        /// </summary>
        private void buttonSettingRead_Click(object sender, System.EventArgs e)
        {
            UInt16 eSlaveID = 1;
            UInt16 eBaudRate = 0;
            UInt16 eFrameType = 0;
            float oAtmPres = 1013.25f;
            Int16 oCalTime = 11440;

            if (Ctrl_Profile.ctrl.fts_read_setting(ref eSlaveID, ref eBaudRate, ref eFrameType, ref oAtmPres, ref oCalTime))
            {
                if (Single.IsNaN(oAtmPres))
                {
                    oAtmPres = 1013.25f;
                }
                // The baud and frame values are used directly as combo-box indexes, so a value
                // beyond the item count would make SelectedIndex throw.
                numericUpDownDeviceID.Value = eSlaveID;
                comboBoxDeviceBaudRate.SelectedIndex = eBaudRate;
                comboBoxDeviceFrameType.SelectedIndex = eFrameType;
                Ctrl_Profile.ctrl.ctrlStatus = "Read Setting";
            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Read Setting Error";
            }
            updateStatusLabel();
        }

        /// <summary>
        /// Writes the slave ID, baud-rate index and frame-type index from the controls to the
        /// device, then brings the host port settings into line with them. Nothing happens when the
        /// port is closed. The pressure and calibration-time arguments are the fixed defaults, not
        /// values taken from any control.
        /// </summary>
        private void buttonSettingApply_Click(object sender, System.EventArgs e)
        {
            UInt16 eSlaveID = 1;
            UInt16 eBaudRate = 0;
            UInt16 eFrameType = 0;
            float oAtmPres = 1013.25f;
            Int16 oCalTime = 11440;

            if (Modbus_Poll.modbus.IsOpen() == false)
            {
                return;
            }
            eSlaveID = (UInt16)numericUpDownDeviceID.Value;
            eBaudRate = (UInt16)comboBoxDeviceBaudRate.SelectedIndex;
            eFrameType = (UInt16)comboBoxDeviceFrameType.SelectedIndex;
            // The write requires a factory unlock first. Bit 0 of register 158 is read after
            // unlocking and kept for the station-ID check below.
            if (Ctrl_Profile.ctrl.fts_factory_unlock())
            {
                UInt16 eMnfMode = 0;
                Modbus_Poll.modbus.ReadSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 158, ref eMnfMode);
                eMnfMode &= 0x0001;
                if (Ctrl_Profile.ctrl.fts_write_setting(eSlaveID, eBaudRate, eFrameType, oAtmPres, oCalTime))
                {
                    // Polling stops once the write succeeds. The branches below either restart it
                    // or close the port and call the Open menu handler.
                    timerDisplay.Stop();
                    // Without decimal span, factory command 0x501 is sent with argument 1,
                    // followed by a 300 ms wait; otherwise there is only a 100 ms wait. Both waits
                    // block the UI thread.
                    if (Ctrl_Profile.ctrl.unitDecimalSpanEnable == false)
                    {
                        Ctrl_Profile.ctrl.fts_factory_command(0x501, 0x0001);
                        Thread.Sleep(300);

                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                    // When bit 0 of register 158 is set, the new slave ID is replaced by the
                    // current station ID, so the comparison below sees the ID as unchanged.
                    if ((eMnfMode & 0x0001) == 0x0001)
                    {
                        eSlaveID = Ctrl_Profile.ctrl.unitTargetStationID;
                    }

                    // The baud rate is compared as the number in the combo text and the frame type
                    // as its text, against the host's current port settings; Convert.ToInt32
                    // throws if the text is not numeric.
                    int eCheckBaudRate = Convert.ToInt32(comboBoxDeviceBaudRate.Text);
                    string eCheckPortDataType = comboBoxDeviceFrameType.Text;

                    if ((Ctrl_Profile.ctrl.unitTargetStationID != eSlaveID) ||
                        (Ctrl_Profile.ctrl.portRate != eCheckBaudRate) ||
                        (Ctrl_Profile.ctrl.portDataType != eCheckPortDataType))
                    {
                        // Parity and stop bits are picked by frame-type index: 0 None/One, 1
                        // None/Two, 2 Even/One, 3 Even/Two, 4 Odd/One, 5 Odd/Two. An index above 5
                        // would throw IndexOutOfRangeException.
                        System.IO.Ports.Parity[] pr_parity = { System.IO.Ports.Parity.None, System.IO.Ports.Parity.None,
                                                    System.IO.Ports.Parity.Even, System.IO.Ports.Parity.Even,
                                                    System.IO.Ports.Parity.Odd, System.IO.Ports.Parity.Odd, };

                        System.IO.Ports.StopBits[] pr_stopBits = { System.IO.Ports.StopBits.One, System.IO.Ports.StopBits.Two,
                                                     System.IO.Ports.StopBits.One, System.IO.Ports.StopBits.Two,
                                                     System.IO.Ports.StopBits.One, System.IO.Ports.StopBits.Two, };

                        // A baud or frame change requires reopening the port. The handler closes
                        // it, resets the polling state and stores the new station ID, rate, frame
                        // text, parity and stop bits. It then waits 100 ms and calls the Open menu
                        // handler with null arguments.
                        if ((Ctrl_Profile.ctrl.portRate != eCheckBaudRate) ||
                            (Ctrl_Profile.ctrl.portDataType != eCheckPortDataType))
                        {
                            timerDisplay.Stop();
                            Modbus_Poll.modbus.Close();
                            Modbus_Poll.modbus.busy = false;
                            FirstEntry = true;
                            Ctrl_Profile.ctrl.portOpen = Modbus_Poll.modbus.IsOpen();
                            openToolStripMenuItem.Text = "&Open";
                            this.Text = VersionCode;
                            Ctrl_Profile.ctrl.unitTargetStationID = (byte)eSlaveID;
                            Ctrl_Profile.ctrl.portRate = eCheckBaudRate;
                            Ctrl_Profile.ctrl.portDataType = eCheckPortDataType;
                            Ctrl_Profile.ctrl.portParity = pr_parity[comboBoxDeviceFrameType.SelectedIndex];
                            Ctrl_Profile.ctrl.portStopBits = pr_stopBits[comboBoxDeviceFrameType.SelectedIndex];
                            Thread.Sleep(100);
                            openToolStripMenuItem_Click(null, null);
                        }
                        else if (Ctrl_Profile.ctrl.unitTargetStationID != eSlaveID)
                        {
                            // Only the ID changed, so the port stays open and only the target
                            // station is swapped while polling is paused.
                            timerDisplay.Stop();
                            Ctrl_Profile.ctrl.unitTargetStationID = (byte)eSlaveID;
                            timerDisplay.Start();
                        }
                    }
                    else
                    {
                        // Nothing changed on the host side, so polling simply resumes.
                        timerDisplay.Start();
                    }
                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Write Setting Error";
                }
            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Unlock Modbus Registers FAIL";
            }
            updateStatusLabel();
            // The title is rebuilt with the station ID now in use and an asterisk, on every path
            // that gets past the open-port check.
            this.Text = VersionCode + "  Station " + Ctrl_Profile.ctrl.unitTargetStationID.ToString() + "*";
        }

        /* Read Back Parameters from meter */
        Boolean ReadAdjustmentParameter()   /*Adjustment Parameter (Offset & Multiple) read back and update UI*/
        {
            // Reads two floats starting at register 446, the flow offset then the temperature
            // offset, into the spinners, and returns false with the spinners unchanged when the
            // read fails. The values are shown as read, without the register-490 scaling or
            // Fahrenheit conversion that the Apply handler uses.
            float[] eData = new float[2];
            if (Modbus_Poll.modbus.ReadFloat(Ctrl_Profile.ctrl.unitTargetStationID, 446, 2, ref eData))
            {
                numericUpDownFlowOffset.Value = Convert.ToDecimal(eData[0]);
                numericUpDownTempOffset.Value = Convert.ToDecimal(eData[1]);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Turns the result of ReadAdjustmentParameter into a status text.
        /// </summary>
        private void buttonParameterAdj_Read_Click(object sender, System.EventArgs e)
        {
            if (ReadAdjustmentParameter())
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Read Adj Parameter";
            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Read Adj Parameter Error";
            }
            updateStatusLabel();
        }

        /// <summary>
        /// Works in one of two modes chosen by the button's StateIndex. State 0 validates and
        /// writes the flow offset, temperature offset, flow low cut-off and slope K. Any other
        /// state sends a factory command to reset the flow offset and shows the value read back.
        /// </summary>
        private void buttonParameterAdj_Apply_Click(object sender, System.EventArgs e)
        {
            float[] eData = { 0, 0 };
            float f_s;

            if (Modbus_Poll.modbus.IsOpen() == false)
            {
                return;
            }

            if (buttonParameterAdj_Apply.StateIndex == 0)
            {
                eData[0] = (float)numericUpDownFlowOffset.Value;
                eData[1] = (float)numericUpDownTempOffset.Value;
                // Both text fields are parsed before anything is sent, so an invalid entry shows a
                // message and leaves every register untouched.
                if (!(Single.TryParse(textBox_SlopeK.Text, out f_s)))
                {
                    MessageBox.Show("Span Adjustment (K) is invalid", "Input Error",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    return;
                }
                float eFlowLowCutOff;
                if (!(Single.TryParse(textBox_LowCutOff.Text, out eFlowLowCutOff)))
                {
                    MessageBox.Show("Flow Low Cut Off Value is invalid", "Input Error",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    return;
                }
                if (Ctrl_Profile.ctrl.fts_factory_unlock())
                {
                    UInt16 eTemp, rdUnit, rdFlowOffsetUnit, rdTempOffsetUnit;
                    eTemp = rdUnit = rdFlowOffsetUnit = rdTempOffsetUnit = 0;
                    bool unitScaled = false;
                    if (Modbus_Poll.modbus.ReadSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 456, ref eTemp))
                    {
                        rdUnit = (UInt16)(eTemp & 0x000F);
                        rdTempOffsetUnit = (UInt16)((eTemp >> 4) & 0x000F);
                        float actual_value = 1.0f;
                        // The flow offset and low cut-off are divided by the float in register 490
                        // before writing. Example: an entry of 2.0 with 4.0 in register 490 is
                        // stored as 0.5, and the reset branch multiplies it back to 2.0.
                        if (Modbus_Poll.modbus.ReadSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 490, ref actual_value))
                        {
                            // rdTempOffsetUnit is both the second input and the temperature
                            // output, so it is replaced by the resolved temperature unit before
                            // the Fahrenheit test.
                            setting_update_offset_per_unit(rdUnit, rdTempOffsetUnit, ref rdFlowOffsetUnit, ref rdTempOffsetUnit);
                            unitScaled = true;
                            eData[0] /= actual_value;
                            eFlowLowCutOff /= actual_value;

                            // When the resolved unit is Fahrenheit, the entered temperature offset
                            // goes through temperature_f2c before writing, so an entry of 50 is
                            // written as 10.
                            if (rdTempOffsetUnit == setting_lcm_unit_Temp_DegFahrenheit)
                            {
                                eData[1] = temperature_f2c(eData[1]);
                            }
                        }
                    }
                    // If either register read failed, unitScaled stays false and nothing is
                    // written. Otherwise the writes run in the order 446/447, low cut-off, slope
                    // K, and the first failure stops the chain with its own status text.
                    if (unitScaled && Modbus_Poll.modbus.WriteFloat(Ctrl_Profile.ctrl.unitTargetStationID, 446, 2, eData)) // Write Flow Offset and Temp offset parameter
                    {
                        if (Modbus_Poll.modbus.WriteSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 40984, eFlowLowCutOff))// Write Flow Low cut off parameter
                        {
                            if (Modbus_Poll.modbus.WriteSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 470, f_s))// Write Slope K parameter
                            {
                                Ctrl_Profile.ctrl.ctrlStatus = "Write Adj Parameter";
                            }
                            else
                            {
                                Ctrl_Profile.ctrl.ctrlStatus = "Write Adj Parameter Error";
                            }
                        }
                        else
                        {
                            Ctrl_Profile.ctrl.ctrlStatus = "Write Low Cut Parameter Error";
                        }
                    }
                    else
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Write Adj Parameter Error";
                    }
                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Unlock Modbus Registers FAIL";
                }
            }
            else
            {
                // Reset path: after unlocking, factory command 0x0407 is sent with argument 0,
                // then register 446 is read back and multiplied by register 490 for display. If
                // register 490 cannot be read, the offset is shown unscaled. A failed unlock
                // leaves the status text unchanged.
                if (Ctrl_Profile.ctrl.fts_factory_unlock())
                {
                    if (Ctrl_Profile.ctrl.fts_factory_command(0x0407, 0))
                    {
                        float flow_offset = 0.0f;
                        if (Modbus_Poll.modbus.ReadSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 446, ref flow_offset))
                        {
                            float actual_value = 1.0f;
                            if (Modbus_Poll.modbus.ReadSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 490, ref actual_value))
                            {
                                flow_offset *= actual_value;
                            }
                            numericUpDownFlowOffset.Value = Convert.ToDecimal(flow_offset);
                            Ctrl_Profile.ctrl.ctrlStatus = "Write Flow Offset Parameter";
                        }
                        else
                        {
                            Ctrl_Profile.ctrl.ctrlStatus = "Write Flow Offset Error";
                        }
                    }
                    else
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Reset Flow Offset Error";
                    }
                }
            }

            updateStatusLabel();
        }

        /// <summary>
        /// Validates six process inputs from text boxes, then writes them to the device. Each value
        /// must parse as a float and fall in its range: temperature -20 to 100, diameter 1 to 9999,
        /// pressure 10 to 10000, humidity 0 to 100, profile factor 0 to 1. The first failure shows
        /// a message and returns before any write.
        /// </summary>
        private void buttonProcess_Apply_Click(object sender, System.EventArgs e)
        {
            float oLineTemperatur = 20;
            float oPipeDiameter = 20;
            float oPressure = 101.325f;
            float oRelatvHumy = 50;
            float oProfileFactor = 0.747f;
            float oFlowUnitFactor = 1.0f;
            // The calibration unit factor is validated and written only when both its label and
            // text box are visible; otherwise it stays 1.0 and is skipped.
            Boolean flowUnitVisible = (labelFunit.Visible == true && textBox_Funit.Visible == true);

            // TryParse overwrites each initial value, and a failed parse returns, so the defaults
            // above never reach the device.
            if (Single.TryParse(textBox_Temper.Text, out oLineTemperatur) == false)
            {
                MessageBox.Show("Value of Normal Condition Temperature is invalid", "Input Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                return;
            }
            if (oLineTemperatur < (-20.0f) || oLineTemperatur > 100.0f)
            {
                MessageBox.Show("Normal Condition Temperature from -20°C to 100°C", "Input Error",
                     MessageBoxButtons.OK,
                     MessageBoxIcon.Information);
                return;
            }

            if (Single.TryParse(textBox_Diameter.Text, out oPipeDiameter) == false)
            {
                MessageBox.Show("Value of Inner Pipe Diameter is invalid", "Input Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                return;
            }
            if (oPipeDiameter < 1.0f || oPipeDiameter > 9999.0f)
            {
                MessageBox.Show("Inner Pipe Diameteris from 1mm to 9999mm", "Input Error",
                     MessageBoxButtons.OK,
                     MessageBoxIcon.Information);
                return;
            }

            if (Single.TryParse(textBox_Pressure.Text, out oPressure) == false)
            {
                MessageBox.Show("Value of Pressure is invalid", "Input Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                return;
            }
            if (oPressure < 10.0f || oPressure > 10000.0f)
            {
                MessageBox.Show("Value of Pressure from 10mBar to 10000mBar", "Input Error",
                     MessageBoxButtons.OK,
                     MessageBoxIcon.Information);
                return;
            }

            if (Single.TryParse(textBox_RelativeHumidity.Text, out oRelatvHumy) == false)
            {
                MessageBox.Show("Value of Relative Humidity is invalid", "Input Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                return;
            }
            if (oRelatvHumy < 0.0f || oRelatvHumy > 100)
            {
                MessageBox.Show("Value of Relative Humidity from 0% to 100%", "Input Error",
                     MessageBoxButtons.OK,
                     MessageBoxIcon.Information);
                return;
            }

            if (Single.TryParse(textBox_ProfileFactor.Text, out oProfileFactor) == false)
            {
                MessageBox.Show("Value of Profile Factor is invalid", "Input Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                return;
            }
            if (oProfileFactor < 0.0f || oProfileFactor > 1.0f)
            {
                MessageBox.Show("Value of Profile Factor from 0 to 1", "Input Error",
                     MessageBoxButtons.OK,
                     MessageBoxIcon.Information);
                return;
            }

            if (flowUnitVisible != false)
            {
                if (Single.TryParse(textBox_Funit.Text, out oFlowUnitFactor) == false)
                {
                    MessageBox.Show("Value of Calib Unit Factor is nivalid", "Input Error",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    return;
                }
                if (oFlowUnitFactor <= 0.0f)
                {
                    MessageBox.Show("Value of Calib Unit Factor must great then zero", "Input Error",
                     MessageBoxButtons.OK,
                     MessageBoxIcon.Information);
                    return;
                }
            }

            // The writes below run whatever fts_factory_unlock returns.
            Ctrl_Profile.ctrl.fts_factory_unlock();

            float[] float_array = new float[2];
            float_array[0] = oProfileFactor;
            float_array[1] = oLineTemperatur;
            // The writes are chained: profile factor with temperature, then humidity with
            // pressure, then pipe diameter, then the optional unit factor. Each runs only if the
            // one before succeeded, and any failure sets the same error text.
            if (Modbus_Poll.modbus.WriteFloat(Ctrl_Profile.ctrl.unitTargetStationID, 482, 2, float_array) != false) /* write FTS17 profile factor register */
            {
                float_array[0] = oRelatvHumy;
                float_array[1] = oPressure;
                if (Modbus_Poll.modbus.WriteFloat(Ctrl_Profile.ctrl.unitTargetStationID, 40976, 2, float_array) != false) /* write FTS17 humi,press register */
                {
                    if (Modbus_Poll.modbus.WriteSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 41128, oPipeDiameter) != false) /* write FTS17 pipe diameter register */
                    {
                        if (flowUnitVisible != false)
                        {
                            if (Modbus_Poll.modbus.WriteSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 41134, oFlowUnitFactor) != false)
                            {
                                Ctrl_Profile.ctrl.ctrlStatus = "Write Process Parameters";
                            }
                            else
                            {
                                Ctrl_Profile.ctrl.ctrlStatus = "Write Process Parameters Error";
                            }
                        }
                        else
                        {
                            Ctrl_Profile.ctrl.ctrlStatus = "Write Process Parameters";
                        }

                    }
                    else
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Write Process Parameters Error";
                    }
                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Write Process Parameters Error";
                }
            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Write Process Parameters Error";
            }

            updateStatusLabel();
        }

        private void buttonMisc_Apply_Click(object sender, System.EventArgs e)
        {
            UInt16 tmp_reg = Convert.ToUInt16(numericUpDownBrightness.Value);
            if (Ctrl_Profile.ctrl.fts_factory_command(0x0510, tmp_reg) != false)
            {
                UInt16 line1Unit = Convert.ToUInt16(comboBoxDispLine1.SelectedIndex);
                UInt16 line2Unit = Convert.ToUInt16(comboBoxDispLine2.SelectedIndex);

                // Each index is masked to 4 bits so it cannot spill into the other field. Example:
                // indexes 2 and 5 give 2 | (5 << 4) = 0x52, and an index of 17 would be cut to 1.
                line1Unit &= 0x000F;
                line2Unit &= 0x000F;
                UInt16 write_value = (UInt16)(line1Unit | (line2Unit << 4));
                if (Modbus_Poll.modbus.WriteSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 456, write_value) != false)
                {
                    // After the register write, the two-argument setting_update_offset_per_unit
                    // overload is called with the same units, and factory command 0xAA80 is sent
                    // with 0; neither result affects the status text.
                    setting_update_offset_per_unit(line1Unit, line2Unit);
                    Ctrl_Profile.ctrl.fts_factory_command(0xAA80, 0);
                    Ctrl_Profile.ctrl.ctrlStatus = "Write Setting Done";
                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Write Setting Fail";
                }
            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Write Setting Fail";
            }
            updateStatusLabel();
        }

        /// <summary>
        /// Recall writes two zero floats to registers 446/447 and resets the ID and combo controls
        /// to ID 1 and index 0. It then writes those settings to the device and reads two floats
        /// from register 0 to check that the device still answers.
        /// </summary>
        private void buttonRecall_Click(object sender, System.EventArgs e)
        {
            float[] eData = new float[2];

            // If this first zero write fails, the handler ends without touching the controls or
            // the status label.
            if (Modbus_Poll.modbus.WriteFloat(Ctrl_Profile.ctrl.unitTargetStationID, 446, 2, eData))    // clear 446/447 register
            {

                UInt16 eSlaveID = 1;
                UInt16 eBaudRate = 0;
                UInt16 eFrameType = 0;
                float oAtmPres = 1013.25f;
                Int16 oCalTime = 11440;

                numericUpDownDeviceID.Value = eSlaveID;
                comboBoxDeviceBaudRate.SelectedIndex = eBaudRate;
                comboBoxDeviceFrameType.SelectedIndex = eFrameType;

                if (Ctrl_Profile.ctrl.fts_write_setting(eSlaveID, eBaudRate, eFrameType, oAtmPres, oCalTime))
                {
                    // After a 100 ms wait, the read back only serves as a link check and its data
                    // is not used. On failure the port is closed and polling is reset in the same
                    // way as in the settings Apply handler.
                    Thread.Sleep(100);
                    Ctrl_Profile.ctrl.ctrlStatus = "Write Setting";
                    if (Modbus_Poll.modbus.ReadFloat(Ctrl_Profile.ctrl.unitTargetStationID, 0, 2, ref eData))
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Recall Factory Setting Success";
                    }
                    else
                    {
                        MessageBox.Show("Modbus Communication Error, Stop Polling.", "Modbus Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Modbus_Poll.modbus.Close();
                        timerDisplay.Stop();
                        Modbus_Poll.modbus.busy = false;
                        FirstEntry = true;
                        Ctrl_Profile.ctrl.portOpen = Modbus_Poll.modbus.IsOpen();
                        openToolStripMenuItem.Text = "&Open";
                        this.Text = VersionCode;
                    }

                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Recall Factory Setting Error";
                }
                updateStatusLabel();
            }
        }
        #endregion [User profile setting functions]

        #region [Misc function]
        /// <summary>
        /// Converts an absolute Celsius temperature to Fahrenheit: 25 gives 25 * 1.8 + 32 = 77.
        /// </summary>
        private float temperature_c2f(float value)
        {
            return (float)(value * 1.8 + 32.0);
        }

        /// <summary>
        /// Inverse of temperature_c2f, including the 32-degree shift: 77 gives (77 - 32) / 1.8 =
        /// 25, and 50 gives 10.
        /// </summary>
        private float temperature_f2c(float value)
        {
            return (float)((value - 32.0f) / 1.8);
        }


        /// <summary>
        /// Decides which of two display-unit codes is the flow unit and which is the temperature
        /// unit, and writes them to eFlow and eTemp. Codes up to setting_lcm_unit_Flow_cmm when
        /// unitEnableCMM is set, or up to setting_lcm_unit_Flow_Lmin otherwise, count as flow
        /// codes. Codes above that, up to setting_lcm_unit_Temp_DegFahrenheit, count as temperature
        /// codes.
        /// </summary>
        private void setting_update_offset_per_unit(UInt16 eUnit1, UInt16 eUnit2,
                                                           ref UInt16 eFlow, ref UInt16 eTemp)
        {
            if (Ctrl_Profile.ctrl.unitEnableCMM)
            {
                // When the first code is a flow unit it becomes eFlow, and eTemp takes the second
                // code if that is a temperature code, else Celsius. Example: a flow code followed
                // by Fahrenheit yields that flow code and Fahrenheit.
                if (eUnit1 <= setting_lcm_unit_Flow_cmm)
                {
                    if (eUnit2 <= setting_lcm_unit_Flow_cmm)
                    {
                        eFlow = eUnit1;
                        eTemp = setting_lcm_unit_Temp_DegCelsius;
                    }
                    else if (eUnit2 <= setting_lcm_unit_Temp_DegFahrenheit)
                    {
                        eFlow = eUnit1;
                        eTemp = eUnit2;
                    }
                    else
                    {
                        eFlow = eUnit1;
                        eTemp = setting_lcm_unit_Temp_DegCelsius;
                    }
                }
                else if (eUnit1 <= setting_lcm_unit_Temp_DegFahrenheit)
                {
                    // When the first code is a temperature unit it becomes eTemp, and eFlow takes
                    // the second code if that is a flow code, else setting_lcm_unit_Flow_ms.
                    if (eUnit2 <= setting_lcm_unit_Flow_cmm)
                    {
                        eFlow = eUnit2;
                        eTemp = eUnit1;
                    }
                    else if (eUnit2 <= setting_lcm_unit_Temp_DegFahrenheit)
                    {
                        eFlow = setting_lcm_unit_Flow_ms;
                        eTemp = eUnit1;
                    }
                    else
                    {
                        eFlow = setting_lcm_unit_Flow_ms;
                        eTemp = eUnit1;
                    }
                }
                else
                {
                    // A first code beyond every known unit falls back to setting_lcm_unit_Flow_ms
                    // and Fahrenheit, whatever the second code is.
                    eFlow = setting_lcm_unit_Flow_ms;
                    eTemp = setting_lcm_unit_Temp_DegFahrenheit;
                }
            }
            else
            {
                // The same three cases apply here, with the flow set ending at
                // setting_lcm_unit_Flow_Lmin instead.
                if (eUnit1 <= setting_lcm_unit_Flow_Lmin)
                {
                    if (eUnit2 <= setting_lcm_unit_Flow_Lmin)
                    {
                        eFlow = eUnit1;
                        eTemp = setting_lcm_unit_Temp_DegCelsius;
                    }
                    else if (eUnit2 <= setting_lcm_unit_Temp_DegFahrenheit)
                    {
                        eFlow = eUnit1;
                        eTemp = eUnit2;
                    }
                    else
                    {
                        eFlow = eUnit1;
                        eTemp = setting_lcm_unit_Temp_DegCelsius;
                    }
                }
                else if (eUnit1 <= setting_lcm_unit_Temp_DegFahrenheit)
                {
                    if (eUnit2 <= setting_lcm_unit_Flow_Lmin)
                    {
                        eFlow = eUnit2;
                        eTemp = eUnit1;
                    }
                    else if (eUnit2 <= setting_lcm_unit_Temp_DegFahrenheit)
                    {
                        eFlow = setting_lcm_unit_Flow_ms;
                        eTemp = eUnit1;
                    }
                    else
                    {
                        eFlow = setting_lcm_unit_Flow_ms;
                        eTemp = eUnit1;
                    }
                }
                else
                {
                    eFlow = setting_lcm_unit_Flow_ms;
                    eTemp = setting_lcm_unit_Temp_DegFahrenheit;
                }
            }
        }
        #endregion

    }
}
