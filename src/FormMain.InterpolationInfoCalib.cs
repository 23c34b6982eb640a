/*
 * Drives a flow and temperature device over Modbus for five jobs: offset display, an interpolation
 * table, device information, output DAC and pulse calibration, and a manufacturing-done step.
 * Reads go through Modbus_Poll.modbus to Ctrl_Profile.ctrl.unitTargetStationID and fill labels,
 * grids and numeric boxes. Writes go through Ctrl_Profile.ctrl factory commands, mostly after
 * fts_factory_unlock. Each interpolation change rereads the whole table so the grid matches the
 * device. Output calibration is a state machine shared through ChOutputChannelIdx,
 * ChOutputPointIdx and ChOutputChannelDAC: Enable enters DAC mode, each Enter in the value box
 * stores one point and moves on, and the last point leaves DAC mode.
 */
using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Modbus_Poll;
namespace UI01
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Shows the current units, then the device's low cut-off and offsets converted into them.
        /// Nothing beyond the unit labels changes unless the scale factor read at register 490
        /// succeeds.
        /// </summary>
        private void setting_update_offset_per_unit(UInt16 eUnit1, UInt16 eUnit2)
        {
            // The local unit codes start from setting_lcm_unit_Flow_ms and
            // setting_lcm_unit_Temp_DegCelsius. The ref overload may replace both before they
            // index the unit name tables.
            UInt16 lcm_units_flow = setting_lcm_unit_Flow_ms, lcm_units_temp = setting_lcm_unit_Temp_DegCelsius;
            setting_update_offset_per_unit(eUnit1, eUnit2, ref lcm_units_flow, ref lcm_units_temp);

            // The flow and low cut-off labels get the same unit text, since both values are scaled
            // by the same flow_k below.
            string flow_unit_display = "(" + OutputUnitFlow[lcm_units_flow] + ")";
            label_Flow_Unit.Text = flow_unit_display;
            label_LowCut_Unit.Text = flow_unit_display;
            // Temperature unit codes follow the flow codes in one numbering. Subtracting
            // OutputUnitFlow.Length turns the code into an index into OutputUnitTemp.
            label_Temp_Unit.Text = "(" + OutputUnitTemp[lcm_units_temp - OutputUnitFlow.Length] + ")";

            // flow_k scales every raw flow value read below. For example, a raw low cut-off of 2.5
            // with flow_k 3.6 shows as 9.0000.
            float flow_k = 1.0f;
            // ref data
            if (Modbus_Poll.modbus.ReadSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 490, ref flow_k))
            {
                float LCO_Value = 0.0f;
                // The low cut-off is read on its own; if this read fails, the offsets below are
                // still refreshed.
                if (Modbus_Poll.modbus.ReadSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 40984, ref LCO_Value))
                {
                    LCO_Value *= flow_k;
                    textBox_LowCutOff.Text = LCO_Value.ToString("f4");
                }

                float[] set = new float[2];
                // The two floats from register 446 are the flow offset, then the temperature
                // offset. Setting NumericUpDown.Value outside the control's Minimum..Maximum
                // throws, so the scaled or converted values must fit that range.
                if (Modbus_Poll.modbus.ReadFloat(Ctrl_Profile.ctrl.unitTargetStationID, 446, 2, ref set))
                {
                    set[0] *= flow_k;
                    numericUpDownFlowOffset.Value = (decimal)set[0];
                    // Only the temperature offset is converted, and only when Fahrenheit is the
                    // displayed unit. The flow offset's only conversion is the flow_k multiply
                    // above.
                    if (lcm_units_temp == setting_lcm_unit_Temp_DegFahrenheit)
                    {
                        set[1] = temperature_c2f(set[1]);
                    }
                    numericUpDownTempOffset.Value = (decimal)set[1];
                }
            }
        }
        /// <summary>
        /// Reads the 20-float interpolation table into the 10-row, 2-column grid: set[0..9] go to
        /// column 0 and set[10..19] to column 1 of the same row. Returns true when the read
        /// succeeds. If it fails while the port is open, it tears down polling; any failure returns
        /// false.
        /// </summary>
        private bool ReadInterpolationTable()
        {
            float[] set = new float[20];

            if (modbus.ReadFloat(Ctrl_Profile.ctrl.unitTargetStationID, 556, 20, ref set))
            {
                // NaN entries become 999 so the formatting check below shows them as empty points.
                set[0] = float.IsNaN(set[0]) ? 999 : set[0];
                set[1] = float.IsNaN(set[1]) ? 999 : set[1];
                set[2] = float.IsNaN(set[2]) ? 999 : set[2];
                set[3] = float.IsNaN(set[3]) ? 999 : set[3];
                set[4] = float.IsNaN(set[4]) ? 999 : set[4];
                set[5] = float.IsNaN(set[5]) ? 999 : set[5];
                set[6] = float.IsNaN(set[6]) ? 999 : set[6];
                set[7] = float.IsNaN(set[7]) ? 999 : set[7];
                set[8] = float.IsNaN(set[8]) ? 999 : set[8];
                set[9] = float.IsNaN(set[9]) ? 999 : set[9];
                set[10] = float.IsNaN(set[10]) ? 999 : set[10];
                set[11] = float.IsNaN(set[11]) ? 999 : set[11];
                set[12] = float.IsNaN(set[12]) ? 999 : set[12];
                set[13] = float.IsNaN(set[13]) ? 999 : set[13];
                set[14] = float.IsNaN(set[14]) ? 999 : set[14];
                set[15] = float.IsNaN(set[15]) ? 999 : set[15];
                set[16] = float.IsNaN(set[16]) ? 999 : set[16];
                set[17] = float.IsNaN(set[17]) ? 999 : set[17];
                set[18] = float.IsNaN(set[18]) ? 999 : set[18];
                set[19] = float.IsNaN(set[19]) ? 999 : set[19];
                for (int row = 0; row < 10; row++)
                {
                    for (int col = 0; col < 2; col++)
                    {
                        if (col == 0)
                        {
                            //Value
                            //FLstd
                            if ((ObjectToFloat(set[row])).ToString("F2") == "999.00")
                            {
                                dataGridViewInterpolation.Rows[row].Cells[col].Value = " ";
                            }
                            else
                            {
                                dataGridViewInterpolation.Rows[row].Cells[col].Value = ObjectToFloat(set[row]).ToString("F2");
                            }
                        }
                        else
                        {
                            //F
                            if ((ObjectToFloat(set[row + 10])).ToString("F2") == "999.00")
                            {
                                dataGridViewInterpolation.Rows[row].Cells[col].Value = " ";
                            }
                            else
                            {
                                dataGridViewInterpolation.Rows[row].Cells[col].Value = ObjectToFloat(set[row + 10]).ToString("F2");
                            }
                        }

                    }
                }

                return true;
            }
            else if (Ctrl_Profile.ctrl.portOpen == true)
            {
                // Teardown after a failed read, in order: show the error, close the port, stop the
                // display timer, clear busy, set FirstEntry, resync portOpen from the port, then
                // restore the title and the Open menu text. ReadInfoString repeats this sequence.
                System.Windows.Forms.MessageBox.Show("Modbus Communication Error, Stop Polling.",
                    "Modbus Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                Modbus_Poll.modbus.Close();
                timerDisplay.Stop();
                modbus.busy = false;
                FirstEntry = true;
                Ctrl_Profile.ctrl.portOpen = Modbus_Poll.modbus.IsOpen();
                this.Text = VersionCode;
                openToolStripMenuItem.Text = "&Open";
            }
            return false;
        }
        private void buttonInterpolation_Read_Click(object sender, EventArgs e)
        {

            // The status reports success only when the whole 20-float block was read;
            // updateStatusLabel then shows it.
            if (ReadInterpolationTable())// 跟設定的讀取同樣Function
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Read Interpolation Table Success";
            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Read Interpolation Table Error";
            }
            updateStatusLabel();
        }
        /// <summary>
        /// Key filter for the FLstd box. Enter commits the value by writing it to the device at
        /// once; any other key is kept only if the text still parses as a float.
        /// </summary>
        private void textBoxFLstd_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') // 當鍵入移位時、停止輸入字符串
            {
                TextBox tb = (TextBox)sender;
                string temp = tb.Text;
                if (float.TryParse(temp, out float value))
                {
                    // FLstd is set only from text that parsed. The box and the write button stay
                    // disabled while the write and the table reread run, and are re-enabled
                    // afterwards.
                    FLstd = Convert.ToSingle(textBoxFLstd.Text);
                    // check button
                    textBoxFLstd.Enabled = false;
                    buttonWrite_Interpolation.Enabled = false;
                    buttonWrite_Interpolation_Click(sender, e);
                    textBoxFLstd.Enabled = true;
                    buttonWrite_Interpolation.Enabled = true;
                }
            }
            else if (e.KeyChar != 8) //考慮退格的字元輸入
            {
                // Backspace (char 8) skips this check. The key is appended to the end of the
                // current text, whatever the caret position, and rejected if the result does not
                // parse. A lone leading '-' or '+' on empty text is allowed, because it cannot
                // parse on its own.
                TextBox tb = (TextBox)sender;
                string temp = tb.Text;
                if (temp == string.Empty)
                {
                    if ((e.KeyChar == '-') || (e.KeyChar == '+'))
                        return;
                }
                temp += e.KeyChar;
                if (!float.TryParse(temp, out float value))
                {
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Sends the typed FLstd as an interpolation point with command 0x0902, after unlocking.
        /// Text that does not parse, or falls outside the range check, sends nothing and leaves the
        /// status unchanged. The label is still refreshed and the table reread either way.
        /// </summary>
        private void buttonWrite_Interpolation_Click(object sender, EventArgs e)
        {
            if (Ctrl_Profile.ctrl.fts_factory_unlock() == true) // 先解鎖
            {
                if (float.TryParse(textBoxFLstd.Text, out float flstd) && flstd >= 0 && flstd * 100 <= UInt16.MaxValue)
                {
                    // The range check keeps flstd * 100 within 0..65535, so the cast cannot wrap.
                    // The cast truncates: 12.345 gives 1234.5, which becomes 1234.
                    UInt16 st_point = (UInt16)(flstd * 100);
                    if (Ctrl_Profile.ctrl.fts_factory_command_noResponse(0x0902, st_point) == true)  // 送出command
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Write Interpolation Success";
                    }
                    else
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Write Interpolation Error";
                    }
                }

            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Unlock Modbus Registers FAIL";
            }
            updateStatusLabel();

            // read interpolation table	
            ReadInterpolationTable();
        }
        /// <summary>
        /// Clears every interpolation point with command 0x0901. Passing 65535 instead of a row
        /// index is what sets it apart from buttonInterpolation_Delete_Click. The table is reread
        /// whatever the outcome.
        /// </summary>
        private void buttonInterpolation_ClearAll_Click(object sender, EventArgs e)
        {
            if (Ctrl_Profile.ctrl.fts_factory_unlock() == true) // 先解鎖
            {
                if (Ctrl_Profile.ctrl.fts_factory_command_noResponse(0x0901, 65535) == true) // Clear
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Clear All Interpolation Success";
                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Clear All Interpolation Error";
                }
            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Unlock Modbus Registers FAIL";
            }
            updateStatusLabel();
            // read interpolation table	
            ReadInterpolationTable();
        }
        /// <summary>
        /// Remembers the clicked row for Delete. Header clicks report RowIndex -1 and are ignored,
        /// so the previous selection stays.
        /// </summary>
        private void dataGridViewInterpolation_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                InterpolationIndex = e.RowIndex;
        }
        /// <summary>
        /// Deletes one point by sending InterpolationIndex with command 0x0901. That index is the
        /// last data row clicked in dataGridViewInterpolation; the status text includes it.
        /// </summary>
        private void buttonInterpolation_Delete_Click(object sender, EventArgs e)
        {
            if (Ctrl_Profile.ctrl.fts_factory_unlock() == true) // 先解鎖
            {
                if (Ctrl_Profile.ctrl.fts_factory_command_noResponse(0x0901, (UInt16)InterpolationIndex) == true) // Clear
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Clear Point" + Convert.ToString(InterpolationIndex) + " Interpolation Success";
                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Clear Point" + Convert.ToString(InterpolationIndex) + " Interpolation Error";
                }
            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Unlock Modbus Registers FAIL";
            }
            updateStatusLabel();
            // read interpolation table			
            ReadInterpolationTable();
        }
        /// <summary>
        /// Reads one holding register with function code 3 and shows it as four uppercase hex
        /// digits; for example, 43981 shows as ABCD. On failure the label keeps its old text.
        /// </summary>
        private void ReadInfoCheckSum()
        {
            UInt16[] set = new UInt16[1];
            if (Modbus_Poll.modbus.SendFc3(Ctrl_Profile.ctrl.unitTargetStationID, 74, 1, ref set))
            {
                labelInfo_FwChkSum.Text = set[0].ToString("X4");
            }
        }
        /// <summary>
        /// Reads three ASCII text blocks into the model name, serial number and firmware version
        /// labels: 8, 12 and 10 registers at 32, 48 and 64. Each register carries two characters,
        /// low byte first. Only a failed first read triggers the polling teardown; if either later
        /// read fails, its label simply keeps its old text.
        /// </summary>
        private void ReadInfoString()
        {
            UInt16[] set;
            set = new UInt16[8];
            if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 32, (UInt16)set.Length, ref set))
            {
                byte[] UInt16_To_Char = new byte[20];
                int len = set.Length * 2;
                // Text ends at the first zero byte. For example, registers 0x4241 then 0x0043 give
                // bytes 'A','B','C',0; the zero high byte sets len to 3, so the text is "ABC".
                // With no zero byte, all 16 bytes are used.
                for (int UInt16_i = 0; UInt16_i < set.Length; UInt16_i++)
                {
                    UInt16_To_Char[2 * UInt16_i] = (byte)set[UInt16_i];
                    UInt16_To_Char[2 * UInt16_i + 1] = (byte)(set[UInt16_i] >> 8);
                    if (UInt16_To_Char[2 * UInt16_i] == 0x00)
                    {
                        len = 2 * UInt16_i;
                        break;
                    }
                    else if (UInt16_To_Char[2 * UInt16_i + 1] == 0x00)
                    {
                        len = 2 * UInt16_i + 1;
                        break;
                    }
                }
                labelInfo_ModelName.Text = System.Text.Encoding.ASCII.GetString(UInt16_To_Char, 0, len);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Modbus Communication Error, Stop Polling.",
                        "Modbus Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                Modbus_Poll.modbus.Close();
                timerDisplay.Stop();
                modbus.busy = false;
                FirstEntry = true;
                Ctrl_Profile.ctrl.portOpen = Modbus_Poll.modbus.IsOpen();
                this.Text = VersionCode;
                openToolStripMenuItem.Text = "&Open";
            }
            updateStatusLabel();
            // set is reallocated for each block so every read gets an array of its own length.
            set = new UInt16[12];
            if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 48, (UInt16)set.Length, ref set))
            {
                // Same decoding as the model name, over 12 registers, so up to 24 characters.
                byte[] UInt16_To_Char = new byte[set.Length * 2];
                int len = set.Length * 2;
                for (int UInt16_i = 0; UInt16_i < set.Length; UInt16_i++)
                {
                    UInt16_To_Char[2 * UInt16_i] = (byte)set[UInt16_i];
                    UInt16_To_Char[2 * UInt16_i + 1] = (byte)(set[UInt16_i] >> 8);
                    if (UInt16_To_Char[2 * UInt16_i] == 0x00)
                    {
                        len = 2 * UInt16_i;
                        break;
                    }
                    else if (UInt16_To_Char[2 * UInt16_i + 1] == 0x00)
                    {
                        len = 2 * UInt16_i + 1;
                        break;
                    }
                }
                labelInfo_SerialNo.Text = System.Text.Encoding.ASCII.GetString(UInt16_To_Char, 0, len);
            }
            set = new UInt16[10];
            if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 64, (UInt16)set.Length, ref set))
            {
                byte[] UInt16_To_Char = new byte[20];
                // This block has no terminator scan. len is 10 / 2 = 5, and the string uses len *
                // 2 = 10 bytes: the first five registers, zero bytes included.
                int len = set.Length / 2;
                for (int UInt16_i = 0; UInt16_i < set.Length; UInt16_i++)
                {
                    UInt16_To_Char[2 * UInt16_i] = (byte)set[UInt16_i];
                    UInt16_To_Char[2 * UInt16_i + 1] = (byte)(set[UInt16_i] >> 8);
                }
                labelInfo_FwVer.Text = System.Text.Encoding.ASCII.GetString(UInt16_To_Char, 0, len * 2);
            }
        }
        /// <summary>
        /// Decodes the calibration date written when DAC mode is left. The first register is the
        /// year; the second holds the month in its high byte and the day in its low byte. For
        /// example, 3077 = (12 &lt;&lt; 8) + 5 gives "-12-05" after the year.
        /// </summary>
        private void ReadInfoCaliDate()
        {
            UInt16[] set = new UInt16[2];
            if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 636, 2, ref set))
            {
                labelInfo_Date.Text = set[0].ToString("D") + "-"
                    + (set[1] >> 8).ToString("D2") + "-"
                    + (set[1] & 0xFF).ToString("D2");
            }
        }
        /// <summary>
        /// Shows the raw flow and temperature offsets from registers 446..447 to one decimal.
        /// Unlike setting_update_offset_per_unit, it applies no flow_k scaling or Fahrenheit
        /// conversion.
        /// </summary>
        private void ReadInfoParameter()
        {
            float[] set = new float[2];
            if (Modbus_Poll.modbus.ReadFloat(Ctrl_Profile.ctrl.unitTargetStationID, 446, 2, ref set))
            {
                labelInfo_FlowOffset.Text = set[0].ToString("f1");
                labelInfo_TempOffset.Text = set[1].ToString("f1");
            }
        }
        /// <summary>
        /// Lower flow always shows 0.0. Upper flow is an integer register, so "f1" only adds a zero
        /// decimal: 50 gives 50.0. Temperatures are signed hundredths: 2534 gives 25.3 and -500
        /// gives -5.0.
        /// </summary>
        private void ReadInfoCaliData()
        {
            labelInfo_Lower_Flow.Text = "0.0";
            Int16 Temp_fl = 0;
            if (Modbus_Poll.modbus.ReadSingleInt16(Ctrl_Profile.ctrl.unitTargetStationID, 444, ref Temp_fl))
            {
                labelInfo_Upper_Flow.Text = Temp_fl.ToString("f1");
            }

            Int16[] set = new Int16[2];
            if (Modbus_Poll.modbus.ReadInt16(Ctrl_Profile.ctrl.unitTargetStationID, 138, 2, ref set))
            {

                labelInfo_Upper_Temperature.Text = (set[0] / 100.0f).ToString("f1");
                labelInfo_Lower_Temperature.Text = (set[1] / 100.0f).ToString("f1");
            }
        }
        /// <summary>
        /// The output readings update only if the four-register block at 176 reads. Its values are
        /// thousandths, so 4000 shows as 4.00. OUT2 voltage is a separate float read, scaled by
        /// 100, and keeps its old text if that read fails.
        /// </summary>
        private void ReadInfoDACData()
        {
            UInt16[] set = new UInt16[4];
            if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 176, 4, ref set))
            {
                float out2_voltage = 1.0f;
                if (Modbus_Poll.modbus.ReadSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 150, ref out2_voltage))
                {
                    out2_voltage *= 100.0f;
                    labelInfo_OUT2_Voltage.Text = out2_voltage.ToString("f2");
                }
                labelInfo_OUT1_Voltage.Text = (set[0] / 1000.0f).ToString("f2");
                labelInfo_OUT1_Current.Text = (set[1] / 1000.0f).ToString("f2");
                labelInfo_OUT2_Current.Text = (set[3] / 1000.0f).ToString("f2");
            }
        }
        /// <summary>
        /// Wraps a string in single quotes and doubles any embedded quote: a'b becomes 'a''b', and
        /// null becomes ''.
        /// </summary>
        private String stringToSqlString(string s)
        {
            String sql = "'" + (s ?? "").Replace("'", "''") + "'";
            return sql;
        }
        /// <summary>
        /// Lets the user pick or name a workbook; CheckFileExists is off, so a new file name is
        /// accepted. On OK the path becomes ExcelFilePath and the current info labels are written
        /// at once through buttonInfo_Write_Click. The button stays disabled while the dialog and
        /// the write run.
        /// </summary>
        private void buttonInfo_Open_Click(object sender, EventArgs e)
        {
            buttonInfo_Open.Enabled = false;
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = Directory.GetCurrentDirectory();
            dialog.Filter = "xls files (*.xls)|*.xls|xlsx files (*.xlsx)|*.xlsx|All files (*.*)|*.*";
            dialog.FilterIndex = 1;
            dialog.RestoreDirectory = true;
            dialog.CheckFileExists = false;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                ExcelFilePath = dialog.FileName;
                buttonInfo_Write_Click(sender, e);
            }
            buttonInfo_Open.Enabled = true;
        }
        /// <summary>
        /// Writes the 15 info label texts, each quoted by stringToSqlString, to the workbook
        /// through excel_open_insert. An empty ExcelFilePath falls back to ExcelName in the current
        /// directory, and that path is kept for later writes. The status changes only on success.
        /// </summary>
        private void buttonInfo_Write_Click(object sender, EventArgs e)
        {
            buttonInfo_Write.Enabled = false;
            if (ExcelFilePath == "")
            {
                ExcelFilePath = Path.Combine(Directory.GetCurrentDirectory(), ExcelName);
            }
            // The order of this array is the order handed to excel_open_insert, so adding or
            // moving a field changes which value lands where.
            string[] str = new string[15];
            str[0] = stringToSqlString(labelInfo_ModelName.Text);
            str[1] = stringToSqlString(labelInfo_FwVer.Text);
            str[2] = stringToSqlString(labelInfo_SerialNo.Text);
            str[3] = stringToSqlString(labelInfo_FwChkSum.Text);
            str[4] = stringToSqlString(labelInfo_FlowOffset.Text);
            str[5] = stringToSqlString(labelInfo_TempOffset.Text);
            str[6] = stringToSqlString(labelInfo_Lower_Flow.Text);
            str[7] = stringToSqlString(labelInfo_Upper_Flow.Text);
            str[8] = stringToSqlString(labelInfo_Lower_Temperature.Text);
            str[9] = stringToSqlString(labelInfo_Upper_Temperature.Text);
            str[10] = stringToSqlString(labelInfo_OUT1_Voltage.Text);
            str[11] = stringToSqlString(labelInfo_OUT1_Current.Text);
            str[12] = stringToSqlString(labelInfo_OUT2_Voltage.Text);
            str[13] = stringToSqlString(labelInfo_OUT2_Current.Text);
            str[14] = stringToSqlString(labelInfo_Date.Text);

            if (excel_open_insert(ExcelFilePath, DataType, str))
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Write Data To Excel";
                updateStatusLabel();
            }
            buttonInfo_Write.Enabled = true;
        }
        /// <summary>
        /// Stores the clicked row, including -1 for a header click.
        /// </summary>
        private void OriginalDataGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            OriginalDataIndex = e.RowIndex;
        }
        /// <summary>
        /// Sets up the output calibration controls and drives the device output for one step.
        /// selected_id 100 enables every control and parks all point indexes at 100; -1 disables
        /// them. Any other id selects pulse output or an analog channel 0..3, advances that
        /// channel's point index and sends its DAC code.
        /// </summary>
        private void FactoryDacButtonControl(int selected_id)
        {
            textBoxAnalogOutput.Clear();
            textBoxAnalogOutput.Focus();
            if (100 == selected_id)
            {
                buttonCh1Volt.Enabled = true;
                buttonCh1Curr.Enabled = true;
                buttonCh2Volt.Enabled = true;
                buttonCh2Curr.Enabled = true;
                buttonCh3Pulse.Enabled = true;
                textBoxAnalogOutput.Enabled = true;
                // The next increment for a channel makes the parked 100 into 101, which wraps to
                // point 0 whenever the point count is 101 or less.
                ChOutputPointIdx[0] = ChOutputPointIdx[1] = ChOutputPointIdx[2] = ChOutputPointIdx[3] = 100;
                return;
            }
            buttonCh1Volt.ForeColor = Color.Black;
            buttonCh1Curr.ForeColor = Color.Black;
            buttonCh2Volt.ForeColor = Color.Black;
            buttonCh2Curr.ForeColor = Color.Black;
            buttonCh3Pulse.ForeColor = Color.Black;
            // choose pulse calibration
            if (Ctrl_Profile.ctrl.factoryCalibPulseOutput)
            {
                if (-1 == selected_id)
                {
                    buttonCh1Volt.Enabled = false;
                    buttonCh1Curr.Enabled = false;
                    buttonCh2Volt.Enabled = false;
                    buttonCh2Curr.Enabled = false;
                    buttonCh3Pulse.Enabled = false;
                    textBoxAnalogOutput.Enabled = false;
                    // The point-count button is shown only when output 1 is enabled on the unit.
                    buttonAnalogOutputCalibPoint.Visible = Ctrl_Profile.ctrl.unitEnableOutput1;
                    return;
                }
                buttonCh3Pulse.ForeColor = Color.Red;
                buttonAnalogOutputCalibPoint.Visible = false;
                if (Ctrl_Profile.ctrl.fts_factory_command(0x0110, 100))
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Set Output 100Hz Pulse Successful";
                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Set Output Failed";
                }
                labelAnalogOutput.Text = "PLEASE INPUT PULSE FREQ =";
                labelAnalogOutputUnit.Text = "Hz";
            }
            else
            {
                // The channel index is stored before the switch, so a disable call leaves
                // ChOutputChannelIdx at -1.
                ChOutputChannelIdx = selected_id;
                switch (ChOutputChannelIdx)
                {
                    case 0:
                        labelAnalogOutput.Text = "PLEASE INPUT CH1 VOLTAGE =";
                        labelAnalogOutputUnit.Text = "V";
                        buttonCh1Volt.ForeColor = Color.Red;
                        break;
                    case 1:
                        labelAnalogOutput.Text = "PLEASE INPUT CH1 CURRENT =";
                        labelAnalogOutputUnit.Text = "mA";
                        buttonCh1Curr.ForeColor = Color.Red;
                        break;
                    case 2:
                        labelAnalogOutput.Text = "PLEASE INPUT CH2 VOLTAGE =";
                        labelAnalogOutputUnit.Text = "V";
                        buttonCh2Volt.ForeColor = Color.Red;
                        break;
                    case 3:
                        labelAnalogOutput.Text = "PLEASE INPUT CH2 CURRENT =";
                        labelAnalogOutputUnit.Text = "mA";
                        buttonCh2Curr.ForeColor = Color.Red;
                        break;
                    case -1:
                        buttonCh1Volt.Enabled = false;
                        buttonCh1Curr.Enabled = false;
                        buttonCh2Volt.Enabled = false;
                        buttonCh2Curr.Enabled = false;
                        buttonCh3Pulse.Enabled = false;
                        textBoxAnalogOutput.Enabled = false;
                        return;
                }
                // 按鈕時間點 +1 並且檢查超過MAX值
                buttonAnalogOutputCalibPoint.Visible = true;
                // The point index advances and wraps at factoryCalibDacPointCount; with 3 points
                // it runs 0, 1, 2, 0. The channel buttons first set it to the count, so their call
                // wraps it straight to point 0.
                ChOutputPointIdx[selected_id]++;
                if (ChOutputPointIdx[selected_id] >= Ctrl_Profile.ctrl.factoryCalibDacPointCount)
                {
                    ChOutputPointIdx[selected_id] = 0;
                }
                // ths_dac_calib_get_dac returns the DAC code for this channel, type and point,
                // mapped through CalibIdx2Channel and CalibIdx2Type. The code is applied to the
                // output and kept in ChOutputChannelDAC for the point write in
                // textBoxAnalogOutput_KeyPress.
                ChOutputChannelDAC = Ctrl_Profile.ctrl.ths_dac_calib_get_dac(CalibIdx2Channel[selected_id], CalibIdx2Type[selected_id], ChOutputPointIdx[selected_id]);
                if (Ctrl_Profile.ctrl.ths_dac_calib_set_dac(CalibIdx2Channel[selected_id], CalibIdx2Type[selected_id], ChOutputChannelDAC))
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Set Output (DAC=" + ChOutputChannelDAC.ToString() + ") Successful";
                }
                else
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Set Output Failed";
                }
            }
            updateStatusLabel();
        }
        /// <summary>
        /// Fills OriginalDataGrid with OriginalDataGroup rows from 2 * OriginalDataGroup registers.
        /// The first half goes to column 0 in thousandths and the second half to column 1 in
        /// hundredths: 1500 and 2534 show as 1.500 and 25.34. A row is blank when both halves are
        /// 0xF0F0 or both are 0.
        /// </summary>
        private void ReadInfoOriginalData()
        {
            UInt16[] set = new UInt16[OriginalDataGroup * 2];
            if (Modbus_Poll.modbus.ReadUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 232, (UInt16)set.Length, ref set))
            {
                for (int Col_i = 0; Col_i < OriginalDataGroup; Col_i++)
                {
                    for (int Row_i = 0; Row_i < 2; Row_i++)
                    {
                        if ((set[Col_i] == 0xF0F0 && set[Col_i + OriginalDataGroup] == 0xF0F0) || (set[Col_i] == 0x0 && set[Col_i + OriginalDataGroup] == 0x0))
                        {
                            OriginalDataGrid.Rows[Col_i].Cells[0].Value = "";
                            OriginalDataGrid.Rows[Col_i].Cells[1].Value = "";
                        }
                        else
                        {
                            OriginalDataGrid.Rows[Col_i].Cells[0].Value = (set[Col_i] / 1000.0f).ToString("F3");
                            OriginalDataGrid.Rows[Col_i].Cells[1].Value = (set[Col_i + OriginalDataGroup] / 100.0f).ToString("F2");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Each analog channel button leaves pulse mode and restarts its channel at point 0, by
        /// presetting the index to the point count before FactoryDacButtonControl increments it.
        /// </summary>
        private void buttonCh1Volt_Click(object sender, EventArgs e)
        {
            Ctrl_Profile.ctrl.factoryCalibPulseOutput = false;
            ChOutputPointIdx[0] = Ctrl_Profile.ctrl.factoryCalibDacPointCount;
            FactoryDacButtonControl(0);
        }
        private void buttonCh1Curr_Click(object sender, EventArgs e)
        {
            Ctrl_Profile.ctrl.factoryCalibPulseOutput = false;
            ChOutputPointIdx[1] = Ctrl_Profile.ctrl.factoryCalibDacPointCount;
            FactoryDacButtonControl(1);
        }
        private void buttonCh2Volt_Click(object sender, EventArgs e)
        {
            Ctrl_Profile.ctrl.factoryCalibPulseOutput = false;
            ChOutputPointIdx[2] = Ctrl_Profile.ctrl.factoryCalibDacPointCount;
            FactoryDacButtonControl(2);
        }
        private void buttonCh2Curr_Click(object sender, EventArgs e)
        {
            Ctrl_Profile.ctrl.factoryCalibPulseOutput = false;
            ChOutputPointIdx[3] = Ctrl_Profile.ctrl.factoryCalibDacPointCount;
            FactoryDacButtonControl(3);
        }
        /// <summary>
        /// Pulse mode is set first so FactoryDacButtonControl takes its pulse branch, where the id
        /// only matters if it is -1.
        /// </summary>
        private void buttonCh3Pulse_Click(object sender, EventArgs e)
        {
            Ctrl_Profile.ctrl.factoryCalibPulseOutput = true;
            FactoryDacButtonControl(ChOutputChannelMax - 1);
        }
        /// <summary>
        /// Cycles the point count from 1 to factoryCalibDacPointMax and back to 1, updating the
        /// caption. With a max of 3 it runs 1, 2, 3, 1.
        /// </summary>
        private void buttonAnalogOutputCalibPoint_Click(object sender, EventArgs e)
        {
            Ctrl_Profile.ctrl.factoryCalibDacPointCount++;
            if (Ctrl_Profile.ctrl.factoryCalibDacPointCount > Ctrl_Profile.ctrl.factoryCalibDacPointMax)
            {
                Ctrl_Profile.ctrl.factoryCalibDacPointCount = 1;
                buttonAnalogOutputCalibPoint.Text = "1 Point";
            }
            else
            {
                buttonAnalogOutputCalibPoint.Text = Ctrl_Profile.ctrl.factoryCalibDacPointCount.ToString() + " Points";
            }
        }
        /// <summary>
        /// Toggles DAC calibration mode. Entering puts the device in DAC mode, stops display
        /// polling, picks the start channel and output type, resets the buttons and the device's
        /// calibration points. Leaving turns DAC mode off, stamps the calibration date and resumes
        /// polling; if the exit command fails, it closes the port instead.
        /// </summary>
        private void buttonAnalogOutputCalib_Click(object sender, EventArgs e)
        {
            if (Ctrl_Profile.ctrl.portOpen == true)
            {
                Ctrl_Profile.ctrl.factoryCalibDacEnabled = !Ctrl_Profile.ctrl.factoryCalibDacEnabled;
                if (Ctrl_Profile.ctrl.factoryCalibDacEnabled) //進入Output校正畫面
                {
                    if (Ctrl_Profile.ctrl.fts_factory_dac(1))  // DAC mode must cmd->reg
                    {
                        if (Ctrl_Profile.ctrl.portOpen == true)
                        {
                            // Display polling stays stopped for the whole calibration and restarts
                            // only on a successful exit below.
                            timerDisplay.Stop();
                            this.Text = VersionCode;
                        }
                        int selectCh;
                        // Starts on index 1 when the Curr2Volt toggle is active, otherwise on
                        // index 0.
                        if (button_Curr2Volt_Enable.ActiveState == true)
                        {
                            selectCh = 1;
                        }
                        else
                        {
                            selectCh = 0;
                        }
                        Ctrl_Profile.ctrl.ctrlStatus = "Enter DAC Mode";
                        buttonAnalogOutputCalibPoint.Enabled = false;
                        buttonAnalogOutputCalib.Text = "Disable";

                        // If output 1 is enabled, calibration is analog; if only output 2 is, it
                        // is pulse. With neither enabled, the previous channel and mode stay as
                        // they were.
                        if (Ctrl_Profile.ctrl.unitEnableOutput1)
                        {
                            ChOutputChannelIdx = selectCh;
                            Ctrl_Profile.ctrl.factoryCalibPulseOutput = false;
                        }
                        else
                        {
                            if (Ctrl_Profile.ctrl.unitEnableOutput2)
                            {
                                ChOutputChannelIdx = selectCh;
                                Ctrl_Profile.ctrl.factoryCalibPulseOutput = true;
                            }
                        }
                        // Four calibration indexes when factoryCalibDacOut2Enabled is set,
                        // otherwise two. textBoxAnalogOutput_KeyPress compares ChOutputChannelIdx
                        // against this to end the analog sequence.
                        ChOutputChannelMax = Ctrl_Profile.ctrl.factoryCalibDacOut2Enabled ? 4 : 2;
                        // reset button to 100 pass corresponding color
                        FactoryDacButtonControl(100);
                        // active selected ch
                        FactoryDacButtonControl(ChOutputChannelIdx);
                        // The call with 100 above parks every point index, so the channel call
                        // starts at point 0. The device's points are reset to the current count
                        // only after a successful unlock.
                        if (Ctrl_Profile.ctrl.fts_factory_unlock())
                        {
                            Ctrl_Profile.ctrl.ths_dac_calib_reset_points(Ctrl_Profile.ctrl.factoryCalibDacPointCount);
                        }
                    }
                    else // enter dac mode fail
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Enter DAC Mode Error";
                        System.Media.SystemSounds.Beep.Play();
                    }
                }
                else  //離開 OUTPUT 校正畫面
                {
                    if (Ctrl_Profile.ctrl.fts_factory_dac(0))  //exit dac mode
                    {
                        DateTime now = System.DateTime.Now;
                        // The year goes in the first register; the second holds the month shifted
                        // into the high byte plus the day in the low byte. This is the layout
                        // ReadInfoCaliDate decodes.
                        UInt16[] calibrate_date = new UInt16[] { (UInt16)now.Year, (UInt16)((now.Month << 8) + now.Day) };
                        Modbus_Poll.modbus.WriteUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 636, 2, calibrate_date);
                        Ctrl_Profile.ctrl.ctrlStatus = "Exit DAC Mode";
                        timerDisplay.Start();
                        // The title shows the station number and a trailing asterisk while polling
                        // runs; the teardown paths reset it to VersionCode.
                        this.Text = VersionCode + "  Station " + Ctrl_Profile.ctrl.unitTargetStationID.ToString() + "*";
                    }
                    else // exit dac mode fail
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Exit DAC Mode Error";
                        // A failed exit closes the port like the read-failure teardown, but
                        // without the timer stop call.
                        Modbus_Poll.modbus.Close();
                        modbus.busy = false;
                        FirstEntry = true;
                        Ctrl_Profile.ctrl.portOpen = Modbus_Poll.modbus.IsOpen();
                        this.Text = VersionCode;
                        openToolStripMenuItem.Text = "&Open";
                    }
                    // Both outcomes re-enable the point-count button and put the channel controls
                    // in their disabled state.
                    buttonAnalogOutputCalibPoint.Enabled = true;
                    FactoryDacButtonControl(-1);
                    buttonAnalogOutputCalib.Text = "Enable";
                    // 因為上面 DAC Point FocusElemnet 發狂了  強制調整顯示位置至button
                    buttonAnalogOutputCalib.Focus();
                }
            }
            else
            {
                // With no open port, the mode flag is forced off and the controls return to their
                // disabled state.
                Ctrl_Profile.ctrl.ctrlStatus = "Port Not Open";
                Ctrl_Profile.ctrl.factoryCalibDacEnabled = false;
                buttonAnalogOutputCalibPoint.Enabled = true;
                FactoryDacButtonControl(-1);
                buttonAnalogOutputCalib.Text = "Enable";
                // 因為上面 DAC Point FocusElemnet 發狂了  強制調整顯示位置至button
                buttonAnalogOutputCalib.Focus();
            }
            updateStatusLabel();
        }
        /// <summary>
        /// Enter submits the measured output value for the current step. Other keys go through the
        /// same float-only filter as the FLstd box.
        /// </summary>
        private void textBoxAnalogOutput_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') // 當鍵入移位時、停止輸入字符串
            {
                TextBox tb = (TextBox)sender;
                string temp = tb.Text;
                if (float.TryParse(temp, out float value))
                {
                    // Pulse calibration is one step. The measured frequency goes with command
                    // 0x0111, and calling buttonAnalogOutputCalib_Click while DAC mode is on then
                    // leaves DAC mode.
                    if (Ctrl_Profile.ctrl.factoryCalibPulseOutput)
                    {
                        if (!Ctrl_Profile.ctrl.fts_factory_command(0x0111, value))
                        {
                            Ctrl_Profile.ctrl.ctrlStatus = "Write Pulse Calib Failed";
                            updateStatusLabel();
                            return;
                        }
                        // 去執行calib
                        buttonAnalogOutputCalib_Click(null, null);
                    }
                    else
                    {
                        // Stores the measured value against the current channel, type and point,
                        // together with the DAC code FactoryDacButtonControl last sent.
                        if (!Ctrl_Profile.ctrl.ths_dac_calib_set_point(CalibIdx2Channel[ChOutputChannelIdx],
                            CalibIdx2Type[ChOutputChannelIdx],
                            ChOutputPointIdx[ChOutputChannelIdx],
                            ChOutputChannelDAC, value)) //設定
                        {
                            Ctrl_Profile.ctrl.ctrlStatus = "Write DAC Point Failed";
                            updateStatusLabel();
                            return;
                        }
                        // 以第一次校正為例
                        if ((ChOutputPointIdx[ChOutputChannelIdx] + 1) >= Ctrl_Profile.ctrl.factoryCalibDacPointCount)
                        {
                            ChOutputChannelIdx++;
                            if (ChOutputChannelIdx >= ChOutputChannelMax)
                            {
                                if (Ctrl_Profile.ctrl.factoryCalibPulseEnabled)
                                {
                                    Ctrl_Profile.ctrl.factoryCalibPulseOutput = true;
                                }
                                else
                                {
                                    buttonAnalogOutputCalib_Click(null, null);    // 以Button Click的方式來講 一次只能一次Point 所以不會跑超過三回合
                                    return;
                                }
                            }
                        }
                        // Advances to the next point of the same channel. A channel not yet used
                        // since entering DAC mode wraps its parked 100 to point 0. Once pulse has
                        // just been switched on, this takes the pulse branch instead.
                        FactoryDacButtonControl(ChOutputChannelIdx); //控制button 畫面 代表現在1 point檢查完 進入了2 point
                    }
                }
            }
            else if (e.KeyChar != 8) //考慮退格的字元輸入
            {
                TextBox tb = (TextBox)sender;
                string temp = tb.Text;
                if (temp == string.Empty)
                {
                    if ((e.KeyChar == '-') || (e.KeyChar == '+'))
                        return;
                }
                // Same leading-sign and append check as textBoxFLstd_KeyPress.
                temp += e.KeyChar;
                if (!float.TryParse(temp, out float value))
                {
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Marks manufacturing as done. After unlocking, it reads register 76 into id_temp, writes
        /// 0 to register 158, then sends command 0x0501 without waiting for a reply and pauses 100
        /// ms. On success the Set MNF Mode button replaces the Done button. Every branch blanks
        /// modbusStatus.
        /// </summary>
        private void buttonMNF_Done_Click(object sender, EventArgs e)
        {
            // id_temp starts as the current station, so the final assignment keeps that station
            // when unlocking fails.
            UInt16 id_temp = Ctrl_Profile.ctrl.unitTargetStationID;
            if (Ctrl_Profile.ctrl.fts_factory_unlock() == true) // 先解鎖
            {
                if (!Modbus_Poll.modbus.ReadSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 76, ref id_temp))
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Set Manufacturing Done FAIL";
                    Modbus_Poll.modbus.modbusStatus = " ";
                }
                else
                {
                    if (Modbus_Poll.modbus.WriteSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 158, 0))//writeholdingregister
                    {
                        bool resp = Ctrl_Profile.ctrl.fts_factory_command_noResponse(0x0501, 1);
                        System.Threading.Thread.Sleep(100);
                        if (resp == true)
                        {
                            Ctrl_Profile.ctrl.ctrlStatus = "Set Manufacturing Done OK";
                            Modbus_Poll.modbus.modbusStatus = " ";
                            buttonSET_MNF_Mode.Visible = true;
                            buttonMNF_Done.Visible = false;
                        }
                        else
                        {
                            Ctrl_Profile.ctrl.ctrlStatus = "Set Manufacturing Done Command FAIL";
                            Modbus_Poll.modbus.modbusStatus = " ";
                        }

                    }
                    else
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Set Manufacturing Done FAIL";
                        Modbus_Poll.modbus.modbusStatus = " ";
                    }
                }
            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Unlock Modbus Registers FAIL";
                Modbus_Poll.modbus.modbusStatus = " ";
            }
            updateStatusLabel();
            // If the register 76 read succeeded, the form switches to that value as its station
            // ID, even when the later write or command failed. The byte cast keeps only the low 8
            // bits, so 0x0102 becomes 2.
            Ctrl_Profile.ctrl.unitTargetStationID = (byte)id_temp;
            this.Text = VersionCode + "  Station " + Ctrl_Profile.ctrl.unitTargetStationID.ToString() + "*";
        }
    }
}
