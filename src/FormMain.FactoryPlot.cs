/*
 * Factory-tab handlers and chart plumbing for the main form, all going through the shared
 * Ctrl_Profile.ctrl and Modbus_Poll.modbus objects. Most button handlers unlock the device, write
 * holding registers or send factory command codes, and then set ctrlStatus and modbusStatus before
 * updateStatusLabel shows the outcome. The flash write-protection toggles send a lock or unlock
 * code, then run a ten-step countdown on timerReboot that keeps the form disabled until
 * timerReboot_Tick re-unlocks and restores it. The chart half sets the zoom from the trackbars,
 * caps the points in both series, and writes averaged CSV rows through plot_logger_sw. When a file
 * holds PLOT_DATA_POINTS_MAXIMUM rows, logging moves on to a numbered follow-on file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace UI01 {
    public partial class FormMain : Form {
        /// <summary>
        /// Each step runs only if the one before it succeeded: factory unlock, then 1 written to
        /// register 158, then command 0x0501. The first failing step picks the status text.
        /// Whatever the result, the target station is then switched and the title is updated.
        /// </summary>
        private void buttonSET_MNF_Mode_Click(object sender, EventArgs e) {
            if (Ctrl_Profile.ctrl.fts_factory_unlock()) {
                if (Modbus_Poll.modbus.WriteSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 158, 0x1)) {
                    // The no-response variant is used for 0x0501. A true result is the only way
                    // the MNF Done button replaces the Set button.
                    bool ans = Ctrl_Profile.ctrl.fts_factory_command_noResponse(0x0501, 1);
                    if (ans) {
                        Ctrl_Profile.ctrl.ctrlStatus = "Set Manufacturing Mode OK";
                        Modbus_Poll.modbus.modbusStatus = " ";
                        buttonSET_MNF_Mode.Visible = false;
                        buttonMNF_Done.Visible = true;
                    } else {
                        Ctrl_Profile.ctrl.ctrlStatus = "Set Manufacturing Mode Command FAIL";
                        Modbus_Poll.modbus.modbusStatus = " ";
                    }
                } else {
                    Ctrl_Profile.ctrl.ctrlStatus = "Set Manufacturing Mode FAIL";
                    Modbus_Poll.modbus.modbusStatus = " ";
                }
            } else {
                Ctrl_Profile.ctrl.ctrlStatus = "Unlock Modbus Registers FAIL";
                Modbus_Poll.modbus.modbusStatus = " ";
            }
            // The status label is refreshed before the station switch below, so it shows the
            // result for the station the commands were actually sent to.
            updateStatusLabel();
            // Switch to target station id
            Ctrl_Profile.ctrl.unitTargetStationID = Ctrl_Profile.ctrl.serialStationID;
            this.Text = VersionCode + "  Station " + Ctrl_Profile.ctrl.unitTargetStationID.ToString() + "*";
        }
        /// <summary>
        /// Writes the current date to the two registers at 636, then runs backup commands 0x0404
        /// and 0x0604. A failed date write skips both commands.
        /// </summary>
        private void buttonAll_Backup_Click(object sender, EventArgs e) {
            ushort[] cd_Datas = new ushort[2];
            System.DateTime cd = System.DateTime.Now;

            cd_Datas[0] = (ushort)cd.Year;
            // The month goes in the high byte and the day (at most 31, so it fits in 8 bits) in
            // the low byte. For example, month 12 and day 5 give (12 << 8) + 5 = 0x0C05.
            cd_Datas[1] = (ushort)((cd.Month << 8) + cd.Day);
            if (Modbus_Poll.modbus.WriteUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 636, (ushort)cd_Datas.Length, cd_Datas)) {
                // The && short-circuits, so 0x0604 is sent only after 0x0404 reports success.
                if (Ctrl_Profile.ctrl.fts_factory_command(0x0404, 1) && Ctrl_Profile.ctrl.fts_factory_command(0x0604, 1)) {
                    Ctrl_Profile.ctrl.ctrlStatus = "Backup Database OK";
                    Modbus_Poll.modbus.modbusStatus = " ";
                } else {
                    Ctrl_Profile.ctrl.ctrlStatus = "Backup Database FAIL";
                    Modbus_Poll.modbus.modbusStatus = " ";
                }
            } else {
                Ctrl_Profile.ctrl.ctrlStatus = "Write Calib Date Failed";
            }
            updateStatusLabel();
        }

        /// <summary>
        /// Sends recall commands 0x0405 and 0x0605 and reloads the data grid from the device. It
        /// then sends 0x0406 without waiting for a reply; case 0 of button_Re_Operation_Click sends
        /// the same code.
        /// </summary>
        private void buttonAll_Recall_Click(object sender, EventArgs e) {
            if (Ctrl_Profile.ctrl.fts_factory_command(0x0405, 1) && Ctrl_Profile.ctrl.fts_factory_command(0x0605, 1)) {
                // The grid is reread before 0x0406 is sent, so it shows the recalled values even
                // if that last command fails.
                ReadInfoOriginalData();
                if (Ctrl_Profile.ctrl.fts_factory_command_noResponse(0x0406, 1)) {
                    Ctrl_Profile.ctrl.ctrlStatus = "Recall Database OK";
                    Modbus_Poll.modbus.modbusStatus = " ";
                } else {
                    // Unlike the other branches, this one leaves modbusStatus untouched, so any
                    // message the Modbus layer set stays next to the failure text.
                    Ctrl_Profile.ctrl.ctrlStatus = "Recall Database FAIL";
                }
            } else {
                Ctrl_Profile.ctrl.ctrlStatus = "Recall Database FAIL";
                Modbus_Poll.modbus.modbusStatus = " ";
            }
            updateStatusLabel();
        }

        /// <summary>
        /// The button has two states. State 0 fills the prompt fields and starts the upper-point
        /// linear calibration. Any other state writes a fixed four-value block to register 134 and
        /// zero to register 41140, and shows a message box if either write fails.
        /// </summary>
        private void button_Upper_Point_Click(object sender, EventArgs e) {
            // An active DAC calibration is ended before any temperature step, by calling
            // FactoryDacButtonControl(-1) and clearing the flag. This also happens when the port
            // is closed and the method returns right after.
            if (Ctrl_Profile.ctrl.factoryCalibDacEnabled) {
                FactoryDacButtonControl(-1);
                Ctrl_Profile.ctrl.factoryCalibDacEnabled = false;
            }
            if (!Modbus_Poll.modbus.IsOpen()) return;
            ushort[] pt1000_equ;
            if (button_Upper_Point.StateIndex == 0) {
                Ctrl_Profile.ctrl.calInputTitle = "Place make sure the probe at the Upper reference temperature";
                Ctrl_Profile.ctrl.calInputQuantity[0] = "Input high reference temperature";
                Ctrl_Profile.ctrl.calInputQuantityUnit[0] = "°C";
                Ctrl_Profile.ctrl.calInputQuantity[1] = "";
                // The second argument is true for the upper point; button_Lower_Point_Click passes
                // false and is otherwise the same.
                Ctrl_Profile.ctrl.calib_temperature_linear(this, true);
                updateStatusLabel();
            } else {
                pt1000_equ = new ushort[4] {
                38556,
                19981,
                1000,
                0
            };
                // The || short-circuits, so register 41140 is not written if the four-register
                // write at 134 fails. One message box covers either failure.
                if (!Modbus_Poll.modbus.WriteUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 134, 4, pt1000_equ) ||
                        !Modbus_Poll.modbus.WriteSingleInt16(Ctrl_Profile.ctrl.unitTargetStationID, 41140, 0)) {
                    MessageBox.Show("Modbus Communication Error, Reset PT1000 EQU Faulure.", "Modbus Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Mirrors button_Upper_Point_Click, with low-reference prompts and
        /// calib_temperature_linear(this, false). Its non-zero state writes the same four values to
        /// 134 and zero to 41140.
        /// </summary>
        private void button_Lower_Point_Click(object sender, EventArgs e) {
            if (Ctrl_Profile.ctrl.factoryCalibDacEnabled) {
                FactoryDacButtonControl(-1);
                Ctrl_Profile.ctrl.factoryCalibDacEnabled = false;
            }
            if (!Modbus_Poll.modbus.IsOpen()) return;
            ushort[] pt1000_equ;
            if (button_Lower_Point.StateIndex == 0) {
                Ctrl_Profile.ctrl.calInputTitle = "Place make sure the probe at the Lower reference temperature";
                Ctrl_Profile.ctrl.calInputQuantity[0] = "Input low reference temperature";
                Ctrl_Profile.ctrl.calInputQuantityUnit[0] = "°C";
                Ctrl_Profile.ctrl.calInputQuantity[1] = "";
                Ctrl_Profile.ctrl.calib_temperature_linear(this, false);
                updateStatusLabel();
            } else {
                pt1000_equ = new ushort[4] {
                38556,
                19981,
                1000,
                0
            };

                if (!Modbus_Poll.modbus.WriteUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 134, 4, pt1000_equ) ||
                        !Modbus_Poll.modbus.WriteSingleInt16(Ctrl_Profile.ctrl.unitTargetStationID, 41140, 0)) {
                    MessageBox.Show("Modbus Communication Error, Reset PT1000 EQU Faulure.", "Modbus Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Single-point offset version: state 0 prompts for one reference temperature and calls
        /// calib_temperature_offset. The other state resets only register 41140 to zero and leaves
        /// register 134 as it is.
        /// </summary>
        private void button_Offset_Point_Click(object sender, EventArgs e) {
            if (Ctrl_Profile.ctrl.factoryCalibDacEnabled) {
                FactoryDacButtonControl(-1);
                Ctrl_Profile.ctrl.factoryCalibDacEnabled = false;
            }
            if (!Modbus_Poll.modbus.IsOpen()) return;
            if (button_Offset_Point.StateIndex == 0) {
                Ctrl_Profile.ctrl.calInputTitle = "Place make sure the probe at the reference temperature";
                Ctrl_Profile.ctrl.calInputQuantity[0] = "Input reference temperature";
                Ctrl_Profile.ctrl.calInputQuantityUnit[0] = "°C";
                Ctrl_Profile.ctrl.calInputQuantity[1] = "";
                Ctrl_Profile.ctrl.calib_temperature_offset(this);
                updateStatusLabel();
            } else {
                if (!Modbus_Poll.modbus.WriteSingleInt16(Ctrl_Profile.ctrl.unitTargetStationID, 41140, 0)) {
                    MessageBox.Show("Modbus Communication Error, Reset PT1000 ZERO Faulure.", "Modbus Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
        }

        /// <summary>
        /// Converts the two columns of OriginalDataGrid into one block of 2 × OriginalDataGroup
        /// registers at 232. All of column 0 comes first, then all of column 1. If the factory
        /// unlock fails, nothing is written and the status is not updated.
        /// </summary>
        private void button_Write_Data_Click(object sender, EventArgs e) {
            if (Ctrl_Profile.ctrl.fts_factory_unlock()) {
                // With OriginalDataGroup = N, index i holds row i of column 0 and index N + i
                // holds row i of column 1, because ctr keeps counting across both passes of cc.
                ushort[] wrdata_d = new ushort[OriginalDataGroup * 2];
                int ctr = 0;
                try {
                    for (int cc = 0; cc < 2; cc++) {
                        for (int i = 0; i < OriginalDataGroup; i++) {
                            if (cc == 0) {
                                // An empty cell is sent as 0. The (string) cast throws for a cell
                                // holding another type, and that exception is handled by the catch
                                // below.
                                if ((string)OriginalDataGrid.Rows[i].Cells[cc].Value == "") {
                                    wrdata_d[ctr] = 0;
                                } else {
                                    // Column 0 is scaled by 1000 and rounded half up. For example,
                                    // 1.2345 gives (12345 + 5) / 10 = 1235, and the ushort cast
                                    // drops any fraction left over.
                                    wrdata_d[ctr] = (ushort)((Convert.ToSingle(OriginalDataGrid.Rows[i].Cells[cc].Value) * 10000 + 5) / 10);
                                }
                            } else {
                                if ((string)OriginalDataGrid.Rows[i].Cells[cc].Value == "") {
                                    wrdata_d[ctr] = 0;
                                } else {
                                    // Column 1 is scaled by 100 with the same rounding. For
                                    // example, 2.345 gives (2345 + 5) / 10 = 235.
                                    wrdata_d[ctr] = (ushort)((Convert.ToSingle(OriginalDataGrid.Rows[i].Cells[cc].Value) * 1000 + 5) / 10);
                                }
                            }
                            ++ctr;
                        }
                    }
                } catch (Exception) {
                    // A cell that cannot be parsed aborts the whole write. No register is sent, so
                    // the device never receives a partly converted block.
                    Modbus_Poll.modbus.modbusStatus = "";
                    Ctrl_Profile.ctrl.ctrlStatus = "Invalid Calib Data";
                    updateStatusLabel();
                    return;
                }
                if (Modbus_Poll.modbus.WriteUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 232, (ushort)wrdata_d.Length, wrdata_d)) {
                    Ctrl_Profile.ctrl.ctrlStatus = "Write Flow Data OK";
                } else {
                    Ctrl_Profile.ctrl.ctrlStatus = "Write Flow Data FAIL";
                }
                updateStatusLabel();
            }
        }

        /// <summary>
        /// The action depends on the multi-state button's StateIndex: 0 recalibrates, 1 zeroes
        /// register 444, and 2 writes a typed value to 444. Nothing happens, not even a status
        /// refresh, while the port is closed.
        /// </summary>
        private void button_Re_Operation_Click(object sender, EventArgs e) {
            if (Modbus_Poll.modbus.IsOpen()) {
                switch (button_Re_Operation.StateIndex) {
                    case 0:
                        if (Ctrl_Profile.ctrl.fts_factory_command_noResponse(0x0406, 1)) {
                            Ctrl_Profile.ctrl.ctrlStatus = "Re Calibration OK";
                            Modbus_Poll.modbus.modbusStatus = " ";
                        } else {
                            Ctrl_Profile.ctrl.ctrlStatus = "Re Calibration FAIL";
                            Modbus_Poll.modbus.modbusStatus = " ";
                        }
                        break;
                    case 1:
                        // If the unlock fails in this case or in case 2, no status text is set, so
                        // updateStatusLabel shows whatever status was there before.
                        if (Ctrl_Profile.ctrl.fts_factory_unlock()) {
                            if (Modbus_Poll.modbus.WriteSingleInt16(Ctrl_Profile.ctrl.unitTargetStationID, 444, 0)) {
                                Ctrl_Profile.ctrl.ctrlStatus = "Reset Max Flow Velocity OK";
                                Modbus_Poll.modbus.modbusStatus = " ";
                            } else {
                                Ctrl_Profile.ctrl.ctrlStatus = "Reset Max Flow Velocity FAIL";
                                Modbus_Poll.modbus.modbusStatus = " ";
                            }
                        }
                        break;
                    case 2: // Set Max Flow Velocity
                        // The max-flow value is accepted only while groupBoxFatTempComp is
                        // visible. It is read from textBox_Tcomp_K, the same box the compensation
                        // K handlers use.
                        if (groupBoxFatTempComp.Visible) {
                            float value;
                            // The bounds are half a unit beyond the short range, so any value that
                            // passes still rounds into short. For example, -32768.4 passes and
                            // becomes -32768, while 32767.5 fails.
                            if (float.TryParse(textBox_Tcomp_K.Text, out value) && value > short.MinValue - 0.5 && value < short.MaxValue + 0.5) {
                                // Convert.ToInt16 on a float rounds to the nearest integer, with
                                // ties going to the even one. So 12.5 becomes 12 and 13.5 becomes
                                // 14.
                                short max_flow = Convert.ToInt16(value);
                                if (Ctrl_Profile.ctrl.fts_factory_unlock()) {
                                    if (Modbus_Poll.modbus.WriteSingleInt16(Ctrl_Profile.ctrl.unitTargetStationID, 444, max_flow)) {
                                        Ctrl_Profile.ctrl.ctrlStatus = "Set Max Flow Velocity OK";
                                        Modbus_Poll.modbus.modbusStatus = " ";
                                    } else {
                                        Ctrl_Profile.ctrl.ctrlStatus = "Set Max Flow Velocity FAIL";
                                        Modbus_Poll.modbus.modbusStatus = " ";
                                    }
                                }
                            } else {
                                Ctrl_Profile.ctrl.ctrlStatus = "Invalid Max Flow Velocity";
                                Modbus_Poll.modbus.modbusStatus = " ";
                            }
                        } else {
                            Ctrl_Profile.ctrl.ctrlStatus = "Function Is Not Support";
                            Modbus_Poll.modbus.modbusStatus = " ";
                            MessageBox.Show("Function is not support.", "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        break;
                }
                updateStatusLabel();
            }
        }

        /// <summary>
        /// Sends command 0x0302 with the unlock code when the button's ActiveState is false and
        /// with the lock code when it is true. On success it starts the restart countdown. If a
        /// command fails, ActiveState is forced false.
        /// </summary>
        private void button_Flash_Write_Protection_Click(object sender, EventArgs e) {
            if (Modbus_Poll.modbus.IsOpen()) {
                bool need_reboot = false;
                if (!button_Flash_Write_Protection.ActiveState) {
                    if (Ctrl_Profile.ctrl.fts_factory_command(0x0302, 0x8485)) { //Unlock
                        need_reboot = true;
                    } else {
                        button_Flash_Write_Protection.ActiveState = false;
                    }
                } else {
                    if (Ctrl_Profile.ctrl.fts_factory_command(0x0302, 0xDBCA)) { //lock
                        need_reboot = true;
                    } else {
                        button_Flash_Write_Protection.ActiveState = false;
                    }
                }
                // The label mirrors the button. Its visibility is what enables or disables the
                // factory write controls at the end of this method.
                label_Flash_Write_Protection.Visible = button_Flash_Write_Protection.ActiveState;
                if (need_reboot) {
                    // The "*" suffix is dropped for the countdown. timerReboot_Tick puts it back
                    // once the UI is re-enabled.
                    this.Text = VersionCode + "  Station " + Ctrl_Profile.ctrl.unitTargetStationID.ToString();
                    timerDisplay.Stop();
                    label_Restart_Counter.Visible = true;
                    tabControlMain.Enabled = false;
                    menuStrip1.Enabled = false;
                    // Starting from 10, the direct tick below decrements it to 9 right away, so
                    // the label shows "9 seconds" before the first timer tick.
                    _restart_timer = 10;
                    timerReboot_Tick(null, null);
                    timerReboot.Start();
                }
            } else {
                // With the port closed, the label is hidden and ActiveState is cleared in one
                // chained assignment.
                label_Flash_Write_Protection.Visible =
                    button_Flash_Write_Protection.ActiveState = false;
            }
            // Keeps the factory-tab and user-tab protection buttons showing the same state.
            button_Flash_Write_Protection_User.ActiveState = button_Flash_Write_Protection.ActiveState;
            // While the protection label is shown, false is passed and every write control is
            // disabled.
            factory_ui_write_buttons_disable(!label_Flash_Write_Protection.Visible);
        }

        /// <summary>
        /// Same logic as button_Flash_Write_Protection_Click, driven by the user-tab button. At the
        /// end it copies that button's state back to the factory-tab button.
        /// </summary>
        private void button_Flash_Write_Protection_User_Click(object sender, EventArgs e) {
            if (Modbus_Poll.modbus.IsOpen()) {
                bool need_reboot = false;
                if (!button_Flash_Write_Protection_User.ActiveState) {
                    if (Ctrl_Profile.ctrl.fts_factory_command(0x0302, 0x8485)) { //Unlock
                        need_reboot = true;
                    } else {
                        button_Flash_Write_Protection_User.ActiveState = false;
                    }
                } else {
                    if (Ctrl_Profile.ctrl.fts_factory_command(0x0302, 0xDBCA)) { //lock
                        need_reboot = true;
                    } else {
                        button_Flash_Write_Protection_User.ActiveState = false;
                    }
                }
                label_Flash_Write_Protection.Visible = button_Flash_Write_Protection_User.ActiveState;
                if (need_reboot) {
                    this.Text = VersionCode + "  Station " + Ctrl_Profile.ctrl.unitTargetStationID.ToString();
                    timerDisplay.Stop();
                    label_Restart_Counter.Visible = true;
                    tabControlMain.Enabled = false;
                    menuStrip1.Enabled = false;
                    _restart_timer = 10;
                    timerReboot_Tick(null, null);
                    timerReboot.Start();
                }
            } else {
                label_Flash_Write_Protection.Visible =
                    button_Flash_Write_Protection_User.ActiveState = false;
            }
            button_Flash_Write_Protection.ActiveState = button_Flash_Write_Protection_User.ActiveState;
            factory_ui_write_buttons_disable(!label_Flash_Write_Protection.Visible);
        }

        /// <summary>
        /// Sets Enabled on each listed control to the argument, so true turns the factory write
        /// controls on and false turns them off.
        /// </summary>
        private void factory_ui_write_buttons_disable(bool enable) {
            comboBoxOutUnit1.Enabled = enable;
            comboBoxOutUnit2.Enabled = enable;
            groupBoxOut1.Enabled = enable;
            groupBoxOut2.Enabled = enable;
            groupBoxModbusProtocol.Enabled = enable;
            groupBoxOffsetAdj.Enabled = enable;
            groupBoxProcessParm.Enabled = enable;
            groupBoxMisc.Enabled = enable;
            groupBoxInterpolSetting.Enabled = enable;
            groupBoxInterpolTable.Enabled = enable;
            groupBoxFatCalibAnalog.Enabled = enable;
            groupBoxFatCalibTemp.Enabled = enable;
            OriginalDataGrid.Enabled = enable;
            buttonMNF_Done.Enabled = enable;
            buttonSET_MNF_Mode.Enabled = enable;
            buttonAll_Backup.Enabled = enable;
            buttonAll_Recall.Enabled = enable;
            button_Write_Data.Enabled = enable;
            button_Re_Operation.Enabled = enable;
            groupBoxFatTempComp.Enabled = enable;
        }

        private void button_P_Parameters_Enable_Click(object sender, EventArgs e) {
        }

        /// <summary>
        /// When enabled, the flag is set to 1, the current radio button is checked, and the
        /// voltage/current selectors are hidden. If the port is open, voltageOrCurrent in output
        /// config 82 is then forced to 1. Disabling only restores the selectors and does not write
        /// the config back.
        /// </summary>
        private void button_Curr2Volt_Enable_Click(object sender, EventArgs e) {
            if (button_Curr2Volt_Enable.ActiveState) // Enable
            {
                Ctrl_Profile.ctrl.factoryCalibCurr2Volt = 1;
                radioButtonCurr1.Checked = true;
                radioButtonVolt1.Visible = false;
                radioButtonCurr1.Visible = false;
                buttonCh1Volt.Visible = false;
                if (Modbus_Poll.modbus.IsOpen()) {
                    Ctrl_Profile.ctrl.fts_read_output_config(82, ref OutputCfg[0]);
                    // The config is written back only when the field read is 0, so no write is
                    // sent if the device already holds 1.
                    if (OutputCfg[0].voltageOrCurrent == 0) {
                        OutputCfg[0].voltageOrCurrent = 1;
                        Ctrl_Profile.ctrl.fts_write_output_config(82, OutputCfg[0]);
                    }
                }
            } else //Disable
              {
                Ctrl_Profile.ctrl.factoryCalibCurr2Volt = 0;
                radioButtonVolt1.Visible = true;
                radioButtonCurr1.Visible = true;
                buttonCh1Volt.Visible = true;
            }
        }

        /// <summary>
        /// Sends command 0x0408 with 1 or 0 to match the toggle. It then rereads register 160 so
        /// the button reflects the device rather than the command result.
        /// </summary>
        private void button_Tcomp_Enable_Click(object sender, EventArgs e) {

            if (Modbus_Poll.modbus.IsOpen()) {
                if (button_Tcomp_Enable.ActiveState == true) {
                    if (Ctrl_Profile.ctrl.fts_factory_command(0x0408, 1)) {
                        Ctrl_Profile.ctrl.ctrlStatus = "Enable Compensation OK";
                    } else {
                        Ctrl_Profile.ctrl.ctrlStatus = "Enable Compensation FAIL";
                        button_Tcomp_Enable.ActiveState = false;
                    }
                } else {
                    if (Ctrl_Profile.ctrl.fts_factory_command(0x0408, 0)) {
                        Ctrl_Profile.ctrl.ctrlStatus = "Disable Compensation OK";
                    } else {
                        Ctrl_Profile.ctrl.ctrlStatus = "Disable Compensation FAIL";
                        button_Tcomp_Enable.ActiveState = false;
                    }
                }
                updateStatusLabel();
                ushort[] temp = new ushort[1];
                if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 160, 1, ref temp)) {
                    // Bit 0x0800 of register 160 decides the final toggle state. A failed read
                    // shows it as off.
                    button_Tcomp_Enable.ActiveState = ((temp[0] & 0x0800) != 0);
                } else {
                    button_Tcomp_Enable.ActiveState = false;
                }
                if (button_Tcomp_Enable.ActiveState) {
                    // The flow-offset notice appears only while compensation is on and the stored
                    // offset is more than 0.01 away from zero.
                    if (Math.Abs(factory_flow_offset) > 0.01) {
                        label_FlowOffset_Notice.Visible = true;
                    } else {
                        label_FlowOffset_Notice.Visible = false;
                    }
                } else {
                    label_FlowOffset_Notice.Visible = false;
                }
            }
        }

        /// <summary>
        /// Each tick decrements the counter. Values above 1 use the plural label and 1 uses the
        /// singular. At 0 or below, the device is unlocked again, the reboot timer stops and the
        /// display timer and controls come back. From the starting value of 10, labels 9 down to 1
        /// are shown before that.
        /// </summary>
        private void timerReboot_Tick(object sender, EventArgs e) {
            _restart_timer--;
            if (_restart_timer > 1) {
                label_Restart_Counter.Text = "UI restart in " + _restart_timer.ToString() + " seconds";
            } else if (_restart_timer == 1) {
                label_Restart_Counter.Text = "UI restart in " + _restart_timer.ToString() + " second";
            } else {
                // The unlock result is ignored here; the UI is restored whether or not it
                // succeeds.
                Ctrl_Profile.ctrl.fts_factory_unlock();
                label_Restart_Counter.Text = "";
                label_Restart_Counter.Visible = false;
                timerReboot.Stop();
                menuStrip1.Enabled = true;
                tabControlMain.Enabled = true;
                timerDisplay.Start();
                this.Text = VersionCode + "  Station " + Ctrl_Profile.ctrl.unitTargetStationID.ToString() + "*";
            }
        }

        /// <summary>
        /// Clears calibration in four writes, each done only if the one before it succeeded: 0xF0F0
        /// across the flow block at 232, 0xFFFF to the four registers at 134 and at 142, and 0 to
        /// the two date registers at 636. Full success also triggers manufacturing mode if that
        /// button is enabled.
        /// </summary>
        private void buttonResetCalib_Click(object sender, EventArgs e) {
            if (Ctrl_Profile.ctrl.fts_factory_unlock()) {
                ushort[] tmp = new ushort[OriginalDataGroup * 2];
                for (int i = 0; i < tmp.Length; ++i) tmp[i] = 0xf0f0;
                if (Modbus_Poll.modbus.WriteUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 232, (ushort)tmp.Length, tmp)) { // Clear Calibration Data
                    // The same array is reused, so only its first four entries change. The
                    // four-register writes below send just those entries.
                    for (int i = 0; i < 4; ++i) tmp[i] = 0xFFFF;
                    if (Modbus_Poll.modbus.WriteUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 134, 4, tmp)) {
                        if (Modbus_Poll.modbus.WriteUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 142, 4, tmp)) {
                            // Only the first two entries are zeroed, matching the two registers
                            // that buttonAll_Backup_Click fills with the date.
                            for (int i = 0; i < 2; ++i) tmp[i] = 0x0;
                            if (Modbus_Poll.modbus.WriteUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 636, 2, tmp)) {
                                Ctrl_Profile.ctrl.ctrlStatus = "Reset Calib Data OK";
                                if (buttonSET_MNF_Mode.Enabled) {
                                    buttonSET_MNF_Mode_Click(null, null);
                                }
                            } else {
                                Ctrl_Profile.ctrl.ctrlStatus = "Reset Calib Date FAIL";
                            }
                        } else {
                            Ctrl_Profile.ctrl.ctrlStatus = "Reset CTA Voltage FAIL";
                        }
                    } else {
                        Ctrl_Profile.ctrl.ctrlStatus = "Reset Temperature Data FAIL";
                    }
                } else {
                    Ctrl_Profile.ctrl.ctrlStatus = "Reset Flow Data FAIL";
                }
            }
            // Runs even if the unlock or a write failed, so the grid always shows what the device
            // holds after the attempt.
            ReadInfoOriginalData();
            updateStatusLabel();
        }

        /// <summary>
        /// Writes K from textBox_Tcomp_K as a float to register 466, then C2 from textBox_Tcomp_C2
        /// to register 474. The success text is set only when both writes go through. An unparsable
        /// C2, or a failed C2 write, leaves the previous status text.
        /// </summary>
        private void button_Tcomp_K_write_Click(object sender, EventArgs e) {
            if (!Ctrl_Profile.ctrl.portOpen) return;
            float tmp;
            if (float.TryParse(textBox_Tcomp_K.Text, out tmp)) {
                // The unlock result is not checked; a failed unlock shows up as a failed write to
                // 466.
                Ctrl_Profile.ctrl.fts_factory_unlock();
                if (Modbus_Poll.modbus.WriteSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 466, tmp)) {
                    if (float.TryParse(textBox_Tcomp_C2.Text, out tmp)) {
                        if (Modbus_Poll.modbus.WriteSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 474, tmp)) {
                            Ctrl_Profile.ctrl.ctrlStatus = "Write compensation K successful";
                        }
                    }
                } else {
                    Ctrl_Profile.ctrl.ctrlStatus = "Write compensation K fail";
                }
            } else {
                MessageBox.Show("The Input is an invalid number.", "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            updateStatusLabel();
        }

        /// <summary>
        /// Reads the floats at 466 and 474 into the K and C2 boxes. A failed first read shows a
        /// message box. A failed second read leaves the C2 box and the status unchanged while the K
        /// box has already been updated.
        /// </summary>
        private void button_Tcomp_K_read_Click(object sender, EventArgs e) {
            if (!Ctrl_Profile.ctrl.portOpen) return;
            float readtmp = 0;
            if (Modbus_Poll.modbus.ReadSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 466, ref readtmp)) {
                textBox_Tcomp_K.Text = readtmp.ToString();
                if (Modbus_Poll.modbus.ReadSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 474, ref readtmp)) {
                    textBox_Tcomp_C2.Text = readtmp.ToString();
                    Ctrl_Profile.ctrl.ctrlStatus = "Read compensation C successful";
                }
            } else {
                Ctrl_Profile.ctrl.ctrlStatus = "Read compensation C fail";
                MessageBox.Show("Read compensation C fail", "Modbus Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            updateStatusLabel();
        }

        /// <summary>
        /// Applies preset XZoomValue[x]: the view width is that value, the axis maximum one more,
        /// and the grid interval a fifth. For example, a preset of 100 gives maximum 101, interval
        /// 20 and view size 100.
        /// </summary>
        private void modify_x_zoom(int x) {
            chart1.ChartAreas[0].AxisX.Maximum = XZoomValue[x] + 1;
            chart1.ChartAreas[0].AxisX.Interval = XZoomValue[x] / 5;
            chart1.ChartAreas[0].AxisX.ScaleView.Size = XZoomValue[x];
            XZoomValueNow = XZoomValue[x];
            // When the view has been scrolled away from position 1, the maximum is pinned to
            // ViewPositionStart plus the new width so the scrolled window stays in place.
            if (chart1.ChartAreas[0].AxisX.ScaleView.Position != 1) { // Disable Auto update
                chart1.ChartAreas[0].AxisX.ScaleView.Size = XZoomValueNow;
                chart1.ChartAreas[0].AxisX.Maximum = ViewPositionStart + XZoomValueNow;
            }
        }

        /// <summary>
        /// The trackbar value indexes both XZoomValue and XZoomLabel, so both arrays need an entry
        /// for every trackbar position.
        /// </summary>
        private void trackBar_XZoom_ValueChanged(object sender, EventArgs e) {
            modify_x_zoom(trackBar_XZoom.Value);
            label_XZoom.Text = XZoomLabel[trackBar_XZoom.Value];
        }

        /// <summary>
        /// Trackbar positions 0 and 1 lock the manual scale boxes and leave the Y axis limits
        /// unchanged. Any higher position applies the two boxes as the Y range.
        /// </summary>
        private void trackBar_YZoom_ValueChanged(object sender, EventArgs e) {

            label_YZoom.Text = YZoomLabel[trackBar_YZoom.Value];
            if (trackBar_YZoom.Value == 0) {
                numericUpDown_Max_Scale.Enabled = false;
                numericUpDown_Min_Scale.Enabled = false;
                return;
            }
            if (trackBar_YZoom.Value == 1) {
                numericUpDown_Max_Scale.Enabled = false;
                numericUpDown_Min_Scale.Enabled = false;
                return;
            }
            numericUpDown_Max_Scale.Enabled = true;
            numericUpDown_Min_Scale.Enabled = true;
            chart1.ChartAreas[0].AxisY.Maximum = (double)numericUpDown_Max_Scale.Value;
            chart1.ChartAreas[0].AxisY.Minimum = (double)numericUpDown_Min_Scale.Value;
            numericUpDown_Max_Scale.Enabled = false;
            numericUpDown_Max_Scale.Enabled = true;
            numericUpDown_Min_Scale.Enabled = false;
            numericUpDown_Min_Scale.Enabled = true;
            // The Y grid is split into ten steps. For example, a maximum of 50 and a minimum of 0
            // give an interval of 5.
            chart1.ChartAreas[0].AxisY.Interval = (double)(numericUpDown_Max_Scale.Value - numericUpDown_Min_Scale.Value) / 10;
        }

        /// <summary>
        /// Stores the new maximum. If it falls below the stored minimum, the box is reset to
        /// Zoom_Max_Value_default, which raises this event again with the default value. The Y zoom
        /// handler then reapplies the axis.
        /// </summary>
        private void numericUpDown_Max_Scale_ValueChanged(object sender, EventArgs e) {
            NumericUpDown nud = (NumericUpDown)sender;
            Zoom_Max_Value_Temp = (double)nud.Value;

            if (Zoom_Min_Value_Temp > Zoom_Max_Value_Temp) {
                numericUpDown_Max_Scale.Value = (decimal)Zoom_Max_Value_default;
            }
            // Passing null is fine because trackBar_YZoom_ValueChanged does not use its arguments.
            trackBar_YZoom_ValueChanged(null, null);
        }

        /// <summary>
        /// Stores the new minimum. A value equal to or above the stored maximum resets the box to
        /// Zoom_Min_Value_default and shows an error, and the axis is then refreshed.
        /// </summary>
        private void numericUpDown_Min_Scale_ValueChanged(object sender, EventArgs e) {
            NumericUpDown nud = (NumericUpDown)sender;
            Zoom_Min_Value_Temp = (double)nud.Value;
            if (Zoom_Max_Value_Temp <= Zoom_Min_Value_Temp) {
                numericUpDown_Min_Scale.Value = (decimal)Zoom_Min_Value_default;
                MessageBox.Show(this, "Axis Y Maximum Can Not Less Then Minimum", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            trackBar_YZoom_ValueChanged(null, null);
        }

        /// <summary>
        /// Adds values[0] and values[1] at X position now to the first two series. Once logging is
        /// on, it also adds them to running sums that become one averaged CSV row.
        /// </summary>
        private void plot_add(float[] values) {
            // After PLOT_DATA_POINTS_MAXIMUM points, the oldest point in each series is removed
            // before the new one is added, so each series keeps at most that many points.
            if (plot_data_counter >= PLOT_DATA_POINTS_MAXIMUM) {
                for (int i = 0; i < 2; ++i) {
                    chart1.Series[i].Points.RemoveAt(0);
                }
            } else {
                ++plot_data_counter;
            }
            for (int i = 0; i < 2; ++i) {
                chart1.Series[i].Points.AddXY(now, values[i]);
            }
            if (LogEnable) {
                bool log_this_time = true;
                // Here plot_logger_data_counter counts rows written. When the current file reaches
                // the limit, logging continues in a numbered follow-on file. If that file cannot
                // be opened, this sample is not logged.
                if (plot_logger_data_counter >= PLOT_DATA_POINTS_MAXIMUM) { // create another file
                    log_this_time = plot_logger_create_other_file();
                }

                if (log_this_time) {
                    for (int i = 0; i < 2; ++i) {
                        // A NaN sample is replaced by the last real value, which is 0 right after
                        // a file is created, so a gap does not turn the whole average into NaN.
                        if (float.IsNaN(values[i])) {
                            plot_logger_buffer[i] += plot_logger_last_data[i];
                        } else {
                            plot_logger_buffer[i] += values[i];
                            plot_logger_last_data[i] = values[i];
                        }

                    }
                    ++plot_logger_data_counter_index;
                    // A row is written once plot_logger_interval × 2 samples have been summed. For
                    // example, with an interval of 5, ten samples summing to 123 give an average
                    // of 12.3.
                    if (plot_logger_data_counter_index >= plot_logger_interval * 2) { // two display ticks a second
                        // Each row begins with a line break, so the header written without one
                        // ends up alone on the first line.
                        plot_logger_sw.WriteLine();
                        String data_line_str = String.Format("{0:yyyy/MM/dd HH:mm:ss}", dt);
                        plot_logger_sw.Write(data_line_str);
                        for (int i = 0; i < 2; ++i) {
                            plot_logger_sw.Write(",");
                            // The divisor is the same sample count as the threshold above, so the
                            // sum becomes the average over that window.
                            double d = plot_logger_buffer[i] / (plot_logger_interval * 2);
                            if (double.IsNaN(d)) {
                                plot_logger_sw.Write("NaN");
                            } else {
                                plot_logger_sw.Write(d);
                            }
                            plot_logger_buffer[i] = 0;
                        }
                        plot_logger_data_counter_index = 0;
                        ++plot_logger_data_counter;
                        plot_logger_sw.Flush();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the first log file and writes the header "Time" followed by both series names. It
        /// also saves the base name and extension that plot_logger_create_other_file uses for
        /// follow-on files. Failures are reported in a message box and return false.
        /// </summary>
        private bool plot_logger_create_file(String filename) {
            try {
                plot_logger_sw = new System.IO.StreamWriter(filename);
                plot_logger_sw.AutoFlush = false;
                plot_logger_sw.Write("Time");
                for (int i = 0; i < 2; ++i) {
                    plot_logger_sw.Write("," + chart1.Series[i].Name);
                }
                plot_logger_sw.Flush();
                // The name is split only for the first file. For example, "run.csv" becomes "run"
                // and ".csv", so later files are named "run_002.csv", "run_003.csv" and so on.
                if (plot_logger_file_counter == 0) {
                    int i = filename.LastIndexOf(".");
                    if (i < 0) {
                        plot_logger_file_name = filename;
                        plot_logger_file_extname = "";
                    } else {
                        plot_logger_file_name = filename.Substring(0, i);
                        plot_logger_file_extname = filename.Substring(i);
                    }
                }
                // After the first file the counter is 1, which is why the first follow-on file
                // gets the suffix 002.
                ++plot_logger_file_counter;
                plot_logger_data_counter_index = 0;
                // Clears the running sums and the last-value fallback, so the first row of a new
                // log uses no data from an earlier one.
                for (int i = 0; i < 2; i++) {
                    plot_logger_buffer[i] = 0;
                    plot_logger_last_data[i] = 0;
                }
            } catch (Exception e) {
                MessageBox.Show("Exception Occured while creating " + filename + "\r\nDescription: " + e.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The writer is closed only while LogEnable is false, and errors from Close are swallowed.
        /// Both counters are reset either way, so the next plot_logger_create_file starts over with
        /// a fresh base name.
        /// </summary>
        private void plot_logger_close_file() {
            if (!LogEnable) { // Not Closed Before
                try {
                    plot_logger_sw.Close();
                } catch {
                }
            }

            plot_logger_data_counter = 0;
            plot_logger_file_counter = 0;
        }

        /// <summary>
        /// Closes the full file and opens the next one in sequence with the same header. The sums
        /// and sample index are not reset, so the averaging window in progress carries over into
        /// the new file.
        /// </summary>
        private bool plot_logger_create_other_file() {
            try {
                plot_logger_sw.Close();
                plot_logger_data_counter = 0;
                // The suffix is the file counter plus one, padded to three digits. After the first
                // file it reads _002.
                String filename_a = plot_logger_file_name + "_" + (plot_logger_file_counter + 1).ToString("D3") + plot_logger_file_extname;
                plot_logger_sw = new System.IO.StreamWriter(filename_a);
                plot_logger_sw.AutoFlush = false;
                plot_logger_sw.Write("Time");
                for (int i = 0; i < 2; ++i) {
                    plot_logger_sw.Write("," + chart1.Series[i].Name);
                }
                plot_logger_sw.Flush();
                ++plot_logger_file_counter;
            } catch (Exception) {
                // Any failure while switching files turns logging off and updates the button
                // caption, so later calls to plot_add only update the chart.
                LogEnable = false;
                buttonLog.Text = "Log (" + (LogEnable ? "ON" : "OFF") + ")";
                MessageBox.Show("Exception Occured while logging\r\nLog is stopped!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
    }
}
