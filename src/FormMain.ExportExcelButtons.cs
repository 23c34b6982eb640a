/*
 * Backs the main form's export, value-conversion and device-parameter actions, and defines two
 * custom buttons. Plotted chart points go out to a comma-separated text file, and a row of values
 * can be appended to an Excel worksheet through an OLE DB connection. The compensation handlers
 * move six floats between text boxes and the device in one fixed order, and report each outcome
 * through the shared status string and updateStatusLabel. SwitchButton toggles with every click
 * and draws a colored bar. PressButtonEx cycles through labeled states while held down and raises
 * Click only on release.
 */
using System;
using System.Drawing;
using System.IO;
using System.Data.OleDb;
using System.Windows.Forms;

namespace UI01
{
    public partial class FormMain : Form /* UI form */
    {
        // plot export file creator
        private void plot_export_create_file(string filename)
        {
            // The writer is kept in the plot_export_sw field and closed at the end, so one export
            // runs at a time.
            plot_export_sw = new StreamWriter(filename);

            plot_export_sw.Write("Time");

            // Only the first two chart series are exported, and the header row holds "Time" plus
            // their names.
            for (int i = 0; i < 2; i++)
            {
                plot_export_sw.Write("," + chart1.Series[i].Name);
            }

            int data_counter = 2;

            // The counter runs from 2 to plot_data_counter + 2, so the loop writes exactly
            // plot_data_counter rows: with 3 points, point_index takes 0, 1 and 2.
            int data_end = plot_data_counter + 2;

            int point_index = 0;

            while (data_counter < data_end)
            {
                // Each row begins with a line break, which ends the previous line, so the file has
                // no trailing newline.
                plot_export_sw.WriteLine();

                // The timestamp is written in the yyyy/MM/dd HH:mm:ss pattern given in the format
                // string.
                string time = String.Format("{0:yyyy/MM/dd HH:mm:ss}", plot_date_time[point_index]); //"YYYY-MM-DD hh:mm:ss"

                plot_export_sw.Write(time);

                for (int i = 0; i < 2; i++)
                {
                    plot_export_sw.Write(",");

                    // Empty chart points are written as NaN so every row keeps the same number of
                    // columns.
                    if (chart1.Series[i].Points[point_index].IsEmpty)
                    {
                        plot_export_sw.Write("NaN");
                    }
                    else{
                        plot_export_sw.Write(chart1.Series[i].Points[point_index].YValues[0]);
                    }
                }
                data_counter++;
                point_index++;
			}
			plot_export_sw.Close();
		}

        // write to Excel
        private bool excel_open_insert(string FileName, string[] FieldNameAndType, string[] data)
        {
            // The file name is placed inside the connection string, so it must not contain a
            // single quote.
            string ConnectString = "provider=Microsoft.Jet.Oledb.4.0;Data Source='" + FileName + "';Extended Properties=Excel 8.0;";

            try
            {
                using (OleDbConnection conn = new OleDbConnection(ConnectString))
                {
                    conn.Open();
                    bool flag = false;
                    using (System.Data.DataTable dt = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null))
                    {
                        int Rows = dt.Rows.Count;
                        for (int i = 0; i < Rows; i++)
                        {
                            // Column 2 of the OLE DB tables schema holds the table name, and Excel
                            // lists each worksheet as its name followed by "$".
                            string table = dt.Rows[i][2].ToString().Trim();

                            Console.WriteLine(table);

                            if (table == SheetName + "$")
                            {
                                flag = true;
                                break;
                            }
                        }

                        string SqlField = "";
                        bool First = true;

                        // The sheet is created only when it is missing, with each FieldNameAndType
                        // entry used as a column definition, for example "[Temp] double".
                        if (!flag)/*table not exist -> create*/
                        {
                            foreach (string Field in FieldNameAndType)
                            {
                                if (!First)
                                    SqlField += ",";
                                else
                                    First = false;

                                SqlField += Field;
                            }

                            string SqlCreateTable = "CREATE TABLE [" + SheetName + "] (" + SqlField + ")";

                            using (OleDbCommand cmdCreateTable = new OleDbCommand(SqlCreateTable, conn))
                            {
                                cmdCreateTable.ExecuteNonQuery();
                            }
                        }

                        {
                            SqlField = "";
                            First = true;

                            // Each data entry is pasted into the VALUES list as it stands, so
                            // strings must already carry their SQL quotes and the order must match
                            // the sheet's columns.
                            foreach (string Data in data)
                            {
                                // An "N/A" entry stops the insert and returns false, but a sheet
                                // created just above stays in the file.
                                if ((Data == "N/A") || (Data == "'N/A'"))
                                {
                                    MessageBox.Show("Data Field Invalid, Data not Log", "Data Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                                
                                if (!First)
                                    SqlField += ",";
                                else
                                    First = false;

                                SqlField += Data;
                            }

                            string SqlInsert = "INSERT INTO [" + SheetName + "$] VALUES(" + SqlField + ")";

                            using (OleDbCommand cmdInsert = new OleDbCommand(SqlInsert, conn))
                            {
                                cmdInsert.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Create MS Excel File Error, Data not log", "OLEDB Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The status is set only after both the table step and the insert succeed.
            Modbus_Poll.modbus.modbusStatus = "Write successful";
            return true;
        }

        private float ObjectToFloat(Object obj)
        {
            bool obj_is_invalid = false;
            string temp = "";

            if (obj == null)
            {
                obj_is_invalid = true;
            }
            else
            {
                temp = obj.ToString();
                if (temp == "")
                {
                    obj_is_invalid = true;
                }
            }

            float ans;

            // Null, empty and unparsable inputs all return the float whose bits are 0xFFFFFFFF,
            // which IEEE 754 defines as a NaN, so callers must test with float.IsNaN rather than
            // ==.
            if (obj_is_invalid == false)
            {
                try
                {
                    // float.Parse follows the current culture, so the decimal separator depends on
                    // system settings.
                    ans = float.Parse(temp);
                }
                catch (Exception)
                {
                    uint tt = 0xFFFFFFFF;
                    ans = BitConverter.ToSingle(BitConverter.GetBytes(tt), 0);
                }
            }
            else
            {
                uint tt = 0xFFFFFFFF;
                ans = BitConverter.ToSingle(BitConverter.GetBytes(tt), 0);
            }

            return ans;
        }
        
        private string ObjectToString(Object obj)
        {
            if (obj == null)
            {
                return "";
            }
            return obj.ToString();
        }

        private string FloatToString(float value)
        {
            // Formats to four decimals and then trims trailing zeros and the point.
            char[] trimChars = { '0', '.' };

            string temp = value.ToString("F4");

            // Trace for 10f: "10.0000" loses four zeros, then the ".", and the break then stops it
            // before it removes the integer's own zero, giving "10". For 2.5f the result is "2.5".
            while ((temp.LastIndexOfAny(trimChars) == temp.Length - 1) && (temp.Length > 1))
            {
                string t = temp.Substring(temp.Length - 1);
                temp = temp.Remove(temp.Length - 1, 1);
                if (t == ".") break;
            }

            return temp;
        }

        private bool StringToDouble(string text, ref double number, string item_name)
        {
            // An empty string and unparsable text both show the same error box, and in either case
            // number is left unchanged.
            if (text != "")
            {
                double dTemp;
				if (Double.TryParse(text, out dTemp))
                {
					number = dTemp;
					return true;
				}
			}

			MessageBox.Show("Invalid Input of " + item_name, "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}

        private bool string_to_float(string text, ref float value, string message)
        {
            try
            {
                // On failure value is left as it was and the message becomes the controller
                // status, which the caller shows.
                value = Convert.ToSingle(text);
                return true;
            }
            catch (Exception)
            {
                Ctrl_Profile.ctrl.ctrlStatus = message;
                return false;
            }
        }

        private void button_read_comp_param_Click(object sender, EventArgs e)
        {
            // These defaults are overwritten when the read succeeds, and on failure the text boxes
            // are left as they are.
            float[] to_read = { 25.0f, 50.0f, 1013.25f, 25.0f, 50.0f, 1013.25f };

            // Six floats are read from register 0x0500 in the order calibration T, H, P, then
            // measurement T, H, P. The write handler uses the same address and order.
            if (Modbus_Poll.modbus.ReadFloat(Ctrl_Profile.ctrl.unitTargetStationID, 0x0500, 6, ref to_read) == true)
            {
                textBox_calib_T.Text = to_read[0].ToString();
                textBox_calib_H.Text = to_read[1].ToString();
                textBox_calib_P.Text = to_read[2].ToString();
                textBox_meas_T.Text = to_read[3].ToString();
                textBox_meas_H.Text = to_read[4].ToString();
                textBox_meas_P.Text = to_read[5].ToString();
                Ctrl_Profile.ctrl.ctrlStatus = "Read Compensation Parameters OK";
            }
            else
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Read Compensation Parameters FAIL";
            }
            updateStatusLabel();
        }
        
        private void button_write_comp_param_Click(object sender, EventArgs e)
        {
            float[] to_write = { 25.0f, 50.0f, 1013.25f, 25.0f, 50.0f, 1013.25f };

            // && stops at the first bad field, so ctrlStatus keeps that field's message and
            // nothing is written.
            if (string_to_float(textBox_calib_T.Text, ref to_write[0], "calibration temperature invalid") &&
                string_to_float(textBox_calib_H.Text, ref to_write[1], "calibration humidity invalid") &&
                string_to_float(textBox_calib_P.Text, ref to_write[2], "calibration pressure invalid") &&
                string_to_float(textBox_meas_T.Text, ref to_write[3], "measure temperature invalid") &&
                string_to_float(textBox_meas_H.Text, ref to_write[4], "measure humidity invalid") &&
                string_to_float(textBox_meas_P.Text, ref to_write[5], "measure pressure invalid"))
            {
                // The unlock must succeed before the write, and if it fails the device is not
                // touched.
                if (Ctrl_Profile.ctrl.fts_factory_unlock() != true)
                {
                    Ctrl_Profile.ctrl.ctrlStatus = "Flash Can Not Unlock";
                }
                else
                {
                    if (Modbus_Poll.modbus.WriteFloat(Ctrl_Profile.ctrl.unitTargetStationID, 0x0500, 6, to_write) == true)
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Write Compensation Parameters OK";
                    }
                    else
                    {
                        Ctrl_Profile.ctrl.ctrlStatus = "Write Compensation Parameters FAIL";
                    }
                }
            }
            updateStatusLabel();
        }

        public class SwitchButton : Button
        {
			private const int _barMarginX = 8;
			private const int _barHeight = 5;
			private bool _active = false;
			private int _barMarginY = _barHeight;
			private Color _colorON = Color.Green;
			private Color _colorOFF = Color.Gray;

			public SwitchButton()
				: base()
			{ this.TextAlign = ContentAlignment.TopCenter; }

			/// <summary>
			/// The state flips before base.OnClick, so Click handlers see the new state.
			/// </summary>
			protected override void OnClick(EventArgs e)
			{
				_active = !_active;
				base.OnClick(e);
				this.Invalidate();
			}

			protected override void OnPaint(PaintEventArgs pevent)
			{
				base.OnPaint(pevent);

				int xStart = _barMarginX;
				// yStart equals yEnd, so the bar is a horizontal line _barHeight thick. With
				// Height 30 and the default margin of 5, it is centered at y = 20.
				int yStart = this.Size.Height - _barHeight - _barMarginY;
				int xEnd = this.Size.Width - _barMarginX;
				int yEnd = this.Size.Height - _barHeight - _barMarginY;
				Pen pen = new Pen(_active ? _colorON : _colorOFF);
				pen.Width = _barHeight;
				pevent.Graphics.DrawLine(pen, xStart, yStart, xEnd, yEnd);
				pen.Dispose();
			}

			public void SetStateActive(){ _active = true; Invalidate(); }
			public void SetStateIdle() { _active = false; Invalidate(); }

            public int BarMarginY
            {
				set { _barMarginY = value; this.Invalidate(); }
				get { return _barMarginY; }
            }

			public bool ActiveState
			{
				set { _active = value; this.Invalidate(); }
				get { return _active; }
			}
		}

		public class PressButtonEx : Button
		{
			private int StateMax = 1;
			private int StateNow = 0;
			private int StateIntervalMs = 2000;
			private System.Timers.Timer StateTimer;
			private string[] StateLabel = { "BUTTON" };

			public PressButtonEx()
				: base()
			{
				StateTimer = new System.Timers.Timer();
				// SynchronizingObject makes Elapsed run on the control's UI thread, so the
				// callback can set Text and call Invalidate directly.
				StateTimer.SynchronizingObject = this;
				StateTimer.Interval = StateIntervalMs;
				StateTimer.AutoReset = true;
				StateTimer.Elapsed += StateTimerTickCallBack;
	        }

			/// <summary>
			/// Suppressed so that Click is raised only from OnMouseUp, after the hold has chosen a
			/// state.
			/// </summary>
			protected override void OnClick(EventArgs e)
			{
				//NOP
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				StateTimer.Start();
				base.OnMouseDown(e);
			}

			protected override void OnMouseUp(MouseEventArgs e)
			{
				StateTimer.Stop();
				base.OnMouseUp(e);
				// Click fires before StateNow is reset, so handlers read the state reached by the
				// hold. With a 2000 ms interval, StateMax 3 and a 5 s hold, ticks at 2 s and 4 s
				// give StateIndex 2, and the index then drops back to 0.
				base.OnClick(e);
				StateNow = 0;
				Text = StateLabel[StateNow];
			}

			public void SetStates(int StateCountMax, string[] StateLabelArray)
            {
				StateMax = StateCountMax;
				// StateLabelArray must hold no more than StateCountMax entries. Slots it does not
				// fill stay null.
				StateLabel = new string[StateMax];
				for(int i=0; i<StateLabelArray.Length; i++)
                {
					StateLabel[i] = StateLabelArray[i];
                }
            }

			public int StateIndex
			{
				get { return StateNow; }
			}

			public int StateTimeIntervalMs
			{
				// Interval is a double, and Convert.ToInt32 rounds it to the nearest whole
				// millisecond.
				get { return Convert.ToInt32(StateTimer.Interval); }
				set { StateTimer.Interval = value; }
			}

			private void StateTimerTickCallBack(Object sender, System.Timers.ElapsedEventArgs e)
			{
				StateNow++;
				// The state wraps back to 0 after StateMax - 1, so a long hold keeps cycling
				// through the labels.
				if(StateNow >= StateMax)
                {
					StateNow = 0;
				}

				Text = StateLabel[StateNow];

				Invalidate();
			}
        }
    }
}
