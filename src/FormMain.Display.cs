/*
 * Runs the live display for a unit polled over Modbus. A display timer reads four floats starting
 * at register 0, appends them to a two-series chart with a paging X window and auto-scaled Y axes,
 * and updates the value labels; if the read fails, it stops polling and closes the port. Menu and
 * button handlers pick the logger interval and pause the timer while log or export file dialogs
 * are open. Unit selection is translated both ways between UI group/index pairs and the
 * quantity/unit codes kept in registers 88/112 and 154/156, with tables that shift when
 * unitEnableCMM is set. Controls touched from other threads are updated through Invoke.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace UI01
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// The five interval handlers behave as a radio group: each one checks its own menu item,
        /// unchecks the other four and sets plot_logger_interval to the value matching that item. A
        /// new interval needs its own handler and an extra uncheck line in every existing handler.
        /// </summary>
        private void toolStripMenuItem_1_second_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem_1_second.CheckState = CheckState.Checked;
            ToolStripMenuItem_10_seconds.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_30_seconds.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_1_minute.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_10_minutes.CheckState = CheckState.Unchecked;
            plot_logger_interval = 1;
        }

        private void ToolStripMenuItem_10_seconds_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem_1_second.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_10_seconds.CheckState = CheckState.Checked;
            ToolStripMenuItem_30_seconds.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_1_minute.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_10_minutes.CheckState = CheckState.Unchecked;
            plot_logger_interval = 10;
        }

        private void ToolStripMenuItem_30_seconds_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem_1_second.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_10_seconds.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_30_seconds.CheckState = CheckState.Checked;
            ToolStripMenuItem_1_minute.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_10_minutes.CheckState = CheckState.Unchecked;
            plot_logger_interval = 30;
        }

        private void ToolStripMenuItem_1_minute_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem_1_second.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_10_seconds.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_30_seconds.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_1_minute.CheckState = CheckState.Checked;
            ToolStripMenuItem_10_minutes.CheckState = CheckState.Unchecked;
            plot_logger_interval = 60;
        }

        private void ToolStripMenuItem_10_minutes_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem_1_second.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_10_seconds.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_30_seconds.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_1_minute.CheckState = CheckState.Unchecked;
            ToolStripMenuItem_10_minutes.CheckState = CheckState.Checked;
            // The largest interval on offer, 600, goes with the ten-minute item.
            plot_logger_interval = 600;
        }

        /// <summary>
        /// Each tick does one block read. On success it updates the chart, axes and labels and
        /// returns early. Everything after that if block is the failure path, which stops the timer
        /// and closes the port.
        /// </summary>
        private void timerDisplay_Tick(object sender, EventArgs e)
        {
            // fm[0] drives Series[0], the primary Y axis and labelValue1. fm[1] drives Series[1],
            // AxisY2 and labelValue2. fm[3] feeds the voltage label on tab 5. All four values are
            // passed to plot_add.
            float[] fm = new float[4];

            // Reads four consecutive floats from register 0 of the target station. A false return
            // skips the whole display update and falls through to the shutdown code below.
            if (Modbus_Poll.modbus.ReadFloat(Ctrl_Profile.ctrl.unitTargetStationID, 0, 4, ref fm))
            {
                // The same timestamp is appended to plot_date_time for this point, and its
                // HH:mm:ss text is kept in the now field.
                dt = DateTime.Now;
                now = dt.ToString("HH:mm:ss");
                // FirstEntry is set again by buttonClear, by this method's failure path and by
                // output1_read_config's failure path. The next successful tick then starts a new
                // chart: counters, timestamps and both series are cleared, the view starts at
                // position 1, and the X zoom handler is run once so the view size matches the
                // current zoom before the first point is added.
                if (this.FirstEntry == true)
                {
                    ViewPositionNow = 0;
                    plot_data_counter = 0;
                    plot_date_time.Clear();
                    chart1.Series[0].Points.Clear();
                    chart1.Series[1].Points.Clear();

                    ViewPositionStart = 1;
                    chart1.ChartAreas[0].AxisX.ScaleView.Position = 1;
                    trackBar_XZoom_ValueChanged(null, null);
                    this.FirstEntry = false;
                }

                plot_date_time.Add(dt);
                // ViewPositionNow counts the points added since the chart was reset. When it
                // reaches the end of the current window, the view pages forward so the window
                // starts at the newest point. Example with XZoomValueNow 100 and ViewPositionStart
                // 1: at ViewPositionNow 101 the position becomes 101, the axis maximum 201 and the
                // start 101.
                if (ViewPositionNow == ViewPositionStart + XZoomValueNow)
                {
                    chart1.ChartAreas[0].AxisX.ScaleView.Position = ViewPositionNow;
                    chart1.ChartAreas[0].AxisX.ScaleView.Size = XZoomValueNow;
                    chart1.ChartAreas[0].AxisX.Maximum = ViewPositionNow + XZoomValueNow;
                    ViewPositionStart = ViewPositionNow;
                }
                // This covers a count that is already past the window end, for example after the
                // zoom width was reduced. The view pages immediately, but ScaleView.Size is left
                // as it is.
                if (ViewPositionNow > (ViewPositionStart + XZoomValueNow))
                {
                    chart1.ChartAreas[0].AxisX.ScaleView.Position = ViewPositionNow;
                    chart1.ChartAreas[0].AxisX.Maximum = ViewPositionNow + XZoomValueNow;
                    ViewPositionStart = ViewPositionNow;
                }

                // The point is added after any paging, so it falls inside the visible window.
                plot_add(fm);

                // If either lookup throws, data_max and data_min keep the values from the previous
                // tick.
                try
                {
                    DataPoint maximum = chart1.Series[0].Points.FindMaxByValue("Y", 0);
                    data_max = maximum.YValues[0];
                    DataPoint minimum = chart1.Series[0].Points.FindMinByValue("Y", 0);
                    data_min = minimum.YValues[0];
                }
                catch (Exception)
                {
                }

                // YZoom position 0 fits the axis tightly around the data. Example with data
                // between 3.456 and 3.789: the maximum is 3.79 + 0.1 = 3.89, the minimum is 3.46 -
                // 0.1 = 3.36, and the interval is 0.53 / 10 = 0.053. The scale boxes are then set
                // to mirror the axis limits.
                if (trackBar_YZoom.Value == 0)
                {
                    chart1.ChartAreas[0].AxisY.Maximum = Math.Round(data_max, 2) + 0.1;
                    chart1.ChartAreas[0].AxisY.Minimum = Math.Round(data_min, 2) - 0.1;
                    chart1.ChartAreas[0].AxisY.Interval = (chart1.ChartAreas[0].AxisY.Maximum - chart1.ChartAreas[0].AxisY.Minimum) / 10;

                    if ((chart1.ChartAreas[0].AxisY.Maximum - chart1.ChartAreas[0].AxisY.Minimum) <= 0.1)
                    {
                        numericUpDown_Max_Scale.Value = (decimal)chart1.ChartAreas[0].AxisY.Maximum + 0.1m;
                    }
                    else
                    {
                        numericUpDown_Max_Scale.Value = (decimal)chart1.ChartAreas[0].AxisY.Maximum;
                    }

                    numericUpDown_Min_Scale.Value = (decimal)chart1.ChartAreas[0].AxisY.Minimum;

                }

                else if (trackBar_YZoom.Value == 1)
                {
                    // YZoom position 1 snaps to multiples of 5, and only one end moves each tick.
                    // For a non-negative reading, the maximum becomes the next multiple of 5
                    // strictly above data_max: 12.3 gives (int)3.46 × 5 = 15, and 15 gives 20. The
                    // minimum stays at the last stored AxisY_min_initial.
                    if (fm[0] >= 0 && !float.IsNaN(fm[0]))
                    {
                        chart1.ChartAreas[0].AxisY.Minimum = AxisY_min_initial;
                        chart1.ChartAreas[0].AxisY.Maximum = (int)(data_max / 5 + 1) * 5;
                        AxisY_max_initial = chart1.ChartAreas[0].AxisY.Maximum;

                    }
                    else if (fm[0] < 0 && !float.IsNaN(fm[0]))
                    {
                        // For a negative reading, the minimum moves and the maximum stays at the
                        // stored AxisY_max_initial. The int cast truncates toward zero: data_min
                        // -7.2 gives (int)(-2.44) = -2, so the minimum is -10.
                        chart1.ChartAreas[0].AxisY.Maximum = AxisY_max_initial;
                        chart1.ChartAreas[0].AxisY.Minimum = (int)(data_min / 5 - 1) * 5;
                        AxisY_min_initial = chart1.ChartAreas[0].AxisY.Minimum;
                    }
                    else
                    {
                        // A NaN reading sets both limits to NaN, which makes the chart choose the
                        // axis range automatically.
                        chart1.ChartAreas[0].AxisY.Maximum = Double.NaN;
                        chart1.ChartAreas[0].AxisY.Minimum = Double.NaN;
                    }
                    if ((chart1.ChartAreas[0].AxisY.Maximum - chart1.ChartAreas[0].AxisY.Minimum) <= 1)
                    {
                        numericUpDown_Max_Scale.Value = (decimal)chart1.ChartAreas[0].AxisY.Maximum + 1;//Modified for the issue of can not zoom in
                    }
                    else
                    {
                        // Converting NaN to decimal throws, and so does a value outside the box's
                        // range. With NaN limits, the range test above is false, so this catch
                        // sets 100 and the minimum box's catch below sets 10.
                        try
                        {
                            numericUpDown_Max_Scale.Value = (decimal)chart1.ChartAreas[0].AxisY.Maximum;
                        }
                        catch
                        {
                            numericUpDown_Max_Scale.Value = 100;
                        }
                        
                    }
                    try
                    {
                        numericUpDown_Min_Scale.Value = (decimal)chart1.ChartAreas[0].AxisY.Minimum;
                    }
                    catch
                    {
                        numericUpDown_Min_Scale.Value = 10;
                    }
                    
                    // Ten grid divisions over the chosen range. With NaN limits the interval is
                    // NaN as well.
                    chart1.ChartAreas[0].AxisY.Interval = (chart1.ChartAreas[0].AxisY.Maximum - chart1.ChartAreas[0].AxisY.Minimum) / 10;
                }

                display_ch1(fm[0]);

                //////////For chart2////////////////
                try
                {
                    // Series[1] extremes, with the same rule: if the lookup throws, the previous
                    // values are kept.
                    DataPoint maximum = chart1.Series[1].Points.FindMaxByValue("Y", 0);
                    data_max_2 = maximum.YValues[0];
                    DataPoint minimum = chart1.Series[1].Points.FindMinByValue("Y", 0);
                    data_min_2 = minimum.YValues[0];
                }
                catch (Exception)
                {
                }

                // AxisY2 uses the same sign-driven multiple-of-5 rule as YZoom position 1, but it
                // is applied on every tick whatever the trackbar shows. A NaN reading gives a
                // fixed -200 to 200 range instead of automatic scaling.
                if (fm[1] >= 0 && !float.IsNaN(fm[1]))
                {
                    chart1.ChartAreas[0].AxisY2.Minimum = AxisY2_min_initial;
                    chart1.ChartAreas[0].AxisY2.Maximum = (int)(data_max_2 / 5 + 1) * 5;
                    AxisY2_max_initial = chart1.ChartAreas[0].AxisY2.Maximum;

                }
                else if (fm[1] < 0 && !float.IsNaN(fm[1]))
                {
                    chart1.ChartAreas[0].AxisY2.Maximum = AxisY2_max_initial;
                    chart1.ChartAreas[0].AxisY2.Minimum = (int)(data_min_2 / 5 - 1) * 5;
                    AxisY2_min_initial = chart1.ChartAreas[0].AxisY2.Minimum;
                }
                else
                {
                    chart1.ChartAreas[0].AxisY2.Maximum = 200;
                    chart1.ChartAreas[0].AxisY2.Minimum = -200;
                }
                chart1.ChartAreas[0].AxisY2.Interval = (chart1.ChartAreas[0].AxisY2.Maximum - chart1.ChartAreas[0].AxisY2.Minimum) / 10;

                display_ch2(fm[1]);

                // The counter is incremented after both series are updated, so the paging checks
                // on the next tick see the point just added.
                ViewPositionNow++;

                // The voltage and air temperature labels are refreshed only while tab index 5 is
                // selected. The temperature needs a second read of register 1044. If that read
                // fails, the label keeps its old text and polling goes on.
                if (tabControlMain.SelectedIndex == 5)
                {
                    if (!float.IsNaN(fm[3]))
                    {
                        label_fat_cta_volt.Text = fm[3].ToString("F3");
                    }
                    else
                    {
                        label_fat_cta_volt.Text = "---";
                    }

                    float _temp = 0;

                    if (Modbus_Poll.modbus.ReadSingleFloat(Ctrl_Profile.ctrl.unitTargetStationID, 1044, ref _temp))
                    {
                        if (!float.IsNaN(_temp))
                        {
                            label_fat_air_temp.Text = _temp.ToString("F1");
                        }
                        else
                        {
                            label_fat_air_temp.Text = "---";
                        }
                    }
                }

                // Returning here keeps the shutdown code below for failed block reads only.
                return;
            }
            // Hides the write-protection label and passes its negated visibility to
            // factory_ui_write_buttons_disable. The timer is stopped before the modal message box,
            // so no further ticks run while the box is open. FirstEntry is set so the next
            // connection starts a new chart, and portOpen is refreshed from IsOpen after Close.
            label_Flash_Write_Protection.Visible = false;
            factory_ui_write_buttons_disable(!label_Flash_Write_Protection.Visible);
            timerDisplay.Stop();
            Modbus_Poll.modbus.Close();
            Modbus_Poll.modbus.busy = false;
            FirstEntry = true;
            Ctrl_Profile.ctrl.portOpen = Modbus_Poll.modbus.IsOpen();
            this.Text = VersionCode;
            openToolStripMenuItem.Text = "&Open";
            MessageBox.Show("Modbus Communication Error, Stop Polling.", "Modbus Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /* For accessing display in different thread */
        private delegate void ui_cb_display(float value);

        /// <summary>
        /// Can be called from any thread: off the UI thread it re-invokes itself synchronously on
        /// the form's thread. It shows "N/A" when the value is NaN or when phyQuantity is 2. The
        /// number format comes from OutputDisplayFormat[0], which output1_read_config sets.
        /// </summary>
        private void display_ch1(float value)
        {
            if (this.InvokeRequired)
            {
                ui_cb_display cb = new ui_cb_display(display_ch1);
                this.Invoke(cb, new object[] { value });
            }
            else
            {
                if (!float.IsNaN(value) && OutputCfg[0].phyQuantity != 2)
                {
                    labelValue1.Text = value.ToString(OutputDisplayFormat[0]);
                }
                else
                {
                    labelValue1.Text = "N/A";
                }
            }
        }

        /// <summary>
        /// Channel 2 counterpart of display_ch1. It uses OutputCfg[1] and OutputDisplayFormat[1]
        /// and writes to labelValue2.
        /// </summary>
        private void display_ch2(float value)
        {
            if (this.InvokeRequired)
            {
                ui_cb_display cb = new ui_cb_display(display_ch2);
                this.Invoke(cb, new object[] { value });
            }
            else
            {
                if (!float.IsNaN(value) && OutputCfg[1].phyQuantity != 2)
                {
                    labelValue2.Text = value.ToString(OutputDisplayFormat[1]);
                }
                else
                {
                    labelValue2.Text = "N/A";
                }
            }
        }

        /* For accessing display in different thread */
        private delegate void ui_cb_paint_textbox(System.Windows.Forms.TextBox ctrl, Color color);

        /// <summary>
        /// Sets a text box's foreground color from any thread, marshalling through a synchronous
        /// Invoke when needed. paint_textbox_delay relies on it to restore the color from its
        /// worker thread.
        /// </summary>
        private void paint_textbox(System.Windows.Forms.TextBox ctrl, Color color)
        {
            if (this.InvokeRequired)
            {
                ui_cb_paint_textbox cb = new ui_cb_paint_textbox(paint_textbox);
                this.Invoke(cb, new object[] { ctrl, color });
            }
            else
            {
                ctrl.ForeColor = color;
            }
        }

        /// <summary>
        /// Reads and sets ForeColor directly, so it has to be called on the UI thread. A background
        /// thread sleeps for delay_ms and then puts the saved color back through paint_textbox. For
        /// example, a 500 ms delay shows the given color for half a second. A second call made
        /// during the delay saves the indicator color as the one to restore.
        /// </summary>
        private void paint_textbox_delay(System.Windows.Forms.TextBox ctrl, Color color, int delay_ms)
        {
            Thread th;
            // keep current color value
            Color color0 = ctrl.ForeColor;

            // change to indicate color
            ctrl.ForeColor = color;

            // start a thread
            th = new Thread(delegate ()
            {
                Thread.Sleep(delay_ms);
                paint_textbox(ctrl, color0);
            });
            // As a background thread, it does not keep the process alive if the form closes during
            // the sleep.
            th.IsBackground = true;
            th.Start();
        }

        private void display_quantity_unit()
        {
            // Passes registers 154 and 156, the same registers the unit handlers write for channel
            // 1 and channel 2, and fills the shared QuantityUnit[0] entry.
            Ctrl_Profile.ctrl.fts_read_display_unit(154, 156, ref this.QuantityUnit[0]);
        }




        /// <summary>
        /// Builds the unit lists according to unitEnableCMM. Adding "m³/min" at position 5 moves
        /// the codes after it up by one: Celsius goes from 5 to 6, Fahrenheit from 6 to 7 and the
        /// maximum from 7 to 8. The display-line combo indices therefore follow the positions in
        /// OutputUnitDisp, with "OFF" always last.
        /// </summary>
        private void output_quantity_init()
        {
            if (Ctrl_Profile.ctrl.unitEnableCMM)
            {
                OutputUnitFlow = new string[]               { "m/s", "fts", "Nm³/h", "Nm/s", "L/min", "m³/min" };
                setting_lcm_unit_Flow_cmm = 5;
                setting_lcm_unit_Temp_DegCelsius = 6;
                setting_lcm_unit_Temp_DegFahrenheit = 7;
                setting_lcm_unit_Unit_MAXIMUM = 8;
                OutputUnitDisp = new string[] { "m/s", "fts", "Nm³/h", "Nm/s", "L/min", "m³/min", "°C", "°F", "OFF" };
                output_volume_units = new string[] { "Nm³/h", "L/min", "m³/min" };
            }
            else
            {
                OutputUnitFlow = new string[]               { "m/s", "fts", "Nm³/h", "Nm/s", "L/min" };
                setting_lcm_unit_Temp_DegCelsius = 5;
                setting_lcm_unit_Temp_DegFahrenheit = 6;
                setting_lcm_unit_Unit_MAXIMUM = 7;
                OutputUnitDisp = new string[] { "m/s", "fts", "Nm³/h", "Nm/s", "L/min", "°C", "°F", "OFF" };
                output_volume_units = new string[] { "Nm³/h", "L/min" };
            }

            // Both combos are cleared before being refilled, so calling this again, for example
            // after unitEnableCMM changes, does not duplicate entries.
            comboBoxDispLine1.Items.Clear();
            comboBoxDispLine2.Items.Clear();

            foreach (string unit in OutputUnitDisp)
            {
                comboBoxDispLine1.Items.Add(unit);
                comboBoxDispLine2.Items.Add(unit);
            }


        }

        /// <summary>
        /// Fills the given unit combo with the unit names for a group and returns the quantity and
        /// unit codes for that group's first entry. Groups 0–2 show the combo. Group 3, group 4 and
        /// any other value hide it and give quantities 2, 3 and 4. The two branches differ only in
        /// the temperature default unit, 6 with CMM and 5 without, matching the Celsius codes in
        /// output_quantity_init. Any exception falls back to the velocity list with codes 0/0.
        /// </summary>
        private void output_quantity_ui_to_fw(ComboBox control, int group, out short quantity, out short unit)
        {
            if (Ctrl_Profile.ctrl.unitEnableCMM)
            {
                try
                {
                    if (group == 0)
                    {
                        control.Visible = true;
                        control.Items.Clear();
                        foreach (string str in output_velocity_units)
                        {
                            control.Items.Add(str);
                        }

                        quantity = 0;
                        unit = 0;
                    }
                    else if (group == 1)
                    {
                        control.Visible = true;
                        control.Items.Clear();
                        foreach (string str in output_volume_units)
                        {
                            control.Items.Add(str);
                        }

                        quantity = 0;
                        unit = 2;
                    }
                    else if (group == 2)
                    {
                        control.Visible = true;
                        control.Items.Clear();
                        foreach (string str in output_temperature_units)
                        {
                            control.Items.Add(str);
                        }

                        quantity = 1;
                        unit = 6;
                    }
                    else if (group == 3)
                    {
                        // Groups 3 and 4 have no unit choice, so the selector is hidden and the
                        // unit code is 0.
                        control.Visible = false;
                        quantity = 2;
                        unit = 0;
                    }
                    else if (group == 4)
                    {
                        control.Visible = false;
                        quantity = 3;
                        unit = 0;
                    }
                    else
                    {
                        control.Visible = false;
                        quantity = 4;
                        unit = 0;
                    }
                }
                catch (Exception)
                {
                    control.Visible = true;
                    control.Items.Clear();
                    foreach (string str in output_velocity_units)
                    {
                        control.Items.Add(str);
                    }

                    quantity = 0;
                    unit = 0;
                }
            }
            else
            {
                try
                {
                    if (group == 0)
                    {
                        control.Visible = true;
                        control.Items.Clear();
                        foreach (string str in output_velocity_units)
                        {
                            control.Items.Add(str);
                        }

                        quantity = 0;
                        unit = 0;
                    }
                    else if (group == 1)
                    {
                        control.Visible = true;
                        control.Items.Clear();
                        foreach (string str in output_volume_units)
                        {
                            control.Items.Add(str);
                        }

                        quantity = 0;
                        unit = 2;
                    }
                    else if (group == 2)
                    {
                        control.Visible = true;
                        control.Items.Clear();
                        foreach (string str in output_temperature_units)
                        {
                            control.Items.Add(str);
                        }

                        quantity = 1;
                        unit = 5;
                    }
                    else if (group == 3)
                    {
                        control.Visible = false;
                        quantity = 2;
                        unit = 0;
                    }
                    else if (group == 4)
                    {
                        control.Visible = false;
                        quantity = 3;
                        unit = 0;
                    }
                    else
                    {
                        control.Visible = false;
                        quantity = 4;
                        unit = 0;
                    }
                }
                catch (Exception)
                {
                    control.Visible = true;
                    control.Items.Clear();
                    foreach (string str in output_velocity_units)
                    {
                        control.Items.Add(str);
                    }

                    quantity = 0;
                    unit = 0;
                }
            }
        }

        /// <summary>
        /// Converts a group and combo index into firmware codes. Unit codes are positions in
        /// OutputUnitFlow: with CMM, group 1 index 2 gives unit 5 (m³/min) and group 2 index 1
        /// gives unit 7. Any group above 5 gives 0/0. An index outside the small tables, such as -1
        /// when nothing is selected, throws and is caught, also giving 0/0.
        /// </summary>
        private void output_quantity_ui_to_fw(int group, int index, out short quantity, out short unit)
        {
            if (Ctrl_Profile.ctrl.unitEnableCMM)
            {
                try
                {
                    if (group == 0)
                    {
                        short[] group_quantity = new short[3] { 0, 0, 0 };
                        short[] group_unit = new short[3] { 0, 1, 3 };
                        quantity = group_quantity[index];
                        unit = group_unit[index];
                    }
                    else if (group == 1)
                    {
                        short[] group_quantity = new short[3] { 0, 0, 0 };
                        short[] group_unit = new short[3] { 2, 4, 5 };
                        quantity = group_quantity[index];
                        unit = group_unit[index];
                    }
                    else if (group == 2)
                    {
                        short[] group_quantity = new short[2] { 1, 1 };
                        short[] group_unit = new short[2] { 6, 7 };
                        quantity = group_quantity[index];
                        unit = group_unit[index];
                    }
                    else if (group == 3)
                    {
                        quantity = 2;
                        unit = 0;
                    }
                    else if (group == 4)
                    {
                        quantity = 3;
                        unit = 0;
                    }
                    else if (group == 5)
                    {
                        quantity = 4;
                        unit = 0;
                    }
                    else
                    {
                        quantity = 0;
                        unit = 0;
                    }
                }
                catch (Exception)
                {
                    quantity = 0;
                    unit = 0;
                }
            }
            else
            {
                try
                {
                    if (group == 0)
                    {
                        short[] group_quantity = new short[3] { 0, 0, 0 };
                        short[] group_unit = new short[3] { 0, 1, 3 };
                        quantity = group_quantity[index];
                        unit = group_unit[index];
                    }
                    else if (group == 1)
                    {
                        // Without CMM the volume group has only two entries, so index 2 throws and
                        // ends in the 0/0 fallback.
                        short[] group_quantity = new short[2] { 0, 0 };
                        short[] group_unit = new short[2] { 2, 4 };
                        quantity = group_quantity[index];
                        unit = group_unit[index];
                    }
                    else if (group == 2)
                    {
                        short[] group_quantity = new short[2] { 1, 1 };
                        short[] group_unit = new short[2] { 5, 6 };
                        quantity = group_quantity[index];
                        unit = group_unit[index];
                    }
                    else if (group == 3)
                    {
                        quantity = 2;
                        unit = 0;
                    }
                    else if (group == 4)
                    {
                        quantity = 3;
                        unit = 0;
                    }
                    else if (group == 5)
                    {
                        quantity = 4;
                        unit = 0;
                    }
                    else
                    {
                        quantity = 0;
                        unit = 0;
                    }
                }
                catch (Exception)
                {
                    quantity = 0;
                    unit = 0;
                }
            }
        }

        /// <summary>
        /// Inverse of the index overload. For quantity 0 or 1, the unit code alone picks the group
        /// and index from the tables. With CMM, unit 5 gives group 1 index 2 and unit 7 gives group
        /// 2 index 1; without CMM, unit 6 gives group 2 index 1. Quantities 2–4 map to groups 3–5,
        /// and anything else maps to 0/0. A unit code outside the table throws and is caught as
        /// 0/0.
        /// </summary>
        private void output_quantity_fw_to_ui(short quantity, short unit, out int group, out int index)
        {
            if (Ctrl_Profile.ctrl.unitEnableCMM)
            {
                int[] ui_quantity_mb_idx2grp = new int[] { 0, 0, 1, 0, 1, 1, 2, 2 };
                int[] ui_quantity_mb_idx2index = new int[] { 0, 1, 0, 2, 1, 2, 0, 1 };

                try
                {
                    if (quantity == 0)
                    {
                        group = ui_quantity_mb_idx2grp[unit];
                        index = ui_quantity_mb_idx2index[unit];
                    }
                    else if (quantity == 1)
                    {
                        group = ui_quantity_mb_idx2grp[unit];
                        index = ui_quantity_mb_idx2index[unit];
                    }
                    else if (quantity == 2)
                    {
                        group = 3;
                        index = 0;
                    }
                    else if (quantity == 3)
                    {
                        group = 4;
                        index = 0;
                    }
                    else if (quantity == 4)
                    {
                        group = 5;
                        index = 0;
                    }
                    else
                    {
                        group = 0;
                        index = 0;
                    }
                }
                catch (Exception)
                {
                    group = 0;
                    index = 0;
                }
            }
            else
            {
                // These tables are one entry shorter than the CMM ones because "m³/min" is absent,
                // so the temperature codes 5 and 6 land in group 2.
                int[] ui_quantity_mb_idx2grp = new int[] { 0, 0, 1, 0, 1, 2, 2 };
                int[] ui_quantity_mb_idx2index = new int[] { 0, 1, 0, 2, 1, 0, 1 };

                try
                {
                    if (quantity == 0)
                    {
                        group = ui_quantity_mb_idx2grp[unit];
                        index = ui_quantity_mb_idx2index[unit];
                    }
                    else if (quantity == 1)
                    {
                        group = ui_quantity_mb_idx2grp[unit];
                        index = ui_quantity_mb_idx2index[unit];
                    }
                    else if (quantity == 2)
                    {
                        group = 3;
                        index = 0;
                    }
                    else if (quantity == 3)
                    {
                        group = 4;
                        index = 0;
                    }
                    else if (quantity == 4)
                    {
                        group = 5;
                        index = 0;
                    }
                    else
                    {
                        group = 0;
                        index = 0;
                    }
                }
                catch (Exception)
                {
                    group = 0;
                    index = 0;
                }
            }

        }

        /// <summary>
        /// When output_units_index_bypass[0] is true, the selection is neither converted nor
        /// written. Otherwise only the codes that changed are sent: quantity to register 88 and
        /// unit to register 154. The cached values are updated before each write.
        /// </summary>
        private void comboBoxOutUnit1_SelectedIndexChanged(object sender, EventArgs e)
        {
            short quantity, unit;

            if (output_units_index_bypass[0] == false)
            {
                output_quantity_ui_to_fw(output_groups_index[0], comboBoxOutUnit1.SelectedIndex, out quantity, out unit);
                if (OutputCfg[0].phyQuantity != quantity)
                {
                    OutputCfg[0].phyQuantity = quantity;
                    // The cached values must stay in step with the device, because later
                    // selections compare against them to decide whether to write.
                    Modbus_Poll.modbus.WriteSingleInt16(Ctrl_Profile.ctrl.unitTargetStationID,
                        88, quantity);
                }
                if (QuantityUnit[0].Ch1_unit != unit)
                {
                    QuantityUnit[0].Ch1_unit = unit;
                    Modbus_Poll.modbus.WriteSingleInt16(Ctrl_Profile.ctrl.unitTargetStationID,
                         154, unit);
                }
            }
        }

        /// <summary>
        /// Channel 2 uses registers 112 and 156. Its unit is cached in the same QuantityUnit[0]
        /// entry as channel 1, in Ch2_unit.
        /// </summary>
        private void comboBoxOutUnit2_SelectedIndexChanged(object sender, EventArgs e)
        {
            short quantity, unit;

            if (output_units_index_bypass[1] == false)
            {
                output_quantity_ui_to_fw(output_groups_index[1], comboBoxOutUnit2.SelectedIndex, out quantity, out unit);
                if (OutputCfg[1].phyQuantity != quantity)
                {
                    OutputCfg[1].phyQuantity = quantity;
                    Modbus_Poll.modbus.WriteSingleInt16(Ctrl_Profile.ctrl.unitTargetStationID,
                        112, quantity);
                }
                if (QuantityUnit[0].Ch2_unit != unit)
                {
                    QuantityUnit[0].Ch2_unit = unit;
                    Modbus_Poll.modbus.WriteSingleInt16(Ctrl_Profile.ctrl.unitTargetStationID,
                        156, unit);
                }
            }
        }

        /// <summary>
        /// Sets FirstEntry so the next tick clears the chart. Forcing LogEnable to true means the
        /// log handler's toggle turns logging off and closes the file. If the port is closed, the
        /// handler does nothing and LogEnable stays true.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            FirstEntry = true;
            LogEnable = true;
            button_Log_Click(null, null);
        }

        /// <summary>
        /// Works only while the port is open. The timer is paused while the dialog is shown and the
        /// file is written, so no new points arrive mid-export. It restarts whether or not a file
        /// was chosen.
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            if (Ctrl_Profile.ctrl.portOpen == true)
            {
                timerDisplay.Stop();
                SaveFileDialog ExportDialog = new SaveFileDialog();

                ExportDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                ExportDialog.Filter = "csv files (*.csv)|*.csv|txt files (*.txt)|*.txt|All files (*.*)|*.*";
                ExportDialog.FilterIndex = 1;
                ExportDialog.RestoreDirectory = true;
                // CheckFileExists false lets the user type a new file name.
                ExportDialog.CheckFileExists = false;

                if (ExportDialog.ShowDialog() == DialogResult.OK)
                {
                    ExcelFilePath = ExportDialog.FileName;
                    plot_export_create_file(ExcelFilePath);
                }
                timerDisplay.Start();
            }
        }

        /// <summary>
        /// Toggles logging. Turning it on keeps it on only if a file is chosen and
        /// plot_logger_create_file returns true; cancelling leaves it off. Turning it off closes
        /// the log file. The button caption shows the final state once the timer has restarted.
        /// </summary>
        private void button_Log_Click(object sender, EventArgs e)
        {
            if (Ctrl_Profile.ctrl.portOpen == true)
            {
                timerDisplay.Stop();
                LogEnable = !LogEnable;
                if (LogEnable)
                {
                    SaveFileDialog LogDialog = new SaveFileDialog();

                    LogDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    LogDialog.Filter = "csv files (*.csv)|*.csv|txt files (*.txt)|*.txt|All files (*.*)|*.*";
                    LogDialog.FilterIndex = 1;
                    LogDialog.RestoreDirectory = true;
                    LogDialog.CheckFileExists = false;

                    if (LogDialog.ShowDialog() == DialogResult.OK)
                    {
                        ExcelFilePath = LogDialog.FileName;
                        LogEnable = plot_logger_create_file(ExcelFilePath);
                    }
                    else
                    {
                        LogEnable = false; 
                    }
                }
                else
                {
                    plot_logger_close_file();
                }
                timerDisplay.Start();
                this.buttonLog.Text = "Log (" + (LogEnable == true ? "ON" : "OFF") + ")";
            }
        }

        /// <summary>
        /// Reads output 1's configuration from register 82 into OutputCfg[0] and loads it into the
        /// controls. The level boxes are reset to 0–20 first, so a range narrowed for an earlier
        /// configuration does not reject the new values. On a read failure, polling stops as in the
        /// tick handler, but the message box comes before the port is closed.
        /// </summary>
        private void output1_read_config()
        {
            numericUpDownLevelUpper1.Maximum = 20;
            numericUpDownLevelUpper1.Minimum = 0;
            numericUpDownLevelLower1.Maximum = 20;
            numericUpDownLevelLower1.Minimum = 0;

            if (Ctrl_Profile.ctrl.fts_read_output_config(82, ref this.OutputCfg[0]))
            {
                Ctrl_Profile.ctrl.ctrlStatus = "Read OUT1 Config";

                try
                {
                    // voltageOrCurrent 0 selects voltage output, and any other value selects
                    // current.
                    if (this.OutputCfg[0].voltageOrCurrent == 0)
                        this.radioButtonVolt1.Checked = true;
                    else
                        this.radioButtonCurr1.Checked = true;
                    this.comboBoxAnalogRange1.SelectedIndex = output_analogOutRange_to_idx(OutputCfg[0].lowerOutRange, OutputCfg[0].upperOutRange, 1);

                    // Register 142 packs one signed byte per span limit: the low byte goes with
                    // the lower measure range and the high byte with the upper. For example,
                    // 0xFE01 gives -2 for the upper limit and 1 for the lower. If the read fails,
                    // span_type stays 0 and both bytes are 0.
                    if (Ctrl_Profile.ctrl.unitDecimalSpanEnable)
                    {
                        ushort span_type = 0;
                        Modbus_Poll.modbus.ReadSingleUInt16(Ctrl_Profile.ctrl.unitTargetStationID, 142, ref span_type);
                        double span_max = 0.0;
                        double span_min = 0.0;
                        byte[] span_type_split = new byte[2];
                        span_type_split[0] = (byte)(span_type & 0xff);
                        span_type_split[1] = (byte)(span_type >> 8);
                        decimal_int_to_span(ref span_max, OutputCfg[0].upperMeasureRange, (sbyte)span_type_split[1]);
                        decimal_int_to_span(ref span_min, OutputCfg[0].lowerMeasureRange, (sbyte)span_type_split[0]);
                        this.numericUpDownAnalogUpper1.Value = (decimal)(span_max);
                        this.numericUpDownAnalogLower1.Value = (decimal)(span_min);
                    }
                    else
                    {
                        // Without decimal spans, the stored measure ranges are shown as whole
                        // numbers.
                        this.numericUpDownAnalogUpper1.Value = OutputCfg[0].upperMeasureRange;
                        this.numericUpDownAnalogLower1.Value = OutputCfg[0].lowerMeasureRange;
                    }

                    //////////////////////
                    //For alarm function//
                    //////////////////////
                    if (OutputCfg[0].alarmMode != 0)
                    {
                        // Alarm points and levels are stored in tenths, so a stored 125 is shown
                        // as 12.5.
                        numericUpDownSwitchUpper1.Value = System.Convert.ToDecimal((float)OutputCfg[0].upperPoint / 10.0f);
                        numericUpDownSwitchLower1.Value = System.Convert.ToDecimal((float)OutputCfg[0].lowerPoint / 10.0f);
                        numericUpDownLevelUpper1.Value = System.Convert.ToDecimal((float)OutputCfg[0].upperLevel / 10.0f);
                        numericUpDownLevelLower1.Value = System.Convert.ToDecimal((float)OutputCfg[0].lowerLevel / 10.0f);
                        // The level limits are set after the values are loaded. NumericUpDown
                        // clamps Value when its limits change, so a value outside the new range
                        // moves to the nearest limit. With dip-switch mode active, switch 1
                        // chooses 4–20 (when 0) or 0–10. Otherwise the limits come from the
                        // voltage or current range tables, indexed by the selected analog range.
                        if (Ctrl_Profile.ctrl.fts_read_dipswitch_status() == 1)
                        {
                            if (Ctrl_Profile.ctrl.fts_read_dipswitch1_status() == 0)
                            {
                                numericUpDownLevelUpper1.Maximum = 20;
                                numericUpDownLevelUpper1.Minimum = 4;
                                numericUpDownLevelLower1.Maximum = 20;
                                numericUpDownLevelLower1.Minimum = 4;
                            }
                            else
                            {
                                numericUpDownLevelUpper1.Maximum = 10;
                                numericUpDownLevelUpper1.Minimum = 0;
                                numericUpDownLevelLower1.Maximum = 10;
                                numericUpDownLevelLower1.Minimum = 0;
                            }
                            
                        }
                        else
                        {
                            short max, min;

                            if (radioButtonVolt1.Checked == true)
                            {
                                min = voltage_ranges_min[comboBoxAnalogRange1.SelectedIndex];
                                max = voltage_ranges_max[comboBoxAnalogRange1.SelectedIndex];
                            }
                            else
                            {
                                min = current_ranges_min[comboBoxAnalogRange1.SelectedIndex];
                                max = current_ranges_max[comboBoxAnalogRange1.SelectedIndex];
                            }

                            numericUpDownLevelUpper1.Maximum = max;
                            numericUpDownLevelUpper1.Minimum = min;
                            numericUpDownLevelLower1.Maximum = max;
                            numericUpDownLevelLower1.Minimum = min;
                        }
                    }

                    // Assigning Checked does not raise CheckedChanged when the value is unchanged,
                    // so the handler is called directly to apply the enable state either way.
                    this.checkBoxAlarmEnable1.Checked = OutputCfg[0].alarmMode != 0;
                    this.checkBoxAlarmEnable1_CheckedChanged(null, null);

                    this.numericUpDownResponseRate1.Value = OutputCfg[0].responseRate;

                    // Refreshes the cached channel 1 unit code from the device before converting.
                    // The ComboBox overload is called only to fill comboBoxOutUnit1 for the
                    // resolved group, and its out values are not used here.
                    Modbus_Poll.modbus.ReadSingleInt16(Ctrl_Profile.ctrl.unitTargetStationID, 154, ref this.QuantityUnit[0].Ch1_unit);
                    output_quantity_fw_to_ui(OutputCfg[0].phyQuantity, QuantityUnit[0].Ch1_unit, out int grp, out int idx);

                    output_quantity_ui_to_fw(comboBoxOutUnit1, grp, out short quantity, out short unit);

                    comboBoxOutGroup1.SelectedIndex = grp;
                    // output_groups_index[0] is what comboBoxOutUnit1_SelectedIndexChanged passes
                    // as the group, so it must match the group combo.
                    output_groups_index[0] = grp;
                    legacy_comboBoxQuantity[0] = Ctrl_Profile.ctrl.quantity_mb_idx_to_sel(this.OutputCfg[0].phyQuantity);

                    // The conversions above see the raw quantity code. It is folded into 0–4 only
                    // afterwards, before being used to index DisplayQuantityFormat: for example, 7
                    // becomes 2.
                    OutputCfg[0].phyQuantity %= 5;

                    OutputDisplayFormat[0] = DisplayQuantityFormat[OutputCfg[0].phyQuantity];
                }
                catch (Exception)
                {
                    // Any exception in the block, such as a value outside a box's range or a bad
                    // table index, stops the loading at that point and leaves the remaining
                    // controls as they were.
                    Ctrl_Profile.ctrl.ctrlStatus = "OUT1 Config Invalid";
                }
            }
            else
            {
                // Same shutdown as the tick handler's failure path. The timer is stopped first so
                // no tick runs while the message box is open.
                timerDisplay.Stop();
                MessageBox.Show("Modbus Communication Error, Stop Polling.", "Modbus Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Ctrl_Profile.ctrl.ctrlStatus = "Read OUT1 Config Error";
                Modbus_Poll.modbus.Close();
                Modbus_Poll.modbus.busy = false;
                FirstEntry = true;
                Ctrl_Profile.ctrl.portOpen = Modbus_Poll.modbus.IsOpen();
                this.Text = VersionCode;
                openToolStripMenuItem.Text = "&Open";
            }

            // The status label is refreshed on both the success path and the failure path.
            updateStatusLabel();
        }

    }
}
