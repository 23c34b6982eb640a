/*
 * Refreshes the main form's tabs and handles its port, configuration, about and DAC-point menus
 * for a device reached over Modbus. InitSelectedTab reads registers for the tab being shown and
 * fills its controls. The open and config handlers open the port or apply new settings, rebuild
 * the output-group lists, check factory unlock and flash write protection, and then call
 * InitSelectedTab to redraw the current tab. State shared across these methods includes
 * Ctrl_Profile.ctrl.portOpen, timerDisplay, FirstEntry, OutputCfg, QuantityUnit and
 * output_units_index_bypass. portOpen must already be true before InitSelectedTab runs, because
 * most of its branches do nothing while it is false.
 */
using System;
using System.Text;
using System.Windows.Forms.DataVisualization.Charting;
namespace UI01
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Chooses a branch by tab index 0 to 5; any other index does nothing. Tabs 0, 2, 3 and 5
        /// return at once when the port is closed. Tabs 1 and 4 skip their work in that case. Open
        /// branches (re)start timerDisplay, so switching tabs while connected resumes display
        /// polling. Each step reads the device directly, and a failed read usually leaves the
        /// control's previous value in place.
        /// </summary>
        private void InitSelectedTab(int SelectedIndex)
        {
            if (SelectedIndex == 0)
            {
                // Nothing on this tab is refreshed, and the timer is not started, until a port is
                // open.
                if (!Ctrl_Profile.ctrl.portOpen)
                {
                    return;
                }

                timerDisplay.Start();

                // QuantityChange is raised elsewhere. Here it is consumed once: FirstEntry goes
                // back to true and the flag is cleared, so the notice shows only once per change.
                if (QuantityChange == true)
                {
                    FirstEntry = true;
                    QuantityChange = false;
                    System.Windows.Forms.MessageBox.Show("Chart will be redraw.", "Modbus Error", System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Information);
                }

                display_quantity_unit();

                // A phyQuantity of 2 is shown as " N/A", and the OUT1 series is hidden from the
                // chart instead of plotting a channel with no quantity.
                if (OutputCfg[0].phyQuantity == 2)
                {
                    labelQuantity1.Text = " N/A";
                    chart1.Series[0].Enabled = false;
                }
                else
                {
                    // phyQuantity is the device's index. quantity_mb_idx_to_sel maps it to a
                    // position in physical_quantitys, and that one name is used for the label, the
                    // series name (prefixed "OUT1 ") and the left Y-axis title.
                    labelQuantity1.Text = Ctrl_Profile.ctrl.physical_quantitys[Ctrl_Profile.ctrl.quantity_mb_idx_to_sel(OutputCfg[0].phyQuantity)];
                    chart1.Series[0].Enabled = true;
                    chart1.Series[0].Name = "OUT1 "+ Ctrl_Profile.ctrl.physical_quantitys[Ctrl_Profile.ctrl.quantity_mb_idx_to_sel(OutputCfg[0].phyQuantity)];
                    chart1.ChartAreas[0].AxisY.Title = Ctrl_Profile.ctrl.physical_quantitys[Ctrl_Profile.ctrl.quantity_mb_idx_to_sel(OutputCfg[0].phyQuantity)];
                }

                int group_idx;
                int unit_idx;

                // Converts the channel's quantity and stored unit into combo-box positions. Only
                // unit_idx is used here; group_idx is discarded.
                output_quantity_fw_to_ui(OutputCfg[0].phyQuantity, QuantityUnit[0].Ch1_unit, out group_idx, out unit_idx);
                // The bypass flag is raised just below, before SelectedIndex changes. This thread
                // lowers it again after 500 ms. Anything that checks output_units_index_bypass[0]
                // while the combo is set by code therefore sees true. The thread is a background
                // thread, so it does not keep the process alive.
                new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                {
                    System.Threading.Thread.Sleep(500);
                    output_units_index_bypass[0] = false;
                }))
                { IsBackground = true }.Start();
                output_units_index_bypass[0] = true;
                comboBoxOutUnit1.SelectedIndex = unit_idx;

                // Same handling for OUT2, which drives chart series 1 and the secondary Y axis
                // (AxisY2) instead of the primary one.
                if (OutputCfg[1].phyQuantity == 2)
                {
                    labelQuantity2.Text = " N/A";
                    chart1.Series[1].Enabled = false;
                }
                else
                {
                    labelQuantity2.Text = Ctrl_Profile.ctrl.physical_quantitys[Ctrl_Profile.ctrl.quantity_mb_idx_to_sel(OutputCfg[1].phyQuantity)];
                    chart1.Series[1].Enabled = true;
                    chart1.Series[1].Name = "OUT2 " + Ctrl_Profile.ctrl.physical_quantitys[Ctrl_Profile.ctrl.quantity_mb_idx_to_sel(OutputCfg[1].phyQuantity)];
                    chart1.ChartAreas[0].AxisY2.Title = Ctrl_Profile.ctrl.physical_quantitys[Ctrl_Profile.ctrl.quantity_mb_idx_to_sel(OutputCfg[1].phyQuantity)];
                }
                // Both channels' units come from element 0 of QuantityUnit, through its Ch1_unit
                // and Ch2_unit fields. The same bypass-then-release pattern protects
                // comboBoxOutUnit2.
                output_quantity_fw_to_ui(OutputCfg[1].phyQuantity, QuantityUnit[0].Ch2_unit, out group_idx, out unit_idx);
                new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                {
                    System.Threading.Thread.Sleep(500);
                    output_units_index_bypass[1] = false;
                }))
                { IsBackground = true }.Start();
                output_units_index_bypass[1] = true;
                comboBoxOutUnit2.SelectedIndex = unit_idx;

                try
                {
                    // Reads two consecutive floats from register 0 of the target station. Element
                    // 0 feeds the channel 1 display and element 1 feeds channel 2.
                    float[] RegisterToRead = new float[2];
                    if (Modbus_Poll.modbus.ReadFloat(Ctrl_Profile.ctrl.unitTargetStationID,
                                                            0, 2, ref RegisterToRead))
                    {
                        display_ch1(RegisterToRead[0]);
                        display_ch2(RegisterToRead[1]);
                        timerDisplay.Start();
                    }
                    else
                    {
                        // On a failed read the port is closed, busy is cleared and portOpen is
                        // re-read from IsOpen(). The title and menu go back to the closed state,
                        // so later tab switches take the early-return path.
                        if (Ctrl_Profile.ctrl.portOpen)
                        {
                            Modbus_Poll.modbus.Close();
                            Modbus_Poll.modbus.busy = false;
                            Ctrl_Profile.ctrl.portOpen = Modbus_Poll.modbus.IsOpen();
                            this.Text = VersionCode;
                            openToolStripMenuItem.Text = "&Open";
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            /* Analog Output */
            else if (SelectedIndex == 1)
            {
                // Analog output tab. It is refreshed only while connected, but unlike tab 0 it has
                // no early return.
                if (Ctrl_Profile.ctrl.portOpen)
                {
                    timerDisplay.Start();
                    
                    // The checks that follow use OutputCfg[0].voltageOrCurrent, so the channel 1
                    // configuration is read and the UI enabled before them.
                    output1_read_config();
                    output1_ui_enable(Ctrl_Profile.ctrl.unitEnableOutput1);
                    // fw set ch1 to voltage, sync current to voltage ui
                    if (Ctrl_Profile.ctrl.unitEnableOutput1 && (OutputCfg[0].voltageOrCurrent == 0))
                    {
                        button_Curr2Volt_Enable.SetStateIdle();
                    }
                    output2_read_config();
                    // The legacy combo value mirrors OUT2's quantity. output2_ui_enable gets mode
                    // 2 when that quantity is 2 and mode 1 for every other value.
                    legacy_comboBoxQuantity[1] = OutputCfg[1].phyQuantity;
                    output2_ui_enable(legacy_comboBoxQuantity[1] == 2 ? 2 : 1, Ctrl_Profile.ctrl.unitEnableOutput2);
                    // A result of 0 makes the range controls editable. Any other result, whatever
                    // its value, locks every ch1/ch2 range control, and DipSwitchStatus records
                    // which case applied.
                    if (Ctrl_Profile.ctrl.fts_read_dipswitch_status() == 0)
                    {
                        // fts loop power enable
                        DipSwitchStatus = false;
                        // currnet to volt protection
                        if (Ctrl_Profile.ctrl.unitEnableOutput1)
                        {
                            // While the current-to-voltage toggle is active, both ch1 mode radio
                            // buttons are hidden. When output 1 is disabled, their visibility is
                            // left as it was.
                            if (button_Curr2Volt_Enable.ActiveState)
                            {
                                radioButtonVolt1.Visible = false;
                                radioButtonCurr1.Visible = false;
                            }
                            else
                            {
                                radioButtonVolt1.Visible = true;
                                radioButtonCurr1.Visible = true;
                            }
                        }
                        // ch 1
                        radioButtonVolt1.Enabled = true;
                        radioButtonCurr1.Enabled = true;
                        comboBoxAnalogRange1.Enabled = true;
                        // The ch1 alarm checkbox locks the upper and lower spans of both channels,
                        // not only channel 1.
                        if (checkBoxAlarmEnable1.Checked)
                        {
                            numericUpDownAnalogUpper1.Enabled = false;
                            numericUpDownAnalogLower1.Enabled = false;
                            numericUpDownAnalogUpper2.Enabled = false;
                            numericUpDownAnalogLower2.Enabled = false;
                        }
                        else
                        {
                            numericUpDownAnalogUpper1.Enabled = true;
                            numericUpDownAnalogLower1.Enabled = true;
                            numericUpDownAnalogUpper2.Enabled = true;
                            numericUpDownAnalogLower2.Enabled = true;
                        }
                        // ch 2
                        radioButtonVolt2.Enabled = true;
                        radioButtonCurr2.Enabled = true;
                        comboBoxAnalogRange2.Enabled = true;
                    }
                    else
                    {
                        // This branch disables every range and span control on both channels,
                        // whatever the alarm checkbox says.
                        DipSwitchStatus = true;
                        // ch 1
                        radioButtonVolt1.Enabled = false;
                        radioButtonCurr1.Enabled = false;
                        comboBoxAnalogRange1.Enabled = false;
                        numericUpDownAnalogUpper1.Enabled = false;
                        numericUpDownAnalogLower1.Enabled = false;
                        // ch 2
                        radioButtonVolt2.Enabled = false;
                        radioButtonCurr2.Enabled = false;
                        comboBoxAnalogRange2.Enabled = false;
                        numericUpDownAnalogUpper2.Enabled = false;
                        numericUpDownAnalogLower2.Enabled = false;
                    }
                }
            }
            /* Reading Compensation */
            else if (SelectedIndex == 2)
            {
                // The visibility of these fields follows the parameter toggle even with the port
                // closed, so it is set before the early return below.
                labelPP_Diameter.Visible = button_P_Parameters_Enable.ActiveState;
                labelPP_ProfileFactor.Visible = button_P_Parameters_Enable.ActiveState;
                labelFunit.Visible = button_P_Parameters_Enable.ActiveState;
                textBox_Diameter.Visible = button_P_Parameters_Enable.ActiveState;
                textBox_ProfileFactor.Visible = button_P_Parameters_Enable.ActiveState;
                textBox_Funit.Visible = button_P_Parameters_Enable.ActiveState;
                if (!Ctrl_Profile.ctrl.portOpen)
                {
                    return;
                }

                if (Ctrl_Profile.ctrl.portOpen)
                {
                    timerDisplay.Start();
                    // Temporary variable
                    ushort id = 1;
                    ushort baudrate = 0;
                    ushort property = 0;
                    ushort tempUint16 = 0;
                    float p = 1013.25f;
                    short temper = 11440;
                    // temporary all sensor registers
                    ushort[] dbus = new ushort[5];
                    // temporary read back from fts
                    float[] RegisterToRead = new float[3];

                    // 40996->chX_gain
                    float fValue = 0;
                    // Register 40996 holds one float, shown with four decimals. When the read
                    // fails, the text box keeps its old value.
                    if (Modbus_Poll.modbus.ReadSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 40996,
                                                            ref fValue))
                    {

                        textBox_SlopeK.Text = fValue.ToString("f4");
                    }
                    // Duct diameter, Funit
                    if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 41128,
                                                            5, ref dbus))
                    {
                        // Five words are read. Words 0-1 form the diameter float and words 3-4
                        // form Funit; word 2 is not used. reorderFloat decides which word of each
                        // pair is the high half. Example: with reorderFloat true, dbus[0]=0x4120
                        // and dbus[1]=0x0000 give 0x41200000, which is 10.0f.
                        uint i32Value;
                        uint p32Value;
                        if (Modbus_Poll.modbus.reorderFloat == true)
                        {
                            i32Value = dbus[0];
                            i32Value = i32Value << 16;
                            i32Value += dbus[1];
                            p32Value = dbus[3];
                            p32Value = p32Value << 16;
                            p32Value += dbus[4];
                        }
                        else
                        {
                            i32Value = dbus[1];
                            i32Value = i32Value << 16;
                            i32Value += dbus[0];
                            p32Value = dbus[4];
                            p32Value = p32Value << 16;
                            p32Value += dbus[3];
                        }
                        // GetBytes and ToSingle use the same machine byte order, so the float
                        // receives exactly the uint's bit pattern.
                        fValue = BitConverter.ToSingle(BitConverter.GetBytes(i32Value), 0);
                        textBox_Diameter.Text = fValue.ToString(); // decimal DN/um
                        // Funit
                        fValue = BitConverter.ToSingle(BitConverter.GetBytes(p32Value), 0);
                        textBox_Funit.Text = fValue.ToString(); // decimal
                    }
                    // LCD Brightness
                    if (Modbus_Poll.modbus.ReadSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 41036,
                                                           ref tempUint16))
                    {
                        // Only the low nibble is kept, and values above 10 become 0, so the
                        // control receives 0 to 10. Example: 0x00F3 gives 3, while 0x000C gives 12
                        // and is replaced by 0.
                        tempUint16 = (ushort)(tempUint16 & 0x000F);
                        if (tempUint16 > 0x0A) tempUint16 = 0x00;
                        numericUpDownBrightness.Value = tempUint16;
                    }
                    // 456->[0-3] channel 1
                    // 456->[4-7] channel 2
                    ushort reg_channelA = 0;
                    ushort reg_channelB = 0;
                    if (Modbus_Poll.modbus.ReadSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 456,
                                                           ref tempUint16))
                    {
                        reg_channelA = (ushort)(tempUint16 & 0x000F);
                        reg_channelB = (ushort)((tempUint16 >> 4) & 0x000F);
                    }
                    comboBoxDispLine1.SelectedIndex = reg_channelA;
                    comboBoxDispLine2.SelectedIndex = reg_channelB;
                    // Offsets are updated from the same two indices that were just put in the
                    // combos.
                    setting_update_offset_per_unit(reg_channelA, reg_channelB);
                    // 482 ->[0] profile factor, [1] temperature
                    if (Modbus_Poll.modbus.ReadFloat(Ctrl_Profile.ctrl.unitTargetStationID, 482, 2,
                                                        ref RegisterToRead))
                    {
                        // RegisterToRead has room for three floats, but only two are read here and
                        // two at 40976 below.
                        textBox_ProfileFactor.Text = RegisterToRead[0].ToString("f4");
                        textBox_Temper.Text = RegisterToRead[1].ToString();
                    }
                    // 40976 ->[0] RH, [1] Pressure
                    if (Modbus_Poll.modbus.ReadFloat(Ctrl_Profile.ctrl.unitTargetStationID, 40976, 2,
                                                        ref RegisterToRead))
                    {
                        textBox_RelativeHumidity.Text = RegisterToRead[0].ToString();
                        textBox_Pressure.Text = RegisterToRead[1].ToString();
                    }
                    // fts read settings - device id, baudrate, char frame
                    if(Ctrl_Profile.ctrl.fts_read_setting(ref id, ref baudrate, ref property, ref p, ref temper))
                    {
                        // On success, the baud rate and frame values are used directly as combo
                        // positions.
                        if (float.IsNaN(p)) p = 1013.25f;
                        numericUpDownDeviceID.Value = id;
                        comboBoxDeviceBaudRate.SelectedIndex = baudrate;
                        comboBoxDeviceFrameType.SelectedIndex = property;
                    }
                    else
                    {
                        // When the settings cannot be read, polling stops completely. The
                        // write-protection label is hidden, the timer stops, the port closes,
                        // FirstEntry is reset, portOpen is re-read, the title goes back to the
                        // closed state, and an error box is shown.
                        label_Flash_Write_Protection.Visible = false;
                        factory_ui_write_buttons_disable(!label_Flash_Write_Protection.Visible);

                        timerDisplay.Stop();
                        Modbus_Poll.modbus.Close();
                        Modbus_Poll.modbus.busy = false;
                        FirstEntry = true;
                        Ctrl_Profile.ctrl.portOpen = Modbus_Poll.modbus.IsOpen();
                        this.Text = VersionCode;
                        openToolStripMenuItem.Text = "&Open";
                        System.Windows.Forms.MessageBox.Show("Modbus Communication Error, Stop Polling.", "Modbus Error", System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    // Disable the device ID
                    if (Ctrl_Profile.ctrl.fts_read_dipswitch_status() == 0)
                    {
                        // The device ID is editable only when the DIP switch status is 0, the same
                        // test tab 1 uses for its range controls.
                        numericUpDownDeviceID.Enabled = true;
                    }
                    else
                    {
                        numericUpDownDeviceID.Enabled = false;
                    }
                }
            }
            /* Linerization - D Display */
            else if (SelectedIndex == 3)
            {
                // Linearization tab.
                if (!Ctrl_Profile.ctrl.portOpen)
                {
                    return;
                }

                if (Ctrl_Profile.ctrl.portOpen)
                {
                    timerDisplay.Start();
                    
                    // The table is loaded first. Channel 1's configuration is then re-read with
                    // fts_read_output_config(82, ...) so the enable decision below uses fresh
                    // values.
                    ReadInterpolationTable();

                    if (Ctrl_Profile.ctrl.fts_read_output_config(82, ref OutputCfg[0]))
                    {
                        display_quantity_unit();
                        // Table editing is allowed only when channel 1's quantity and unit are
                        // both 0. Otherwise the editors are disabled and the two notice labels
                        // appear. If the config read fails, the controls keep their previous
                        // state.
                        if ((OutputCfg[0].phyQuantity == 0) && (QuantityUnit[0].Ch1_unit == 0))
                        {
                            textBoxFLstd.Enabled = true;
                            buttonWrite_Interpolation.Enabled = true;
                            dataGridViewInterpolation.Enabled = true;
                            buttonInterpolation_Delete.Enabled = true;
                            buttonInterpolation_ClearAll.Enabled = true;

                            label_Interpolation_1.Visible = false;
                            label_Interpolation_2.Visible = false;
                        }
                        else
                        {
                            textBoxFLstd.Enabled = false;
                            buttonWrite_Interpolation.Enabled = false;
                            dataGridViewInterpolation.Enabled = false;
                            buttonInterpolation_Delete.Enabled = false;
                            buttonInterpolation_ClearAll.Enabled = false;

                            label_Interpolation_1.Visible = true;
                            label_Interpolation_2.Visible = true;
                        }
                    }
                }
            }
            else if (SelectedIndex == 4)
            {
                // Information tab. Each ReadInfo* step fills its own area, and the two registers
                // below are read directly.
                if (Ctrl_Profile.ctrl.portOpen)
                {
                    timerDisplay.Start();
                    // read System Info string
                    ReadInfoString();
                    // fw checksum
                    ReadInfoCheckSum();
                    // read calibration Date
                    ReadInfoCaliDate();
                    // read parameters
                    ReadInfoParameter();
                    // read Linear table for Ch.1 and Ch.2
                    ReadInfoCaliData();
                    // read DAC calibration data for Ch. 1 and Ch. 2
                    ReadInfoDACData();
                    // read Component ID Register
                    ushort tempUint16 = 0;
                    // Register 158 carries the component ID in bits 4-7. Example: 0x0035 shows
                    // "3". A failed read shows "N/A".
                    if (!Modbus_Poll.modbus.ReadSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 158, ref tempUint16))
                    {
                        labelCompIDValue.Text = "N/A";
                    }
                    else
                    {
                        labelCompIDValue.Text = ((tempUint16 >> 4) & 0x0F).ToString();
                    }
                    // read hw&asm version
                    tempUint16 = 0;
                    // The low byte of register 454 is the hardware version and the high byte is
                    // the assembly version, both shown in hex. Example: 0x0102 shows "2, 1".
                    if (!Modbus_Poll.modbus.ReadSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 454, ref tempUint16))
                    {
                        labelVersionHwAsm.Text = "N/A";
                    }
                    else
                    {
                        byte HwVersion = (byte)(tempUint16 & 0x00FF);
                        byte AsmVersion = (byte)(tempUint16 >> 8);
                        labelVersionHwAsm.Text = HwVersion.ToString("X") + ", " + AsmVersion.ToString("X");
                    }
                }
            }
            else if (SelectedIndex == 5)
            {
                // Factory tab, shown only after factory mode is switched on from the about box.
                if (!Ctrl_Profile.ctrl.portOpen)
                {
                    return;
                }

                ReadInfoOriginalData();

                // The temperature-compensation read handler is called directly with null sender
                // and arguments to fill its fields.
                button_Tcomp_K_read_Click(null, null);

                timerDisplay.Start();

                // The calibration buttons are reset to enabled with the text "Enable" each time
                // the tab is entered.
                buttonAnalogOutputCalibPoint.Enabled = true;
                buttonAnalogOutputCalib.Enabled = true;
                buttonAnalogOutputCalib.Text = "Enable";

                ushort[] SystemStatus = new ushort[1];
                // Bit 0 of register 158 decides which of the two manufacturing-mode buttons is
                // visible. If the read fails, nothing in this block changes.
                if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 158, 1, ref SystemStatus))
                {
                    if ((SystemStatus[0] & 0x01) == 0x01)
                    {
                        buttonSET_MNF_Mode.Visible = false;
                        buttonMNF_Done.Visible = true;
                    }
                    else
                    {
                        buttonSET_MNF_Mode.Visible = true;
                        buttonMNF_Done.Visible = false;
                    }
                    // The analog calibration group shows when either output is enabled.
                    if(Ctrl_Profile.ctrl.unitEnableOutput1 || Ctrl_Profile.ctrl.unitEnableOutput2)
                    {
                        groupBoxFatCalibAnalog.Visible = true;
                    }
                    else
                    {
                        groupBoxFatCalibAnalog.Visible = false;
                    }
                    buttonAnalogOutputCalibPoint.Visible = Ctrl_Profile.ctrl.unitEnableOutput1;
                    // The chained assignment gives both ch1 buttons the output 1 flag. The voltage
                    // button is then hidden again while current-to-voltage is active.
                    buttonCh1Volt.Visible =
                    buttonCh1Curr.Visible = Ctrl_Profile.ctrl.unitEnableOutput1;
                    if (button_Curr2Volt_Enable.ActiveState)
                        buttonCh1Volt.Visible = false;
                    buttonCh2Volt.Visible =
                    buttonCh2Curr.Visible = Ctrl_Profile.ctrl.factoryCalibDacOut2Enabled;
                    buttonCh3Pulse.Visible = Ctrl_Profile.ctrl.factoryCalibPulseEnabled;
                    // Output 1 takes precedence for the prompt. With neither output enabled, the
                    // prompt keeps its previous text.
                    if (Ctrl_Profile.ctrl.unitEnableOutput1 == true)
                    {
                        labelAnalogOutput.Text = "PLEASE INPUT CH1 VOLTAGE =";
                        labelAnalogOutputUnit.Text = "V";
                    }
                    else if (Ctrl_Profile.ctrl.unitEnableOutput2 == true)
                    {
                        labelAnalogOutput.Text = "PLEASE INPUT PULSE FREQ =";
                        labelAnalogOutputUnit.Text = "Hz";
                    }
                    button_Curr2Volt_Enable.Visible = Ctrl_Profile.ctrl.unitEnableOutput1;
                }
                
                // The offset starts at 0 and is rounded to one decimal only after a successful
                // read: multiply by 10, round, divide by 10. Math.Round rounds halves to even, so
                // 0.26 gives 0.3 but 0.25 gives 2.5, then 2, then 0.2.
                factory_flow_offset = 0;
                if (Modbus_Poll.modbus.ReadSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID,
                         446, ref factory_flow_offset))
                {
                    factory_flow_offset *= 10;
                    factory_flow_offset = (float)Math.Round(factory_flow_offset);
                    factory_flow_offset /= 10;
                }
                
                // Register 160 is read into the same SystemStatus array. Bit 0x2000 drives write
                // protection, bit 0x0400 shows the temperature-compensation group and bit 0x0800
                // sets its toggle. A failed read zeroes the word, which also hides that group.
                if (Ctrl_Profile.ctrl.unitFlashWriteProtectionSupport)
                {
                    button_Flash_Write_Protection_User.Visible =
                    button_Flash_Write_Protection.Visible = true;
                    if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 160, 1,
                                        ref SystemStatus))
                    {
                        button_Flash_Write_Protection.ActiveState =
                                  (SystemStatus[0] & 0x2000) != 0;
                    }
                    else
                    {
                        button_Flash_Write_Protection.ActiveState = false;
                        SystemStatus[0] = 0;
                    }
                    // The label's visibility and the user-side button both follow the factory
                    // button's state, and the write buttons are then disabled to match.
                    label_Flash_Write_Protection.Visible =
                        button_Flash_Write_Protection_User.ActiveState =
                        button_Flash_Write_Protection.ActiveState;
                    factory_ui_write_buttons_disable(!label_Flash_Write_Protection.Visible);

                    if ((SystemStatus[0] & 0x0400) == 0)
                    {
                        groupBoxFatTempComp.Visible = false;
                        label_FlowOffset_Notice.Visible = false;
                    }
                    else
                    {
                        groupBoxFatTempComp.Visible = true;

                        if ((SystemStatus[0] & 0x0800) == 0)
                        {
                            button_Tcomp_Enable.SetStateIdle();
                        }
                        else
                        {
                            button_Tcomp_Enable.SetStateActive();

                            // The offset notice appears only when compensation is active and the
                            // rounded offset is more than 0.01 away from zero.
                            if (Math.Abs(factory_flow_offset) > 0.01)
                                label_FlowOffset_Notice.Visible = true;
                            else
                                label_FlowOffset_Notice.Visible = false;
                        }
                    }
                }
                else
                {
                    // Without protection support, both buttons are hidden. The label and the
                    // temperature group are left unchanged.
                    button_Flash_Write_Protection_User.Visible = 
                    button_Flash_Write_Protection.Visible = false;
                }
            }
        }

        /// <summary>
        /// Hands the open/close menu item to FormInterface through objectTemp and shows the dialog
        /// modally. After it closes, if the port is open, the form is rebuilt much like after
        /// opening: group lists, unlock state, serial station ID, write protection, output configs
        /// and the current tab. The status always ends as "Ready".
        /// </summary>
        private void configToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Ctrl_Profile.ctrl.objectTemp = this.openToolStripMenuItem;
            FormInterface configForm = new FormInterface();

            configForm.ShowDialog(this);

            if (Modbus_Poll.modbus.IsOpen())
            {
                // The groups are rebuilt from output_groups for both outputs. The board
                // temperature and CTA voltage entries are removed unless factory mode or
                // quantity-extended mode is on.
                output_quantity_init();
                comboBoxOutGroup1.Items.Clear();
                comboBoxOutGroup2.Items.Clear();
                foreach (string groupName in output_groups)
                {
                    comboBoxOutGroup1.Items.Add(groupName);
                    comboBoxOutGroup2.Items.Add(groupName);
                }
                if (!(Ctrl_Profile.ctrl.factoryModeEnabled || Ctrl_Profile.ctrl.factoryQuantityExMode))
                {
                    comboBoxOutGroup1.Items.Remove("Board Temperature");
                    comboBoxOutGroup1.Items.Remove("CTA Voltage");
                    comboBoxOutGroup2.Items.Remove("Board Temperature");
                    comboBoxOutGroup2.Items.Remove("CTA Voltage");
                }

                // After a successful factory unlock, the title gains the station number and "*".
                // Span controls get 0 or 1 decimals. fw_version_register_patch is called only in
                // the 0-decimal case.
                if (Ctrl_Profile.ctrl.fts_factory_unlock())
                {
                    this.Text = VersionCode + "  Station " + Ctrl_Profile.ctrl.unitTargetStationID.ToString() + "*";
                    if (!Ctrl_Profile.ctrl.unitDecimalSpanEnable)
                    {
                        numericUpDownAnalogLower1.DecimalPlaces = 0;
                        numericUpDownAnalogUpper1.DecimalPlaces = 0;
                        numericUpDownAnalogLower2.DecimalPlaces = 0;
                        numericUpDownAnalogUpper2.DecimalPlaces = 0;
                        Ctrl_Profile.ctrl.fw_version_register_patch();
                    }
                    else
                    {
                        numericUpDownAnalogLower1.DecimalPlaces = 1;
                        numericUpDownAnalogUpper1.DecimalPlaces = 1;
                        numericUpDownAnalogLower2.DecimalPlaces = 1;
                        numericUpDownAnalogUpper2.DecimalPlaces = 1;
                    }
                }

                // Twelve registers from 48 give 24 bytes, low byte first per register. The scan
                // stops at the first zero byte, and strLength counts the bytes up to and including
                // it. The two characters just before that zero are parsed as the station number.
                // Example: "AB12" followed by 0 stops at byte 4, so strLength is 5 and bytes 2-3
                // ("12") give 12. Without a zero byte, bytes 21-22 are used.
                ushort[] tempUInt16 = new ushort[12];
                if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID,
                    48, (ushort)tempUInt16.Length, ref tempUInt16))
                {
                    byte[] tempByte = new byte[tempUInt16.Length * 2];
                    int strLength = tempUInt16.Length * 2;
                    for (int i = 0; i < tempUInt16.Length; i++)
                    {
                        tempByte[2 * i] = (byte)tempUInt16[i];
                        tempByte[2 * i + 1] = (byte)(tempUInt16[i] >> 8);
                        if (tempByte[2 * i] == 0)
                        {
                            strLength = 2 * i + 1;
                            break;
                        }
                        if (tempByte[2 * i + 1] == 0)
                        {
                            strLength = 2 * i + 2;
                            break;
                        }
                    }

                    Ctrl_Profile.ctrl.serialStationID = System.Convert.ToByte(Encoding.ASCII.GetString(tempByte, strLength - 3, 2));
                }

                if (Ctrl_Profile.ctrl.unitFlashWriteProtectionSupport)
                {
                    button_Flash_Write_Protection_User.Visible =
                    button_Flash_Write_Protection.Visible = true;
                    // This read reuses the 12-word buffer for one register. Bit 0x2000 means flash
                    // is write-protected, which shows the label, disables the write buttons and
                    // shows a notice.
                    if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 160, 1,
                                        ref tempUInt16))
                    {
                        button_Flash_Write_Protection.ActiveState =
                                  (tempUInt16[0] & 0x2000) != 0;
                        if (button_Flash_Write_Protection.ActiveState)
                        {
                            label_Flash_Write_Protection.Visible = true;
                            factory_ui_write_buttons_disable(!label_Flash_Write_Protection.Visible);
                            System.Windows.Forms.MessageBox.Show("FLASH UNDER WRITE PROTECTION!", "Modbus Status", System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        button_Flash_Write_Protection.ActiveState = false;
                    }
                    label_Flash_Write_Protection.Visible =
                    button_Flash_Write_Protection.ActiveState;
                }
                else
                {
                    label_Flash_Write_Protection.Visible = false;
                    button_Flash_Write_Protection_User.Visible = 
                    button_Flash_Write_Protection.Visible = false;
                }
                // The user-side button mirrors the factory button, and the write buttons are set
                // once more from the final label state.
                button_Flash_Write_Protection_User.ActiveState =
                button_Flash_Write_Protection.ActiveState;
                factory_ui_write_buttons_disable(!label_Flash_Write_Protection.Visible);


                // The output configurations are read before the tab refresh, so InitSelectedTab
                // sees the new settings.
                display_quantity_unit();
                output1_read_config();
                output2_read_config();
                InitSelectedTab(tabControlMain.SelectedIndex);
            }
            else
            {
                this.Text = VersionCode;
            }
            Ctrl_Profile.ctrl.ctrlStatus = "Ready";
            updateStatusLabel();
        }

        /// <summary>
        /// Toggles the connection. Closing hides the protection label and updates the write
        /// buttons. If Close reports failure, the current tab is refreshed instead. Opening uses
        /// the profile's port settings. Both paths then meet in a shared tail that runs only when
        /// the port is actually open.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (Ctrl_Profile.ctrl.portOpen)
            {
                label_Flash_Write_Protection.Visible = false;
                factory_ui_write_buttons_disable(!label_Flash_Write_Protection.Visible);

                if (!Modbus_Poll.modbus.Close())
                {
                    InitSelectedTab(tabControlMain.SelectedIndex);
                }
                else
                {
                    openToolStripMenuItem.Text = "&Open";
                    timerDisplay.Stop();
                    FirstEntry = true;
                    Modbus_Poll.modbus.busy = false;
                    // An active log is ended when the port closes, so the log file is closed along
                    // with it.
                    if (LogEnable == true)
                    {
                        LogEnable = false;
                        plot_logger_close_file();
                    }
                }
            }
            else
            {
                // The port opens with 8 data bits and the profile's parity, stop bits, timeouts,
                // retry count and RS-485 flag. On failure, state is reset and the method returns
                // before the title, tab refresh or "Open Port" status.
                if (!Modbus_Poll.modbus.Open(Ctrl_Profile.ctrl.portName, Ctrl_Profile.ctrl.portRate, 8, Ctrl_Profile.ctrl.portParity, Ctrl_Profile.ctrl.portStopBits,
                                                Ctrl_Profile.ctrl.portReadTimeout, Ctrl_Profile.ctrl.portWriteTimeout, Ctrl_Profile.ctrl.portMaxTrial, Ctrl_Profile.ctrl.port485))
                {
                    timerDisplay.Stop();
                    Modbus_Poll.modbus.busy = false;
                    FirstEntry = true;
                    Ctrl_Profile.ctrl.portOpen = Modbus_Poll.modbus.IsOpen();
                    updateStatusLabel();
                    return;
                }

                output_quantity_init();
                comboBoxOutGroup1.Items.Clear();
                comboBoxOutGroup2.Items.Clear();
                foreach (string groupName in output_groups)
                {
                    comboBoxOutGroup1.Items.Add(groupName);
                    comboBoxOutGroup2.Items.Add(groupName);
                }
                if (!(Ctrl_Profile.ctrl.factoryModeEnabled || Ctrl_Profile.ctrl.factoryQuantityExMode))
                {
                    comboBoxOutGroup1.Items.Remove("Board Temperature");
                    comboBoxOutGroup1.Items.Remove("CTA Voltage");
                    comboBoxOutGroup2.Items.Remove("Board Temperature");
                    comboBoxOutGroup2.Items.Remove("CTA Voltage");
                }

                // Station ID checking follows the profile's RS-485 setting.
                Modbus_Poll.modbus.CheckStationID = Ctrl_Profile.ctrl.port485;

                openToolStripMenuItem.Text = "Cl&ose";
            }

            if (Modbus_Poll.modbus.IsOpen())
            {
                if (Ctrl_Profile.ctrl.fts_factory_unlock())
                {
                    this.Text = VersionCode + "  Station " + Ctrl_Profile.ctrl.unitTargetStationID.ToString() + "*";
                    if (!Ctrl_Profile.ctrl.unitDecimalSpanEnable)
                    {
                        numericUpDownAnalogLower1.DecimalPlaces = 0;
                        numericUpDownAnalogUpper1.DecimalPlaces = 0;
                        numericUpDownAnalogLower2.DecimalPlaces = 0;
                        numericUpDownAnalogUpper2.DecimalPlaces = 0;
                        Ctrl_Profile.ctrl.fw_version_register_patch();
                    }
                    else
                    {
                        numericUpDownAnalogLower1.DecimalPlaces = 1;
                        numericUpDownAnalogUpper1.DecimalPlaces = 1;
                        numericUpDownAnalogLower2.DecimalPlaces = 1;
                        numericUpDownAnalogUpper2.DecimalPlaces = 1;
                    }
                }
                // The log button text is restored from LogEnable.
                buttonLog.Text = "Log (" + ((LogEnable) ? "ON" : "OFF") + ")";
                // portOpen must be true before InitSelectedTab, because most tab branches return
                // at once while it is false.
                Ctrl_Profile.ctrl.portOpen = Modbus_Poll.modbus.IsOpen();
                output1_read_config();
                output2_read_config();
                InitSelectedTab(tabControlMain.SelectedIndex);
                
                // The same write-protection check as after configuration, read with a one-word
                // buffer.
                if (Ctrl_Profile.ctrl.unitFlashWriteProtectionSupport)
                {
                    button_Flash_Write_Protection_User.Visible =
                    button_Flash_Write_Protection.Visible = true;
                    ushort[] tempUInt16 = new ushort[1];
                    if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 160, 1,
                                        ref tempUInt16))
                    {
                        button_Flash_Write_Protection.ActiveState =
                                  (tempUInt16[0] & 0x2000) != 0;
                        if (button_Flash_Write_Protection.ActiveState)
                        {
                            label_Flash_Write_Protection.Visible = true;
                            factory_ui_write_buttons_disable(!label_Flash_Write_Protection.Visible);
                            System.Windows.Forms.MessageBox.Show("FLASH UNDER WRITE PROTECTION!", "Modbus Status", System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        button_Flash_Write_Protection.ActiveState = false;
                    }
                    label_Flash_Write_Protection.Visible =
                    button_Flash_Write_Protection.ActiveState;
                }
                else
                {
                    label_Flash_Write_Protection.Visible = false;
                    button_Flash_Write_Protection_User.Visible = 
                    button_Flash_Write_Protection.Visible = false;
                }
                button_Flash_Write_Protection_User.ActiveState =
                button_Flash_Write_Protection.ActiveState;
                factory_ui_write_buttons_disable(!label_Flash_Write_Protection.Visible);
            }
            else
            {
                this.Text = VersionCode;
            }

            // The status and portOpen are updated after both open and close. portOpen is re-read
            // last so it matches the final port state.
            Ctrl_Profile.ctrl.ctrlStatus = "Open Port";
            updateStatusLabel();
            Ctrl_Profile.ctrl.portOpen = Modbus_Poll.modbus.IsOpen();
        }

        /// <summary>
        /// Shows the about box. If factory mode has been enabled and the form is not yet in factory
        /// mode, it adds the factory tab, shows the factory-only fields and refills the group lists
        /// without removing any entries. bFactoryMode makes this happen once, so the tab and menu
        /// item are never added twice.
        /// </summary>
        private void aaboutToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            UI05.AboutBox frmAboutBox = new UI05.AboutBox();
            frmAboutBox.ShowDialog();
            if (bFactoryMode == false && Ctrl_Profile.ctrl.factoryModeEnabled)
            {
                tabControlMain.Controls.Add(this.tabPageFactory);
                bFactoryMode = true;
                buttonInfo_Write.Visible = true;
                buttonInfo_Open.Visible = true;
                labelInfo_DAC_Title.Visible = true;
                labelInfo_Volt_Title.Visible = true;
                labelInfo_Curr_Title.Visible = true;
                labelInfo_OUT1_Title.Visible = true;
                labelInfo_OUT2_Title.Visible = true;
                labelInfo_OUT1_Voltage.Visible = true;
                labelInfo_OUT1_Current.Visible = true;
                labelInfo_OUT2_Voltage.Visible = true;
                labelFunit.Visible = true;
                textBox_Funit.Visible = true;
                label_SlopK.Visible = true;
                textBox_SlopeK.Visible = true;
                // compatible
                labelCompIDLabel.Visible = true;
                labelCompIDValue.Visible = true;
                labelHwAsmVersion.Visible = true;
                labelVersionHwAsm.Visible = true;
                comboBoxOutGroup1.Items.Clear();
                comboBoxOutGroup2.Items.Clear();
                foreach (string groupName in output_groups)
                {
                    comboBoxOutGroup1.Items.Add(groupName);
                    comboBoxOutGroup2.Items.Add(groupName);
                }

                InitSelectedTab(tabControlMain.SelectedIndex);

                // Adds the DAC calibration points item to the File menu, wired to
                // Menu_Set_DAC_Points_ClickHandler.
                System.Windows.Forms.ToolStripMenuItem dynamicMenu = new System.Windows.Forms.ToolStripMenuItem();
                dynamicMenu.Name = "dynamicItem";
                dynamicMenu.Tag = "Specify DAC Calibration Points";
                dynamicMenu.Text = "Set DAC Calib Points";
                dynamicMenu.Click += new EventHandler(Menu_Set_DAC_Points_ClickHandler);
                this.fileToolStripMenuItem.DropDownItems.Add(dynamicMenu);
            }
        }
        private void ExitToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// While connected, display polling is paused and the title drops the station number while
        /// the SetDAC dialog is open. Both are restored after the dialog closes if the port is
        /// still open.
        /// </summary>
        private void Menu_Set_DAC_Points_ClickHandler(object sender, System.EventArgs e)
        {
            if (Ctrl_Profile.ctrl.portOpen)
            {
                timerDisplay.Stop();
                this.Text = VersionCode;
            }
            UI05.Calib.SetDAC frmSetDAC = new UI05.Calib.SetDAC();
            frmSetDAC.ShowDialog();
            if (Ctrl_Profile.ctrl.portOpen)
            {
                timerDisplay.Start();
                this.Text = VersionCode + "  Station " + Ctrl_Profile.ctrl.unitTargetStationID.ToString() + "*";
            }

        }

    }
}
