/*
 * Main window of a tool that talks to a device over Modbus. The constructor builds the UI: combo
 * boxes from the option tables below, the two data grids, numeric input limits, the first chart
 * points and multi-state button labels. It also loads DAC points from an ini file in the temp
 * folder and registers the form with ctrl so that object can reach it. The close handler stops the
 * display timer, leaves factory DAC mode, closes the port and saves C2V back to the same ini file.
 * Leaving tab page 5 also ends factory DAC mode, and the result is reported through
 * ctrl.ctrlStatus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using Modbus_Poll;
using Ctrl_Profile;

namespace UI01
{
    public partial class FormMain : Form
    {
        // FLAG first entry fts_device
        private bool FirstEntry = true;
        // datetime
        private DateTime dt = new DateTime();

        // FTS Unit
        private Ctrl_Profile.output[] OutputCfg = new Ctrl_Profile.output[2];
        private Ctrl_Profile.quantity[] QuantityUnit = new Ctrl_Profile.quantity[1];

        // X-zoom Minutes
        private int XZoomValueNow = 1 * 60;
        private double ViewPositionStart = 1;
        // Y-Axis Zoom
        private double AxisY_min_initial = -0.100;
        /// <summary>
        /// Starting limits for the primary and secondary Y axes, from -0.1 to 0.1 on both.
        /// </summary>
        private double AxisY_max_initial = 0.100;
        private double AxisY2_min_initial = -0.100;
        private double AxisY2_max_initial = 0.100;
        private double Zoom_Max_Value_default = 100.0;
        /// <summary>
        /// Upper zoom bound, kept as a default and a working copy. Its lower counterparts, both
        /// 0.0, are declared further down.
        /// </summary>
        private double Zoom_Max_Value_Temp = 100.0;
        // indicator plot
        private double[] plot_logger_buffer = new double[2];
        // data logger
        private float[] plot_logger_last_data = new float[2];
        private int plot_logger_interval = 10;
        private List<DateTime> plot_date_time = new List<DateTime>();

        // Excel parameter
        private string[] DataType = new string[]
        {
                "[Model Name] VarChar",
                "[Firmware Version] VarChar",
                "[Serial Number] VarChar",
                "[Firmware Checksum] VarChar",
                "[Offset Flow] VarChar",
                "[Offset Temp] VarChar",
                "[Flow Lower Point] VarChar",
                "[Flow Upper Point] VarChar",
                "[Temp Lower Point] VarChar",
                "[Temp Upper Point] VarChar",
                "[OUT1 Full Scale(Volt)] VarChar",
                "[OUT1 Full Scale(Curr)] VarChar",
                "[OUT2 Full Scale(Volt)] VarChar",
                "[OUT2 Full Scale(Curr)] VarChar",
                "[Calib Date] VarChar",
        };
        private string ExcelFilePath = "";
        private string ExcelName = "RENLETO_FTS_PRODUCT_INFO.xls";
        private string SheetName = "Information";

        // interpolation lookup name
        private string[] InterpolName = new string[] {
                "Flow Velocity"
        };
        // interpolation lookup table quantity
        private string[] InterpolQuantity = new string[] {
                "FL"
        };
        // modbus interpolation command
        private ushort[] InterpolCommand = new ushort[]
        {
                0x0900, 0x0902, 0x0600
        };
        // output display format string
        private string[] OutputDisplayFormat = new string[] {"F1", "F1"};
        // quantity control display format string
        private string[] DisplayQuantityFormat = new string[]
        {
                "F1", // FL
                "F1", // FV
                "F1", // TL
                "F1", // TE
                "F3", // ANGLE
        };

        /// <summary>
        /// Index order matches the setting_lcm_unit_Flow_* codes: m/s is 0
        /// (setting_lcm_unit_Flow_ms), fts is 1, and so on up to m³/min at 5.
        /// </summary>
        private string[] OutputUnitFlow = new string[]
        {
                "m/s", "fts", "Nm³/h", "Nm/s", "L/min", "m³/min"
        };
        private string[] OutputUnitTemp = new string[]
        {
                "°C", "°F"
        };

        /// <summary>
        /// Unit codes shared by the flow and temperature lists. Codes 6 and 7 select °C and °F, and
        /// 8 (Unit_MAXIMUM) falls on "OFF" in OutputUnitDisp, so a code can index that list
        /// directly.
        /// </summary>
        private ushort setting_lcm_unit_Flow_fts = 1;
        private ushort setting_lcm_unit_Flow_Nm3h = 2;
        private ushort setting_lcm_unit_Flow_Nms = 3;
        private ushort setting_lcm_unit_Flow_Lmin = 4;
        private ushort setting_lcm_unit_Flow_cmm = 5;
        private ushort setting_lcm_unit_Temp_DegCelsius = 6;
        private ushort setting_lcm_unit_Temp_DegFahrenheit = 7;
        private ushort setting_lcm_unit_Unit_MAXIMUM = 8;

        /// <summary>
        /// Filled into comboBoxCh2Unit_Vol by the constructor after the combo is cleared.
        /// </summary>
        private string[] OutputUnitVol = new string[]
        {
                "m³", "Liter", "OFF"
        };
        /// <summary>
        /// Added in this order to both display-line combo boxes, so a combo index equals one of the
        /// unit codes above. For example, index 7 is °F.
        /// </summary>
        private string[] OutputUnitDisp = new string[]
        {
                "m/s", "fts", "Nm³/h", "Nm/s", "L/min", "m³/min", "°C", "°F", "OFF"
        };

        private bool[] output_units_index_bypass = new bool[2];
        private int[] output_groups_index = new int[2];
        private int[] legacy_comboBoxQuantity = new int[2];
        /// <summary>
        /// Six quantity groups loaded into comboBoxOutGroup1 and comboBoxOutGroup2 at startup.
        /// </summary>
        private string[] output_groups = new string[]
        {
                "Flow Velocity", "Flow Volume", "Sensor Temperature", "None", "Board Temperature", "CTA Voltage"
        };
        /// <summary>
        /// Only the velocity list is loaded into the two output unit combos at construction. The
        /// volume and temperature lists are not touched there.
        /// </summary>
        private string[] output_velocity_units = new string[]
        {
                "m/s", "ft/s", "Nm/s" 
        };
        private string[] output_volume_units = new string[]
        {
                "Nm³/h", "L/min", "m³/min" 
        };
        private string[] output_temperature_units = new string[]
        {
                "°C", "°F" 
        };

        // interpolation
        private float[] interpolFLunit = new float[10];
        private float[] interpolFLstd = new float[10];

        // string array, Zoom, Response Rate
        private string[] XZoomLabel = new string[]
        {
                "10 Seconds", "20 Seconds", "30 Seconds", "1 Minute", "2 Minutes", "5 Minutes", "10 Minutes", "30 Minutes", "1 Hour", "12 Hours", "1 Day"
        };
        /// <summary>
        /// Parallel to XZoomLabel, 11 entries each. Every value is twice the label's seconds, e.g.
        /// "1 Minute" gives 120 and "1 Hour" gives 7200. That fits two samples per second at the
        /// 500 ms timer. The last entry, 172800, equals PLOT_DATA_POINTS_MAXIMUM.
        /// </summary>
        private int[] XZoomValue = new int[]
        {
                20, 40, 60, 120, 240, 600, 1200, 3600, 7200, 24*60*60, 2*24*60*60
        };
        private string[] YZoomLabel = new string[]
        {
                "Auto Zoom", "Auto Scale", "Manual Zoom"
        };
        private string[] response_rates = new string[]
        {
                "Fast", "Middle", "Low"
        };

        /// <summary>
        /// Voltage range labels, read together with the two arrays below at the same index.
        /// </summary>
        private string[] voltage_ranges = new string[]
        {
                "0-1V", "0-5V", "1-5V", "0-10V", "2-10V"
        };
        /// <summary>
        /// Lower and upper volts per voltage_ranges index. For example, index 2 ("1-5V") gives 1
        /// and 5, and index 4 ("2-10V") gives 2 and 10.
        /// </summary>
        private short[] voltage_ranges_min = new short[]
        {
                0, 0, 1, 0, 2
        };
        private short[] voltage_ranges_max = new short[]
        {
                1, 5, 5, 10, 10
        };

        /// <summary>
        /// Current range labels, paired by index with the milliamp bounds below. For example, index
        /// 1 ("4-20mA") gives 4 and 20.
        /// </summary>
        private string[] current_ranges = new string[]
        {
                "0-20mA", "4-20mA"
        };
        private short[] current_ranges_min = new short[]
        {
                0, 4
        };
        private short[] current_ranges_max = new short[]
        {
                20, 20
        };

        /// <summary>
        /// Added as strings to comboBoxDeviceBaudRate in InitSettingOption, so a combo index maps
        /// back to this array.
        /// </summary>
        private int[] baudrates = new int[]
        {
                9600, 
                19200, 
                38400, 
                57600, 
                115200
        };
        /// <summary>
        /// Parity, data bits and stop bits per frame option, loaded in this order into
        /// comboBoxDeviceFrameType.
        /// </summary>
        private string[] dataTypes = new string[]
        {
                "None-8Bit-1Stop", 
                "None-8Bit-2Stop", 
                "Even-8Bit-1Stop", 
                "Even-8Bit-2Stop", 
                "Odd-8Bit-1Stop", 
                "Odd-8Bit-2Stop", 
        };

        /// <summary>
        /// Maps a calibration index 0 to 3 to a channel number: indexes 0 and 1 give channel 1, and
        /// 2 and 3 give channel 2.
        /// </summary>
        private ushort[] CalibIdx2Channel = new ushort[]
        {
                1, 
                1, 
                2, 
                2,
        };

        /// <summary>
        /// Read with CalibIdx2Channel at the same index. Types alternate 0, 1, so index 3 means
        /// channel 2, type 1.
        /// </summary>
        private ushort[] CalibIdx2Type = new ushort[]
        {
                0, 
                1, 
                0, 
                1,
        };
        /// <summary>
        /// One point index per calibration slot, each starting at 100. The four entries match
        /// ChOutputChannelMax.
        /// </summary>
        private int[] ChOutputPointIdx = new int[] {
            100,
            100,
            100,
            100,
        };
        /// <summary>
        /// Passed to ctrl.factoryCalibDacPointCount in the constructor.
        /// </summary>
        private int ChOutputChannelMax = 4;
        /// <summary>
        /// Shown as the window title by the constructor.
        /// </summary>
        private const string VersionCode = "renleTo-FTM94/95-UI-20201223-1.0.2";
        private bool QuantityChange, DipSwitchStatus, bFactoryMode, LogEnable;
        private System.IO.StreamWriter plot_logger_sw, plot_export_sw;
        private string plot_logger_file_name, plot_logger_file_extname, now;
        private int plot_logger_file_counter, plot_logger_data_counter, plot_logger_data_counter_index, plot_data_counter, ViewPositionNow,
            _restart_timer, OriginalDataIndex, InterpolationIndex, ChOutputChannelIdx;
        // one day of 500 ms samples
        private const int PLOT_DATA_POINTS_MAXIMUM = 172800;
        // 11 voltages, 11 flows
        private const int OriginalDataGroup = 11;
        /// <summary>
        /// The lower zoom bounds start at 0.0, pairing with the 100.0 upper bounds above.
        /// </summary>
        private double data_max, data_min, data_max_2, data_min_2, Zoom_Min_Value_Temp = 0.0, Zoom_Min_Value_default = 0.0;
        /// <summary>
        /// 1000 becomes the Maximum of both pulse numeric inputs on output 2.
        /// </summary>
        private ushort output2_frequency_max = 1000, output2_range_ex, ChOutputChannelDAC;
        private float factory_flow_offset, FLstd;
        /// <summary>
        /// Code 0 for m/s completes the unit code set that starts at fts = 1.
        /// </summary>
        private ushort setting_lcm_unit_Flow_ms = 0;
        public FormMain()
        {
            // Must run first, because every later step uses designer-created controls.
            InitializeComponent();
            InitSettingOption();
            InitInformationTable();
            InitInterpolationTable();
            // Gives ctrl a reference to this form before the calibration handler below runs.
            ctrl.objectFormMain = this;
            this.Text = VersionCode;
            this.buttonCh1Volt.Text = "CH1\nVOLT";
            this.buttonCh1Curr.Text = "CH1\nCURR";
            this.buttonCh2Volt.Text = "CH2\nVOLT";
            this.buttonCh2Curr.Text = "CH2\nCURR";

            // Tells ctrl how many DAC calibration points exist, which is 4 here.
            ctrl.factoryCalibDacPointCount = ChOutputChannelMax;
            // Calls the click handler directly with null sender and args, so that handler must not
            // rely on either.
            buttonAnalogOutputCalibPoint_Click(null, null);
            tabControlMain.SelectedIndex = 0;

            // The same call with -1 is made when DAC mode is left on tab deselection.
            FactoryDacButtonControl(-1);

            label3.Text = "Response Rate (0~100)";
            label18.Text = "Response Rate (0~100)";

            // Remove factory tab
            tabControlMain.Controls.Remove(tabPageFactory);

            // D/A Output LSB Setting
            numericUpDownAnalogUpper1.Maximum = 32767;
            // Limits are the full signed 16-bit range, -32768 to 32767.
            numericUpDownAnalogUpper1.Minimum = -32768;
            numericUpDownAnalogLower1.Maximum = 32767;
            numericUpDownAnalogLower1.Minimum = -32768;

            // Switch Output LSB Setting
            numericUpDownSwitchUpper1.Maximum = 32767;
            numericUpDownSwitchUpper1.Minimum = -32768;
            numericUpDownSwitchLower1.Maximum = 32767;
            numericUpDownSwitchLower1.Minimum = -32768;

            // Pulse Output LSB Setting
            numericUpDownPulseUpper2.Maximum = output2_frequency_max;
            // Pulse upper bound runs from 0 to output2_frequency_max. The lower bound below may go
            // down to -100.
            numericUpDownPulseUpper2.Minimum = 0;
            numericUpDownPulseLower2.Maximum = output2_frequency_max;
            numericUpDownPulseLower2.Minimum = -100;
            // D/A Output LSB Setting
            numericUpDownAnalogUpper2.Maximum = 32767;
            numericUpDownAnalogUpper2.Minimum = -32768;
            numericUpDownAnalogLower2.Maximum = 32767;
            numericUpDownAnalogLower2.Minimum = -32768;

            // Switch Output LSB Setting
            numericUpDownSwitchUpper2.Maximum = 32767;
            numericUpDownSwitchUpper2.Minimum = -32768;
            numericUpDownSwitchLower2.Maximum = 32767;
            numericUpDownSwitchLower2.Minimum = -32768;

            // Hide CH3 button
            buttonCh3Pulse.Visible = false;
            this.output2_ui_enable(1, true);

            // Only this combo is cleared before filling. The other combos below are appended to as
            // they stand.
            comboBoxCh2Unit_Vol.Items.Clear();
            foreach (string item in this.OutputUnitVol)
            {
                comboBoxCh2Unit_Vol.Items.Add(item);
            }

            foreach (string item in this.OutputUnitDisp)
            {
                this.comboBoxDispLine1.Items.Add(item);
                this.comboBoxDispLine2.Items.Add(item);
            }

            foreach (string item in this.output_groups)
            {
                this.comboBoxOutGroup1.Items.Add(item);
                this.comboBoxOutGroup2.Items.Add(item);
            }

            foreach (string item in this.output_velocity_units)
            {
                this.comboBoxOutUnit1.Items.Add(item);
                this.comboBoxOutUnit2.Items.Add(item);
            }

            // timer setting
            this.timerDisplay.Interval = 500;

            // Make first point
            chart1.Series[0].Points.AddXY("00:00:00", double.NaN);
            chart1.Series[1].Points.AddXY("00:00:00", double.NaN);

            // Ini file
            ctrl.FileNameIni = System.IO.Path.GetTempPath() + "ftm94g3c_profile.ini";
            ctrl.LoadDACPoints();
            // A non-zero factoryCalibCurr2Volt forces current mode: the Curr radio is checked,
            // both radios are hidden and the C2V button is shown active.
            if (ctrl.factoryCalibCurr2Volt != 0)
            {
                this.radioButtonCurr1.Checked = true;
                this.radioButtonVolt1.Visible = false;
                this.radioButtonCurr1.Visible = false;
                this.button_Curr2Volt_Enable.SetStateActive();
            }

            // Each multi-state button gets its state count and labels. "\n" splits a label over
            // two lines, as with the channel buttons.
            string[] reOperationStates = new string[] { "Re\nOperation", "Reset\nMax Flow", "Set\nMax Flow" };
            button_Re_Operation.SetStates(reOperationStates.Length, reOperationStates);
            string[] applyStates = new string[] { "Apply", "Reset Zero" };
            buttonParameterAdj_Apply.SetStates(applyStates.Length, applyStates);
            string[] upperPointStates = new string[] { "UPPER POINT", "SET DEFAULT" };
            button_Upper_Point.SetStates(upperPointStates.Length, upperPointStates);
            string[] lowerPointStates = new string[] { "LOWER POINT", "SET DEFAULT" };
            button_Lower_Point.SetStates(lowerPointStates.Length, lowerPointStates);
            string[] offsetPointStates = new string[] { "REFER POINT", "RESET ZERO" };
            button_Offset_Point.SetStates(offsetPointStates.Length, offsetPointStates);
            // Fixed pixel positions and bar margin, set after InitializeComponent so they override
            // the designer values.
            button_Flash_Write_Protection_User.Location = new Point(158, 138);
            button_P_Parameters_Enable.BarMarginY = 3;
            label_Restart_Counter.Location = new Point(260, 290);
        }

        /// <summary>
        /// Stops the timer first so no display tick runs while the port is closing. The DAC is
        /// reset while the connection is still open, before modbus.Close.
        /// </summary>
        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            timerDisplay.Stop();

            if(ctrl.factoryCalibDacEnabled)
            {
                ctrl.fts_factory_dac(0);
            }

            if (ctrl.portOpen)
            {
                modbus.Close();
                // Resets the first-entry flag so a later open starts as a fresh connection.
                FirstEntry = true;
            }
            // C2V is saved on every close, whether or not the port was open.
            Ini.IniFile iniFile = new Ini.IniFile(ctrl.FileNameIni);
            iniFile.IniWriteValue("DAC", "C2V", ctrl.factoryCalibCurr2Volt.ToString());
        }


        /// <summary>
        /// Fills the baud rate and frame type combos in array order, so a selected index can be
        /// looked up in baudrates or dataTypes.
        /// </summary>
        private void InitSettingOption()
        {
            foreach (int baudrate in this.baudrates)
            {
                comboBoxDeviceBaudRate.Items.Add(baudrate.ToString());
            }

            foreach (string frameType in this.dataTypes)
            {
                comboBoxDeviceFrameType.Items.Add(frameType);
            }
        }

        /// <summary>
        /// Sets up the original data grid with OriginalDataGroup (11) rows and voltage/flow
        /// columns. The loop blanks both cells of rows 0 to 9.
        /// </summary>
        private void InitInformationTable()
        {
            // original
            OriginalDataGrid.ColumnCount = 2;
            OriginalDataGrid.RowCount = OriginalDataGroup;
            OriginalDataGrid.Columns[0].Name = "Voltage [V]";
            OriginalDataGrid.Columns[1].Name = "Flow [m/s]";
            for (int i = 0; i < 10; ++i)
            {
                OriginalDataGrid.Rows[i].Cells[0].Value = "";
                OriginalDataGrid.Rows[i].Cells[1].Value = "";
            }

            // Disable column sorting
            for (int i = 0; i < OriginalDataGrid.ColumnCount; i++)
            {
                OriginalDataGrid.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Builds a 10-row, two-column grid with sorting off and every cell blank. Ten rows match
        /// the interpolFLunit and interpolFLstd arrays.
        /// </summary>
        private void InitInterpolationTable()
        {
            // interpolation
            dataGridViewInterpolation.ColumnCount = 2;
            dataGridViewInterpolation.RowCount = 10;
            dataGridViewInterpolation.Columns[0].Name = "FLunit (m/s)";
            dataGridViewInterpolation.Columns[1].Name = "FLstd (m/s)";
            dataGridViewInterpolation.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewInterpolation.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            for (int i = 0; i < 10; ++i)
            {
                dataGridViewInterpolation.Rows[i].Cells[0].Value = "";
                dataGridViewInterpolation.Rows[i].Cells[1].Value = "";
            }
        }

        /// <summary>
        /// Copies the modbus status to its own label and the ctrl status to the other. When the
        /// modbus status is not empty, a ", " is appended after the ctrl text.
        /// </summary>
        public void updateStatusLabel()
        {
            toolStripStatusLabelMb.Text = modbus.modbusStatus;
            toolStripStatusLabelCtrl.Text = ctrl.ctrlStatus;
            if (modbus.modbusStatus != "")
                toolStripStatusLabelCtrl.Text += ", ";
        }

        /// <summary>
        /// Passes the newly selected page index on to InitSelectedTab.
        /// </summary>
        private void tabControlMain_Selected(object sender, TabControlEventArgs e)
        {
            this.InitSelectedTab(e.TabPageIndex);
        }

        /// <summary>
        /// Only leaving page index 5 while factory DAC mode is on does anything.
        /// </summary>
        private void tabControlMain_Deselected(object sender, TabControlEventArgs e)
        {
            if (e.TabPageIndex == 5)
            {
                if (ctrl.factoryCalibDacEnabled)
                {
                    FactoryDacButtonControl(-1);
                    // The flag is cleared before the device call, so the form counts DAC mode as
                    // off even if fts_factory_dac(0) fails. Only the status text differs.
                    ctrl.factoryCalibDacEnabled = false;
                    if (ctrl.fts_factory_dac(0))
                    {
                        ctrl.ctrlStatus = "Exit DAC Mode";
                    }
                    else
                    {
                        ctrl.ctrlStatus = "Exit DAC Mode Error";
                    }
                }
            }
        }
    }
}
