namespace UI01 {
    using System;
    
    
    public partial class FormMain : System.Windows.Forms.Form {
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LogtoolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_1_second = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_10_seconds = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_30_seconds = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_1_minute = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_10_minutes = new System.Windows.Forms.ToolStripMenuItem();
            this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.interfaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aaboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageDisplay = new System.Windows.Forms.TabPage();
            this.comboBoxOutUnit2 = new System.Windows.Forms.ComboBox();
            this.comboBoxOutUnit1 = new System.Windows.Forms.ComboBox();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonLog = new System.Windows.Forms.Button();
            this.numericUpDown_Min_Scale = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_Max_Scale = new System.Windows.Forms.NumericUpDown();
            this.label_YZoom = new System.Windows.Forms.Label();
            this.label_XZoom = new System.Windows.Forms.Label();
            this.trackBar_XZoom = new System.Windows.Forms.TrackBar();
            this.trackBar_YZoom = new System.Windows.Forms.TrackBar();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.labelValue2 = new System.Windows.Forms.Label();
            this.labelQuantity2 = new System.Windows.Forms.Label();
            this.labelValue1 = new System.Windows.Forms.Label();
            this.labelQuantity1 = new System.Windows.Forms.Label();
            this.tabPageOutput = new System.Windows.Forms.TabPage();
            this.groupBoxOut2 = new System.Windows.Forms.GroupBox();
            this.comboBoxOutGroup2 = new System.Windows.Forms.ComboBox();
            this.comboBoxCh2Unit_Vol = new System.Windows.Forms.ComboBox();
            this.label54 = new System.Windows.Forms.Label();
            this.numericUpDownPulseLower2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownPulseUpper2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownResponseRate2 = new System.Windows.Forms.NumericUpDown();
            this.buttonOutputApply2 = new System.Windows.Forms.Button();
            this.numericUpDownLevelLower2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownLevelUpper2 = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.numericUpDownSwitchLower2 = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.numericUpDownSwitchUpper2 = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.numericUpDownAnalogLower2 = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.numericUpDownAnalogUpper2 = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.checkBoxAlarmEnable2 = new System.Windows.Forms.CheckBox();
            this.comboBoxAnalogRange2 = new System.Windows.Forms.ComboBox();
            this.radioButtonCurr2 = new System.Windows.Forms.RadioButton();
            this.radioButtonVolt2 = new System.Windows.Forms.RadioButton();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.groupBoxOut1 = new System.Windows.Forms.GroupBox();
            this.comboBoxOutGroup1 = new System.Windows.Forms.ComboBox();
            this.numericUpDownResponseRate1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownLevelLower1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownLevelUpper1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSwitchLower1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSwitchUpper1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownAnalogLower1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownAnalogUpper1 = new System.Windows.Forms.NumericUpDown();
            this.buttonOutputApply1 = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxAlarmEnable1 = new System.Windows.Forms.CheckBox();
            this.comboBoxAnalogRange1 = new System.Windows.Forms.ComboBox();
            this.radioButtonCurr1 = new System.Windows.Forms.RadioButton();
            this.radioButtonVolt1 = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPageSetting = new System.Windows.Forms.TabPage();
            this.button_Flash_Write_Protection_User = new SwitchButton();
            this.groupBoxMisc = new System.Windows.Forms.GroupBox();
            this.label56 = new System.Windows.Forms.Label();
            this.comboBoxDispLine2 = new System.Windows.Forms.ComboBox();
            this.comboBoxDispLine1 = new System.Windows.Forms.ComboBox();
            this.label55 = new System.Windows.Forms.Label();
            this.numericUpDownBrightness = new System.Windows.Forms.NumericUpDown();
            this.label52 = new System.Windows.Forms.Label();
            this.buttonMisc_Apply = new System.Windows.Forms.Button();
            this.groupBoxProcessParm = new System.Windows.Forms.GroupBox();
            this.label51 = new System.Windows.Forms.Label();
            this.textBox_Temper = new System.Windows.Forms.TextBox();
            this.labelPP_ProfileFactor = new System.Windows.Forms.Label();
            this.textBox_ProfileFactor = new System.Windows.Forms.TextBox();
            this.labelFunit = new System.Windows.Forms.Label();
            this.textBox_Funit = new System.Windows.Forms.TextBox();
            this.labelPP_Humidity = new System.Windows.Forms.Label();
            this.textBox_RelativeHumidity = new System.Windows.Forms.TextBox();
            this.labelPP_Pressure = new System.Windows.Forms.Label();
            this.textBox_Pressure = new System.Windows.Forms.TextBox();
            this.labelPP_Diameter = new System.Windows.Forms.Label();
            this.textBox_Diameter = new System.Windows.Forms.TextBox();
            this.buttonProcess_Apply = new System.Windows.Forms.Button();
            this.groupBoxOffsetAdj = new System.Windows.Forms.GroupBox();
            this.label_LowCut_Unit = new System.Windows.Forms.Label();
            this.buttonParameterAdj_Apply = new PressButtonEx();
            this.label_SlopK = new System.Windows.Forms.Label();
            this.textBox_SlopeK = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.textBox_LowCutOff = new System.Windows.Forms.TextBox();
            this.label_FlowOffset_Info = new System.Windows.Forms.Label();
            this.label_Temp_Unit = new System.Windows.Forms.Label();
            this.label_Flow_Unit = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.numericUpDownTempOffset = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownFlowOffset = new System.Windows.Forms.NumericUpDown();
            this.groupBoxModbusProtocol = new System.Windows.Forms.GroupBox();
            this.comboBoxDeviceFrameType = new System.Windows.Forms.ComboBox();
            this.comboBoxDeviceBaudRate = new System.Windows.Forms.ComboBox();
            this.buttonSettingApply = new System.Windows.Forms.Button();
            this.buttonRecall = new System.Windows.Forms.Button();
            this.label27 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.numericUpDownDeviceID = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.tabPageInterpolation = new System.Windows.Forms.TabPage();
            this.label_Interpolation_2 = new System.Windows.Forms.Label();
            this.label_Interpolation_1 = new System.Windows.Forms.Label();
            this.groupBoxInterpolSetting = new System.Windows.Forms.GroupBox();
            this.label29 = new System.Windows.Forms.Label();
            this.buttonWrite_Interpolation = new System.Windows.Forms.Button();
            this.textBoxFLstd = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.groupBoxInterpolTable = new System.Windows.Forms.GroupBox();
            this.buttonInterpolation_ClearAll = new System.Windows.Forms.Button();
            this.buttonInterpolation_Delete = new System.Windows.Forms.Button();
            this.dataGridViewInterpolation = new System.Windows.Forms.DataGridView();
            this.tabPageInfo = new System.Windows.Forms.TabPage();
            this.labelVersionHwAsm = new System.Windows.Forms.Label();
            this.labelHwAsmVersion = new System.Windows.Forms.Label();
            this.labelCompIDValue = new System.Windows.Forms.Label();
            this.labelCompIDLabel = new System.Windows.Forms.Label();
            this.labelInfo_OUT2_Current = new System.Windows.Forms.Label();
            this.labelInfo_OUT1_Current = new System.Windows.Forms.Label();
            this.labelInfo_OUT2_Voltage = new System.Windows.Forms.Label();
            this.labelInfo_OUT1_Voltage = new System.Windows.Forms.Label();
            this.labelInfo_Curr_Title = new System.Windows.Forms.Label();
            this.labelInfo_Volt_Title = new System.Windows.Forms.Label();
            this.labelInfo_OUT2_Title = new System.Windows.Forms.Label();
            this.labelInfo_OUT1_Title = new System.Windows.Forms.Label();
            this.labelInfo_DAC_Title = new System.Windows.Forms.Label();
            this.labelInfo_Upper_Temperature = new System.Windows.Forms.Label();
            this.labelInfo_Upper_Flow = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.labelInfo_Lower_Temperature = new System.Windows.Forms.Label();
            this.labelInfo_Lower_Flow = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.buttonInfo_Write = new System.Windows.Forms.Button();
            this.buttonInfo_Open = new System.Windows.Forms.Button();
            this.label39 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.labelInfo_SensorTypeLabel = new System.Windows.Forms.Label();
            this.labelInfo_Date = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.labelInfo_ModelName = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.labelInfo_SerialNo = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.labelInfo_FlowOffset = new System.Windows.Forms.Label();
            this.labelInfo_TempOffset = new System.Windows.Forms.Label();
            this.labelInfo_FwChkSum = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.labelInfo_FwVer = new System.Windows.Forms.Label();
            this.tabPageFactory = new System.Windows.Forms.TabPage();
            this.button_Curr2Volt_Enable = new SwitchButton();
            this.button_P_Parameters_Enable = new SwitchButton();
            this.label44 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label_fat_air_temp = new System.Windows.Forms.Label();
            this.label_fat_cta_volt = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label_FlowOffset_Notice = new System.Windows.Forms.Label();
            this.groupBoxFatTempComp = new System.Windows.Forms.GroupBox();
            this.label45 = new System.Windows.Forms.Label();
            this.textBox_Tcomp_C2 = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.textBox_Tcomp_K = new System.Windows.Forms.TextBox();
            this.button_Tcomp_K_read = new System.Windows.Forms.Button();
            this.button_Tcomp_K_write = new System.Windows.Forms.Button();
            this.button_Tcomp_Enable = new SwitchButton();
            this.button_Flash_Write_Protection = new SwitchButton();
            this.button_Re_Operation = new PressButtonEx();
            this.button_Write_Data = new System.Windows.Forms.Button();
            this.buttonResetCalib = new System.Windows.Forms.Button();
            this.OriginalDataGrid = new System.Windows.Forms.DataGridView();
            this.groupBoxFatCalibTemp = new System.Windows.Forms.GroupBox();
            this.button_Offset_Point = new PressButtonEx();
            this.button_Lower_Point = new PressButtonEx();
            this.button_Upper_Point = new PressButtonEx();
            this.buttonSET_MNF_Mode = new System.Windows.Forms.Button();
            this.buttonMNF_Done = new System.Windows.Forms.Button();
            this.buttonAll_Recall = new System.Windows.Forms.Button();
            this.buttonAll_Backup = new System.Windows.Forms.Button();
            this.groupBoxFatCalibAnalog = new System.Windows.Forms.GroupBox();
            this.buttonCh3Pulse = new System.Windows.Forms.Button();
            this.buttonAnalogOutputCalibPoint = new System.Windows.Forms.Button();
            this.labelAnalogOutputUnit = new System.Windows.Forms.Label();
            this.textBoxAnalogOutput = new System.Windows.Forms.TextBox();
            this.buttonCh2Curr = new System.Windows.Forms.Button();
            this.buttonCh2Volt = new System.Windows.Forms.Button();
            this.buttonCh1Curr = new System.Windows.Forms.Button();
            this.buttonCh1Volt = new System.Windows.Forms.Button();
            this.labelAnalogOutput = new System.Windows.Forms.Label();
            this.buttonAnalogOutputCalib = new System.Windows.Forms.Button();
            this.label37 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.textBox_meas_P = new System.Windows.Forms.TextBox();
            this.textBox_calib_P = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.textBox_meas_H = new System.Windows.Forms.TextBox();
            this.textBox_calib_H = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_meas_T = new System.Windows.Forms.TextBox();
            this.textBox_calib_T = new System.Windows.Forms.TextBox();
            this.button_read_comp_param = new System.Windows.Forms.Button();
            this.button_write_comp_param = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelCtrl = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelUnit = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelMb = new System.Windows.Forms.ToolStripStatusLabel();
            this.timerDisplay = new System.Windows.Forms.Timer(this.components);
            this.label_Flash_Write_Protection = new System.Windows.Forms.Label();
            this.timerReboot = new System.Windows.Forms.Timer(this.components);
            this.label_Restart_Counter = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabPageDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Min_Scale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Max_Scale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_XZoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_YZoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.tabPageOutput.SuspendLayout();
            this.groupBoxOut2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPulseLower2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPulseUpper2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownResponseRate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevelLower2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevelUpper2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSwitchLower2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSwitchUpper2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAnalogLower2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAnalogUpper2)).BeginInit();
            this.groupBoxOut1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownResponseRate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevelLower1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevelUpper1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSwitchLower1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSwitchUpper1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAnalogLower1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAnalogUpper1)).BeginInit();
            this.tabPageSetting.SuspendLayout();
            this.groupBoxMisc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightness)).BeginInit();
            this.groupBoxProcessParm.SuspendLayout();
            this.groupBoxOffsetAdj.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFlowOffset)).BeginInit();
            this.groupBoxModbusProtocol.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDeviceID)).BeginInit();
            this.tabPageInterpolation.SuspendLayout();
            this.groupBoxInterpolSetting.SuspendLayout();
            this.groupBoxInterpolTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewInterpolation)).BeginInit();
            this.tabPageInfo.SuspendLayout();
            this.tabPageFactory.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBoxFatTempComp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OriginalDataGrid)).BeginInit();
            this.groupBoxFatCalibTemp.SuspendLayout();
            this.groupBoxFatCalibAnalog.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.interfaceToolStripMenuItem,
            this.aaboutToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LogtoolStripMenuItem1,
            this.ExitToolStripMenuItem});
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            // 
            // LogtoolStripMenuItem1
            // 
            this.LogtoolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_1_second,
            this.ToolStripMenuItem_10_seconds,
            this.ToolStripMenuItem_30_seconds,
            this.ToolStripMenuItem_1_minute,
            this.ToolStripMenuItem_10_minutes});
            this.LogtoolStripMenuItem1.Name = "LogtoolStripMenuItem1";
            resources.ApplyResources(this.LogtoolStripMenuItem1, "LogtoolStripMenuItem1");
            // 
            // ToolStripMenuItem_1_second
            // 
            this.ToolStripMenuItem_1_second.CheckOnClick = true;
            this.ToolStripMenuItem_1_second.Name = "ToolStripMenuItem_1_second";
            resources.ApplyResources(this.ToolStripMenuItem_1_second, "ToolStripMenuItem_1_second");
            this.ToolStripMenuItem_1_second.Click += new System.EventHandler(this.toolStripMenuItem_1_second_Click);
            // 
            // ToolStripMenuItem_10_seconds
            // 
            this.ToolStripMenuItem_10_seconds.Checked = true;
            this.ToolStripMenuItem_10_seconds.CheckOnClick = true;
            this.ToolStripMenuItem_10_seconds.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ToolStripMenuItem_10_seconds.Name = "ToolStripMenuItem_10_seconds";
            resources.ApplyResources(this.ToolStripMenuItem_10_seconds, "ToolStripMenuItem_10_seconds");
            this.ToolStripMenuItem_10_seconds.Click += new System.EventHandler(this.ToolStripMenuItem_10_seconds_Click);
            // 
            // ToolStripMenuItem_30_seconds
            // 
            this.ToolStripMenuItem_30_seconds.CheckOnClick = true;
            this.ToolStripMenuItem_30_seconds.Name = "ToolStripMenuItem_30_seconds";
            resources.ApplyResources(this.ToolStripMenuItem_30_seconds, "ToolStripMenuItem_30_seconds");
            this.ToolStripMenuItem_30_seconds.Click += new System.EventHandler(this.ToolStripMenuItem_30_seconds_Click);
            // 
            // ToolStripMenuItem_1_minute
            // 
            this.ToolStripMenuItem_1_minute.CheckOnClick = true;
            this.ToolStripMenuItem_1_minute.Name = "ToolStripMenuItem_1_minute";
            resources.ApplyResources(this.ToolStripMenuItem_1_minute, "ToolStripMenuItem_1_minute");
            this.ToolStripMenuItem_1_minute.Click += new System.EventHandler(this.ToolStripMenuItem_1_minute_Click);
            // 
            // ToolStripMenuItem_10_minutes
            // 
            this.ToolStripMenuItem_10_minutes.CheckOnClick = true;
            this.ToolStripMenuItem_10_minutes.Name = "ToolStripMenuItem_10_minutes";
            resources.ApplyResources(this.ToolStripMenuItem_10_minutes, "ToolStripMenuItem_10_minutes");
            this.ToolStripMenuItem_10_minutes.Click += new System.EventHandler(this.ToolStripMenuItem_10_minutes_Click);
            // 
            // ExitToolStripMenuItem
            // 
            this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            resources.ApplyResources(this.ExitToolStripMenuItem, "ExitToolStripMenuItem");
            this.ExitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItem_Click);
            // 
            // interfaceToolStripMenuItem
            // 
            this.interfaceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.configToolStripMenuItem});
            resources.ApplyResources(this.interfaceToolStripMenuItem, "interfaceToolStripMenuItem");
            this.interfaceToolStripMenuItem.Name = "interfaceToolStripMenuItem";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // configToolStripMenuItem
            // 
            this.configToolStripMenuItem.Name = "configToolStripMenuItem";
            resources.ApplyResources(this.configToolStripMenuItem, "configToolStripMenuItem");
            this.configToolStripMenuItem.Click += new System.EventHandler(this.configToolStripMenuItem_Click);
            // 
            // aaboutToolStripMenuItem
            // 
            resources.ApplyResources(this.aaboutToolStripMenuItem, "aaboutToolStripMenuItem");
            this.aaboutToolStripMenuItem.Name = "aaboutToolStripMenuItem";
            this.aaboutToolStripMenuItem.Click += new System.EventHandler(this.aaboutToolStripMenuItem_Click);
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageDisplay);
            this.tabControlMain.Controls.Add(this.tabPageOutput);
            this.tabControlMain.Controls.Add(this.tabPageSetting);
            this.tabControlMain.Controls.Add(this.tabPageInterpolation);
            this.tabControlMain.Controls.Add(this.tabPageInfo);
            this.tabControlMain.Controls.Add(this.tabPageFactory);
            resources.ApplyResources(this.tabControlMain, "tabControlMain");
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlMain_Selected);
            this.tabControlMain.Deselected += new System.Windows.Forms.TabControlEventHandler(this.tabControlMain_Deselected);
            // 
            // tabPageDisplay
            // 
            this.tabPageDisplay.Controls.Add(this.comboBoxOutUnit2);
            this.tabPageDisplay.Controls.Add(this.comboBoxOutUnit1);
            this.tabPageDisplay.Controls.Add(this.buttonClear);
            this.tabPageDisplay.Controls.Add(this.buttonExport);
            this.tabPageDisplay.Controls.Add(this.buttonLog);
            this.tabPageDisplay.Controls.Add(this.numericUpDown_Min_Scale);
            this.tabPageDisplay.Controls.Add(this.numericUpDown_Max_Scale);
            this.tabPageDisplay.Controls.Add(this.label_YZoom);
            this.tabPageDisplay.Controls.Add(this.label_XZoom);
            this.tabPageDisplay.Controls.Add(this.trackBar_XZoom);
            this.tabPageDisplay.Controls.Add(this.trackBar_YZoom);
            this.tabPageDisplay.Controls.Add(this.chart1);
            this.tabPageDisplay.Controls.Add(this.labelValue2);
            this.tabPageDisplay.Controls.Add(this.labelQuantity2);
            this.tabPageDisplay.Controls.Add(this.labelValue1);
            this.tabPageDisplay.Controls.Add(this.labelQuantity1);
            resources.ApplyResources(this.tabPageDisplay, "tabPageDisplay");
            this.tabPageDisplay.Name = "tabPageDisplay";
            this.tabPageDisplay.UseVisualStyleBackColor = true;
            // 
            // comboBoxOutUnit2
            // 
            this.comboBoxOutUnit2.Cursor = System.Windows.Forms.Cursors.Default;
            this.comboBoxOutUnit2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOutUnit2.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxOutUnit2, "comboBoxOutUnit2");
            this.comboBoxOutUnit2.Name = "comboBoxOutUnit2";
            this.comboBoxOutUnit2.SelectedIndexChanged += new System.EventHandler(this.comboBoxOutUnit2_SelectedIndexChanged);
            // 
            // comboBoxOutUnit1
            // 
            this.comboBoxOutUnit1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOutUnit1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxOutUnit1, "comboBoxOutUnit1");
            this.comboBoxOutUnit1.Name = "comboBoxOutUnit1";
            this.comboBoxOutUnit1.SelectedIndexChanged += new System.EventHandler(this.comboBoxOutUnit1_SelectedIndexChanged);
            // 
            // buttonClear
            // 
            resources.ApplyResources(this.buttonClear, "buttonClear");
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonExport
            // 
            resources.ApplyResources(this.buttonExport, "buttonExport");
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonLog
            // 
            resources.ApplyResources(this.buttonLog, "buttonLog");
            this.buttonLog.Name = "buttonLog";
            this.buttonLog.UseVisualStyleBackColor = true;
            this.buttonLog.Click += new System.EventHandler(this.button_Log_Click);
            // 
            // numericUpDown_Min_Scale
            // 
            this.numericUpDown_Min_Scale.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDown_Min_Scale, "numericUpDown_Min_Scale");
            this.numericUpDown_Min_Scale.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown_Min_Scale.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericUpDown_Min_Scale.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.numericUpDown_Min_Scale.Name = "numericUpDown_Min_Scale";
            this.numericUpDown_Min_Scale.ValueChanged += new System.EventHandler(this.numericUpDown_Min_Scale_ValueChanged);
            // 
            // numericUpDown_Max_Scale
            // 
            this.numericUpDown_Max_Scale.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDown_Max_Scale, "numericUpDown_Max_Scale");
            this.numericUpDown_Max_Scale.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown_Max_Scale.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericUpDown_Max_Scale.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.numericUpDown_Max_Scale.Name = "numericUpDown_Max_Scale";
            this.numericUpDown_Max_Scale.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDown_Max_Scale.ValueChanged += new System.EventHandler(this.numericUpDown_Max_Scale_ValueChanged);
            // 
            // label_YZoom
            // 
            resources.ApplyResources(this.label_YZoom, "label_YZoom");
            this.label_YZoom.BackColor = System.Drawing.SystemColors.Control;
            this.label_YZoom.Name = "label_YZoom";
            // 
            // label_XZoom
            // 
            resources.ApplyResources(this.label_XZoom, "label_XZoom");
            this.label_XZoom.BackColor = System.Drawing.SystemColors.Control;
            this.label_XZoom.Name = "label_XZoom";
            // 
            // trackBar_XZoom
            // 
            resources.ApplyResources(this.trackBar_XZoom, "trackBar_XZoom");
            this.trackBar_XZoom.Name = "trackBar_XZoom";
            this.trackBar_XZoom.Value = 3;
            this.trackBar_XZoom.ValueChanged += new System.EventHandler(this.trackBar_XZoom_ValueChanged);
            // 
            // trackBar_YZoom
            // 
            resources.ApplyResources(this.trackBar_YZoom, "trackBar_YZoom");
            this.trackBar_YZoom.Maximum = 2;
            this.trackBar_YZoom.Name = "trackBar_YZoom";
            this.trackBar_YZoom.Value = 1;
            this.trackBar_YZoom.ValueChanged += new System.EventHandler(this.trackBar_YZoom_ValueChanged);
            // 
            // chart1
            // 
            this.chart1.BackColor = System.Drawing.Color.Gainsboro;
            chartArea1.AxisX.Interval = 10D;
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.MajorTickMark.Enabled = false;
            chartArea1.AxisX.Maximum = 61D;
            chartArea1.AxisX.Minimum = 1D;
            chartArea1.AxisX.ScaleView.MinSize = 1D;
            chartArea1.AxisX.ScaleView.Position = 1D;
            chartArea1.AxisX.ScrollBar.BackColor = System.Drawing.Color.Gainsboro;
            chartArea1.AxisX.ScrollBar.ButtonColor = System.Drawing.Color.DimGray;
            chartArea1.AxisX.ScrollBar.LineColor = System.Drawing.Color.Black;
            chartArea1.AxisX.Title = "Time";
            chartArea1.AxisY.Interval = 10D;
            chartArea1.AxisY.LabelStyle.ForeColor = System.Drawing.Color.Blue;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.Blue;
            chartArea1.AxisY.MajorTickMark.Enabled = false;
            chartArea1.AxisY.Maximum = 100D;
            chartArea1.AxisY.Minimum = 0D;
            chartArea1.AxisY.Title = "Out1";
            chartArea1.AxisY2.Interval = 10D;
            chartArea1.AxisY2.LabelStyle.ForeColor = System.Drawing.Color.Green;
            chartArea1.AxisY2.MajorGrid.LineColor = System.Drawing.Color.Green;
            chartArea1.AxisY2.MajorTickMark.Enabled = false;
            chartArea1.AxisY2.Maximum = 100D;
            chartArea1.AxisY2.Minimum = 0D;
            chartArea1.AxisY2.Title = "Out2";
            chartArea1.BackColor = System.Drawing.Color.White;
            chartArea1.CursorX.Interval = 0.01D;
            chartArea1.CursorX.IsUserEnabled = true;
            chartArea1.CursorX.IsUserSelectionEnabled = true;
            chartArea1.CursorY.Interval = 0.01D;
            chartArea1.CursorY.IsUserEnabled = true;
            chartArea1.CursorY.IsUserSelectionEnabled = true;
            chartArea1.Name = "ChartArea1";
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 90F;
            chartArea1.Position.Width = 94F;
            chartArea1.Position.X = 3F;
            chartArea1.Position.Y = 3F;
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.BackColor = System.Drawing.Color.Gainsboro;
            legend1.LegendStyle = System.Windows.Forms.DataVisualization.Charting.LegendStyle.Row;
            legend1.Name = "Legend1";
            legend1.Position.Auto = false;
            legend1.Position.Height = 7.100592F;
            legend1.Position.Width = 70F;
            legend1.Position.Y = 92F;
            legend1.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold);
            this.chart1.Legends.Add(legend1);
            resources.ApplyResources(this.chart1, "chart1");
            this.chart1.Name = "chart1";
            series1.BorderWidth = 2;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series1.Color = System.Drawing.Color.Blue;
            series1.Legend = "Legend1";
            series1.Name = "Out1";
            series2.BorderWidth = 2;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series2.Color = System.Drawing.Color.Green;
            series2.Legend = "Legend1";
            series2.Name = "Out2";
            series2.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            this.chart1.Series.Add(series1);
            this.chart1.Series.Add(series2);
            // 
            // labelValue2
            // 
            resources.ApplyResources(this.labelValue2, "labelValue2");
            this.labelValue2.Name = "labelValue2";
            // 
            // labelQuantity2
            // 
            resources.ApplyResources(this.labelQuantity2, "labelQuantity2");
            this.labelQuantity2.Name = "labelQuantity2";
            // 
            // labelValue1
            // 
            resources.ApplyResources(this.labelValue1, "labelValue1");
            this.labelValue1.Name = "labelValue1";
            // 
            // labelQuantity1
            // 
            resources.ApplyResources(this.labelQuantity1, "labelQuantity1");
            this.labelQuantity1.Name = "labelQuantity1";
            // 
            // tabPageOutput
            // 
            this.tabPageOutput.Controls.Add(this.groupBoxOut2);
            this.tabPageOutput.Controls.Add(this.groupBoxOut1);
            resources.ApplyResources(this.tabPageOutput, "tabPageOutput");
            this.tabPageOutput.Name = "tabPageOutput";
            this.tabPageOutput.UseVisualStyleBackColor = true;
            // 
            // groupBoxOut2
            // 
            this.groupBoxOut2.Controls.Add(this.comboBoxOutGroup2);
            this.groupBoxOut2.Controls.Add(this.comboBoxCh2Unit_Vol);
            this.groupBoxOut2.Controls.Add(this.label54);
            this.groupBoxOut2.Controls.Add(this.numericUpDownPulseLower2);
            this.groupBoxOut2.Controls.Add(this.numericUpDownPulseUpper2);
            this.groupBoxOut2.Controls.Add(this.numericUpDownResponseRate2);
            this.groupBoxOut2.Controls.Add(this.buttonOutputApply2);
            this.groupBoxOut2.Controls.Add(this.numericUpDownLevelLower2);
            this.groupBoxOut2.Controls.Add(this.numericUpDownLevelUpper2);
            this.groupBoxOut2.Controls.Add(this.label11);
            this.groupBoxOut2.Controls.Add(this.numericUpDownSwitchLower2);
            this.groupBoxOut2.Controls.Add(this.label12);
            this.groupBoxOut2.Controls.Add(this.numericUpDownSwitchUpper2);
            this.groupBoxOut2.Controls.Add(this.label13);
            this.groupBoxOut2.Controls.Add(this.numericUpDownAnalogLower2);
            this.groupBoxOut2.Controls.Add(this.label14);
            this.groupBoxOut2.Controls.Add(this.numericUpDownAnalogUpper2);
            this.groupBoxOut2.Controls.Add(this.label15);
            this.groupBoxOut2.Controls.Add(this.label16);
            this.groupBoxOut2.Controls.Add(this.label17);
            this.groupBoxOut2.Controls.Add(this.checkBoxAlarmEnable2);
            this.groupBoxOut2.Controls.Add(this.comboBoxAnalogRange2);
            this.groupBoxOut2.Controls.Add(this.radioButtonCurr2);
            this.groupBoxOut2.Controls.Add(this.radioButtonVolt2);
            this.groupBoxOut2.Controls.Add(this.label18);
            this.groupBoxOut2.Controls.Add(this.label19);
            resources.ApplyResources(this.groupBoxOut2, "groupBoxOut2");
            this.groupBoxOut2.Name = "groupBoxOut2";
            this.groupBoxOut2.TabStop = false;
            // 
            // comboBoxOutGroup2
            // 
            this.comboBoxOutGroup2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOutGroup2.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxOutGroup2, "comboBoxOutGroup2");
            this.comboBoxOutGroup2.Name = "comboBoxOutGroup2";
            // 
            // comboBoxCh2Unit_Vol
            // 
            this.comboBoxCh2Unit_Vol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCh2Unit_Vol.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxCh2Unit_Vol, "comboBoxCh2Unit_Vol");
            this.comboBoxCh2Unit_Vol.Name = "comboBoxCh2Unit_Vol";
            // 
            // label54
            // 
            resources.ApplyResources(this.label54, "label54");
            this.label54.Name = "label54";
            // 
            // numericUpDownPulseLower2
            // 
            this.numericUpDownPulseLower2.AccessibleRole = System.Windows.Forms.AccessibleRole.SplitButton;
            resources.ApplyResources(this.numericUpDownPulseLower2, "numericUpDownPulseLower2");
            this.numericUpDownPulseLower2.Name = "numericUpDownPulseLower2";
            // 
            // numericUpDownPulseUpper2
            // 
            this.numericUpDownPulseUpper2.AccessibleRole = System.Windows.Forms.AccessibleRole.SplitButton;
            resources.ApplyResources(this.numericUpDownPulseUpper2, "numericUpDownPulseUpper2");
            this.numericUpDownPulseUpper2.Name = "numericUpDownPulseUpper2";
            this.numericUpDownPulseUpper2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownResponseRate2
            // 
            resources.ApplyResources(this.numericUpDownResponseRate2, "numericUpDownResponseRate2");
            this.numericUpDownResponseRate2.Name = "numericUpDownResponseRate2";
            this.numericUpDownResponseRate2.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // buttonOutputApply2
            // 
            resources.ApplyResources(this.buttonOutputApply2, "buttonOutputApply2");
            this.buttonOutputApply2.Name = "buttonOutputApply2";
            this.buttonOutputApply2.UseVisualStyleBackColor = true;
            this.buttonOutputApply2.Click += new System.EventHandler(this.buttonOutputApply2_Click);
            // 
            // numericUpDownLevelLower2
            // 
            this.numericUpDownLevelLower2.DecimalPlaces = 1;
            this.numericUpDownLevelLower2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownLevelLower2, "numericUpDownLevelLower2");
            this.numericUpDownLevelLower2.Name = "numericUpDownLevelLower2";
            // 
            // numericUpDownLevelUpper2
            // 
            this.numericUpDownLevelUpper2.DecimalPlaces = 1;
            this.numericUpDownLevelUpper2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownLevelUpper2, "numericUpDownLevelUpper2");
            this.numericUpDownLevelUpper2.Name = "numericUpDownLevelUpper2";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // numericUpDownSwitchLower2
            // 
            this.numericUpDownSwitchLower2.DecimalPlaces = 1;
            this.numericUpDownSwitchLower2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownSwitchLower2, "numericUpDownSwitchLower2");
            this.numericUpDownSwitchLower2.Name = "numericUpDownSwitchLower2";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // numericUpDownSwitchUpper2
            // 
            this.numericUpDownSwitchUpper2.DecimalPlaces = 1;
            this.numericUpDownSwitchUpper2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownSwitchUpper2, "numericUpDownSwitchUpper2");
            this.numericUpDownSwitchUpper2.Name = "numericUpDownSwitchUpper2";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // numericUpDownAnalogLower2
            // 
            this.numericUpDownAnalogLower2.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDownAnalogLower2, "numericUpDownAnalogLower2");
            this.numericUpDownAnalogLower2.Name = "numericUpDownAnalogLower2";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // numericUpDownAnalogUpper2
            // 
            this.numericUpDownAnalogUpper2.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDownAnalogUpper2, "numericUpDownAnalogUpper2");
            this.numericUpDownAnalogUpper2.Name = "numericUpDownAnalogUpper2";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // checkBoxAlarmEnable2
            // 
            resources.ApplyResources(this.checkBoxAlarmEnable2, "checkBoxAlarmEnable2");
            this.checkBoxAlarmEnable2.Name = "checkBoxAlarmEnable2";
            this.checkBoxAlarmEnable2.UseVisualStyleBackColor = true;
            this.checkBoxAlarmEnable2.CheckedChanged += new System.EventHandler(this.checkBoxAlarmEnable2_CheckedChanged);
            // 
            // comboBoxAnalogRange2
            // 
            this.comboBoxAnalogRange2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAnalogRange2.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxAnalogRange2, "comboBoxAnalogRange2");
            this.comboBoxAnalogRange2.Name = "comboBoxAnalogRange2";
            this.comboBoxAnalogRange2.SelectedIndexChanged += new System.EventHandler(this.comboBoxAnalogRange2_SelectedIndexChanged);
            // 
            // radioButtonCurr2
            // 
            resources.ApplyResources(this.radioButtonCurr2, "radioButtonCurr2");
            this.radioButtonCurr2.Name = "radioButtonCurr2";
            this.radioButtonCurr2.UseVisualStyleBackColor = true;
            this.radioButtonCurr2.CheckedChanged += new System.EventHandler(this.radioButtonCurr2_CheckedChanged);
            // 
            // radioButtonVolt2
            // 
            resources.ApplyResources(this.radioButtonVolt2, "radioButtonVolt2");
            this.radioButtonVolt2.Name = "radioButtonVolt2";
            this.radioButtonVolt2.UseVisualStyleBackColor = true;
            this.radioButtonVolt2.CheckedChanged += new System.EventHandler(this.radioButtonVolt2_CheckedChanged);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // groupBoxOut1
            // 
            this.groupBoxOut1.Controls.Add(this.comboBoxOutGroup1);
            this.groupBoxOut1.Controls.Add(this.numericUpDownResponseRate1);
            this.groupBoxOut1.Controls.Add(this.numericUpDownLevelLower1);
            this.groupBoxOut1.Controls.Add(this.numericUpDownLevelUpper1);
            this.groupBoxOut1.Controls.Add(this.numericUpDownSwitchLower1);
            this.groupBoxOut1.Controls.Add(this.numericUpDownSwitchUpper1);
            this.groupBoxOut1.Controls.Add(this.numericUpDownAnalogLower1);
            this.groupBoxOut1.Controls.Add(this.numericUpDownAnalogUpper1);
            this.groupBoxOut1.Controls.Add(this.buttonOutputApply1);
            this.groupBoxOut1.Controls.Add(this.label10);
            this.groupBoxOut1.Controls.Add(this.label9);
            this.groupBoxOut1.Controls.Add(this.label8);
            this.groupBoxOut1.Controls.Add(this.label7);
            this.groupBoxOut1.Controls.Add(this.label6);
            this.groupBoxOut1.Controls.Add(this.label5);
            this.groupBoxOut1.Controls.Add(this.label4);
            this.groupBoxOut1.Controls.Add(this.checkBoxAlarmEnable1);
            this.groupBoxOut1.Controls.Add(this.comboBoxAnalogRange1);
            this.groupBoxOut1.Controls.Add(this.radioButtonCurr1);
            this.groupBoxOut1.Controls.Add(this.radioButtonVolt1);
            this.groupBoxOut1.Controls.Add(this.label3);
            this.groupBoxOut1.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBoxOut1, "groupBoxOut1");
            this.groupBoxOut1.Name = "groupBoxOut1";
            this.groupBoxOut1.TabStop = false;
            // 
            // comboBoxOutGroup1
            // 
            this.comboBoxOutGroup1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOutGroup1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxOutGroup1, "comboBoxOutGroup1");
            this.comboBoxOutGroup1.Name = "comboBoxOutGroup1";
            // 
            // numericUpDownResponseRate1
            // 
            resources.ApplyResources(this.numericUpDownResponseRate1, "numericUpDownResponseRate1");
            this.numericUpDownResponseRate1.Name = "numericUpDownResponseRate1";
            this.numericUpDownResponseRate1.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // numericUpDownLevelLower1
            // 
            this.numericUpDownLevelLower1.DecimalPlaces = 1;
            this.numericUpDownLevelLower1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownLevelLower1, "numericUpDownLevelLower1");
            this.numericUpDownLevelLower1.Name = "numericUpDownLevelLower1";
            // 
            // numericUpDownLevelUpper1
            // 
            this.numericUpDownLevelUpper1.DecimalPlaces = 1;
            this.numericUpDownLevelUpper1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownLevelUpper1, "numericUpDownLevelUpper1");
            this.numericUpDownLevelUpper1.Name = "numericUpDownLevelUpper1";
            // 
            // numericUpDownSwitchLower1
            // 
            this.numericUpDownSwitchLower1.DecimalPlaces = 1;
            this.numericUpDownSwitchLower1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownSwitchLower1, "numericUpDownSwitchLower1");
            this.numericUpDownSwitchLower1.Name = "numericUpDownSwitchLower1";
            // 
            // numericUpDownSwitchUpper1
            // 
            this.numericUpDownSwitchUpper1.DecimalPlaces = 1;
            this.numericUpDownSwitchUpper1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownSwitchUpper1, "numericUpDownSwitchUpper1");
            this.numericUpDownSwitchUpper1.Name = "numericUpDownSwitchUpper1";
            // 
            // numericUpDownAnalogLower1
            // 
            this.numericUpDownAnalogLower1.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDownAnalogLower1, "numericUpDownAnalogLower1");
            this.numericUpDownAnalogLower1.Name = "numericUpDownAnalogLower1";
            // 
            // numericUpDownAnalogUpper1
            // 
            this.numericUpDownAnalogUpper1.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDownAnalogUpper1, "numericUpDownAnalogUpper1");
            this.numericUpDownAnalogUpper1.Name = "numericUpDownAnalogUpper1";
            // 
            // buttonOutputApply1
            // 
            resources.ApplyResources(this.buttonOutputApply1, "buttonOutputApply1");
            this.buttonOutputApply1.Name = "buttonOutputApply1";
            this.buttonOutputApply1.UseVisualStyleBackColor = true;
            this.buttonOutputApply1.Click += new System.EventHandler(this.buttonOutputApply1_Click);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // checkBoxAlarmEnable1
            // 
            resources.ApplyResources(this.checkBoxAlarmEnable1, "checkBoxAlarmEnable1");
            this.checkBoxAlarmEnable1.Name = "checkBoxAlarmEnable1";
            this.checkBoxAlarmEnable1.UseVisualStyleBackColor = true;
            this.checkBoxAlarmEnable1.CheckedChanged += new System.EventHandler(this.checkBoxAlarmEnable1_CheckedChanged);
            // 
            // comboBoxAnalogRange1
            // 
            this.comboBoxAnalogRange1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAnalogRange1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxAnalogRange1, "comboBoxAnalogRange1");
            this.comboBoxAnalogRange1.Name = "comboBoxAnalogRange1";
            this.comboBoxAnalogRange1.SelectedIndexChanged += new System.EventHandler(this.comboBoxAnalogRange1_SelectedIndexChanged);
            // 
            // radioButtonCurr1
            // 
            resources.ApplyResources(this.radioButtonCurr1, "radioButtonCurr1");
            this.radioButtonCurr1.Name = "radioButtonCurr1";
            this.radioButtonCurr1.UseVisualStyleBackColor = true;
            this.radioButtonCurr1.CheckedChanged += new System.EventHandler(this.radioButtonCurr1_CheckedChanged);
            // 
            // radioButtonVolt1
            // 
            resources.ApplyResources(this.radioButtonVolt1, "radioButtonVolt1");
            this.radioButtonVolt1.Name = "radioButtonVolt1";
            this.radioButtonVolt1.UseVisualStyleBackColor = true;
            this.radioButtonVolt1.CheckedChanged += new System.EventHandler(this.radioButtonVolt1_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tabPageSetting
            // 
            this.tabPageSetting.Controls.Add(this.button_Flash_Write_Protection_User);
            this.tabPageSetting.Controls.Add(this.groupBoxMisc);
            this.tabPageSetting.Controls.Add(this.groupBoxProcessParm);
            this.tabPageSetting.Controls.Add(this.groupBoxOffsetAdj);
            this.tabPageSetting.Controls.Add(this.groupBoxModbusProtocol);
            resources.ApplyResources(this.tabPageSetting, "tabPageSetting");
            this.tabPageSetting.Name = "tabPageSetting";
            this.tabPageSetting.UseVisualStyleBackColor = true;
            // 
            // button_Flash_Write_Protection_User
            // 
            this.button_Flash_Write_Protection_User.ActiveState = false;
            this.button_Flash_Write_Protection_User.BarMarginY = 5;
            resources.ApplyResources(this.button_Flash_Write_Protection_User, "button_Flash_Write_Protection_User");
            this.button_Flash_Write_Protection_User.Name = "button_Flash_Write_Protection_User";
            this.button_Flash_Write_Protection_User.UseVisualStyleBackColor = true;
            this.button_Flash_Write_Protection_User.Click += new System.EventHandler(this.button_Flash_Write_Protection_User_Click);
            // 
            // groupBoxMisc
            // 
            this.groupBoxMisc.Controls.Add(this.label56);
            this.groupBoxMisc.Controls.Add(this.comboBoxDispLine2);
            this.groupBoxMisc.Controls.Add(this.comboBoxDispLine1);
            this.groupBoxMisc.Controls.Add(this.label55);
            this.groupBoxMisc.Controls.Add(this.numericUpDownBrightness);
            this.groupBoxMisc.Controls.Add(this.label52);
            this.groupBoxMisc.Controls.Add(this.buttonMisc_Apply);
            resources.ApplyResources(this.groupBoxMisc, "groupBoxMisc");
            this.groupBoxMisc.Name = "groupBoxMisc";
            this.groupBoxMisc.TabStop = false;
            // 
            // label56
            // 
            resources.ApplyResources(this.label56, "label56");
            this.label56.Name = "label56";
            // 
            // comboBoxDispLine2
            // 
            this.comboBoxDispLine2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDispLine2.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxDispLine2, "comboBoxDispLine2");
            this.comboBoxDispLine2.Name = "comboBoxDispLine2";
            // 
            // comboBoxDispLine1
            // 
            this.comboBoxDispLine1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDispLine1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxDispLine1, "comboBoxDispLine1");
            this.comboBoxDispLine1.Name = "comboBoxDispLine1";
            // 
            // label55
            // 
            resources.ApplyResources(this.label55, "label55");
            this.label55.Name = "label55";
            // 
            // numericUpDownBrightness
            // 
            resources.ApplyResources(this.numericUpDownBrightness, "numericUpDownBrightness");
            this.numericUpDownBrightness.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownBrightness.Name = "numericUpDownBrightness";
            this.numericUpDownBrightness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label52
            // 
            resources.ApplyResources(this.label52, "label52");
            this.label52.Name = "label52";
            // 
            // buttonMisc_Apply
            // 
            resources.ApplyResources(this.buttonMisc_Apply, "buttonMisc_Apply");
            this.buttonMisc_Apply.Name = "buttonMisc_Apply";
            this.buttonMisc_Apply.UseVisualStyleBackColor = true;
            this.buttonMisc_Apply.Click += new System.EventHandler(this.buttonMisc_Apply_Click);
            // 
            // groupBoxProcessParm
            // 
            this.groupBoxProcessParm.Controls.Add(this.label51);
            this.groupBoxProcessParm.Controls.Add(this.textBox_Temper);
            this.groupBoxProcessParm.Controls.Add(this.labelPP_ProfileFactor);
            this.groupBoxProcessParm.Controls.Add(this.textBox_ProfileFactor);
            this.groupBoxProcessParm.Controls.Add(this.labelFunit);
            this.groupBoxProcessParm.Controls.Add(this.textBox_Funit);
            this.groupBoxProcessParm.Controls.Add(this.labelPP_Humidity);
            this.groupBoxProcessParm.Controls.Add(this.textBox_RelativeHumidity);
            this.groupBoxProcessParm.Controls.Add(this.labelPP_Pressure);
            this.groupBoxProcessParm.Controls.Add(this.textBox_Pressure);
            this.groupBoxProcessParm.Controls.Add(this.labelPP_Diameter);
            this.groupBoxProcessParm.Controls.Add(this.textBox_Diameter);
            this.groupBoxProcessParm.Controls.Add(this.buttonProcess_Apply);
            resources.ApplyResources(this.groupBoxProcessParm, "groupBoxProcessParm");
            this.groupBoxProcessParm.Name = "groupBoxProcessParm";
            this.groupBoxProcessParm.TabStop = false;
            // 
            // label51
            // 
            resources.ApplyResources(this.label51, "label51");
            this.label51.Name = "label51";
            // 
            // textBox_Temper
            // 
            this.textBox_Temper.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.textBox_Temper, "textBox_Temper");
            this.textBox_Temper.Name = "textBox_Temper";
            // 
            // labelPP_ProfileFactor
            // 
            resources.ApplyResources(this.labelPP_ProfileFactor, "labelPP_ProfileFactor");
            this.labelPP_ProfileFactor.Name = "labelPP_ProfileFactor";
            // 
            // textBox_ProfileFactor
            // 
            this.textBox_ProfileFactor.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.textBox_ProfileFactor, "textBox_ProfileFactor");
            this.textBox_ProfileFactor.Name = "textBox_ProfileFactor";
            // 
            // labelFunit
            // 
            resources.ApplyResources(this.labelFunit, "labelFunit");
            this.labelFunit.Name = "labelFunit";
            // 
            // textBox_Funit
            // 
            this.textBox_Funit.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.textBox_Funit, "textBox_Funit");
            this.textBox_Funit.Name = "textBox_Funit";
            // 
            // labelPP_Humidity
            // 
            resources.ApplyResources(this.labelPP_Humidity, "labelPP_Humidity");
            this.labelPP_Humidity.Name = "labelPP_Humidity";
            // 
            // textBox_RelativeHumidity
            // 
            this.textBox_RelativeHumidity.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.textBox_RelativeHumidity, "textBox_RelativeHumidity");
            this.textBox_RelativeHumidity.Name = "textBox_RelativeHumidity";
            // 
            // labelPP_Pressure
            // 
            resources.ApplyResources(this.labelPP_Pressure, "labelPP_Pressure");
            this.labelPP_Pressure.Name = "labelPP_Pressure";
            // 
            // textBox_Pressure
            // 
            this.textBox_Pressure.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.textBox_Pressure, "textBox_Pressure");
            this.textBox_Pressure.Name = "textBox_Pressure";
            // 
            // labelPP_Diameter
            // 
            resources.ApplyResources(this.labelPP_Diameter, "labelPP_Diameter");
            this.labelPP_Diameter.Name = "labelPP_Diameter";
            // 
            // textBox_Diameter
            // 
            this.textBox_Diameter.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.textBox_Diameter, "textBox_Diameter");
            this.textBox_Diameter.Name = "textBox_Diameter";
            // 
            // buttonProcess_Apply
            // 
            resources.ApplyResources(this.buttonProcess_Apply, "buttonProcess_Apply");
            this.buttonProcess_Apply.Name = "buttonProcess_Apply";
            this.buttonProcess_Apply.UseVisualStyleBackColor = true;
            this.buttonProcess_Apply.Click += new System.EventHandler(this.buttonProcess_Apply_Click);
            // 
            // groupBoxOffsetAdj
            // 
            this.groupBoxOffsetAdj.Controls.Add(this.label_LowCut_Unit);
            this.groupBoxOffsetAdj.Controls.Add(this.buttonParameterAdj_Apply);
            this.groupBoxOffsetAdj.Controls.Add(this.label_SlopK);
            this.groupBoxOffsetAdj.Controls.Add(this.textBox_SlopeK);
            this.groupBoxOffsetAdj.Controls.Add(this.label47);
            this.groupBoxOffsetAdj.Controls.Add(this.textBox_LowCutOff);
            this.groupBoxOffsetAdj.Controls.Add(this.label_FlowOffset_Info);
            this.groupBoxOffsetAdj.Controls.Add(this.label_Temp_Unit);
            this.groupBoxOffsetAdj.Controls.Add(this.label_Flow_Unit);
            this.groupBoxOffsetAdj.Controls.Add(this.label42);
            this.groupBoxOffsetAdj.Controls.Add(this.label43);
            this.groupBoxOffsetAdj.Controls.Add(this.numericUpDownTempOffset);
            this.groupBoxOffsetAdj.Controls.Add(this.numericUpDownFlowOffset);
            resources.ApplyResources(this.groupBoxOffsetAdj, "groupBoxOffsetAdj");
            this.groupBoxOffsetAdj.Name = "groupBoxOffsetAdj";
            this.groupBoxOffsetAdj.TabStop = false;
            // 
            // label_LowCut_Unit
            // 
            resources.ApplyResources(this.label_LowCut_Unit, "label_LowCut_Unit");
            this.label_LowCut_Unit.Name = "label_LowCut_Unit";
            // 
            // buttonParameterAdj_Apply
            // 
            resources.ApplyResources(this.buttonParameterAdj_Apply, "buttonParameterAdj_Apply");
            this.buttonParameterAdj_Apply.Name = "buttonParameterAdj_Apply";
            this.buttonParameterAdj_Apply.StateTimeIntervalMs = 2000;
            this.buttonParameterAdj_Apply.UseVisualStyleBackColor = true;
            this.buttonParameterAdj_Apply.Click += new System.EventHandler(this.buttonParameterAdj_Apply_Click);
            // 
            // label_SlopK
            // 
            resources.ApplyResources(this.label_SlopK, "label_SlopK");
            this.label_SlopK.Name = "label_SlopK";
            // 
            // textBox_SlopeK
            // 
            this.textBox_SlopeK.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.textBox_SlopeK, "textBox_SlopeK");
            this.textBox_SlopeK.Name = "textBox_SlopeK";
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            // 
            // textBox_LowCutOff
            // 
            this.textBox_LowCutOff.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.textBox_LowCutOff, "textBox_LowCutOff");
            this.textBox_LowCutOff.Name = "textBox_LowCutOff";
            // 
            // label_FlowOffset_Info
            // 
            resources.ApplyResources(this.label_FlowOffset_Info, "label_FlowOffset_Info");
            this.label_FlowOffset_Info.ForeColor = System.Drawing.Color.Red;
            this.label_FlowOffset_Info.Name = "label_FlowOffset_Info";
            // 
            // label_Temp_Unit
            // 
            resources.ApplyResources(this.label_Temp_Unit, "label_Temp_Unit");
            this.label_Temp_Unit.Name = "label_Temp_Unit";
            // 
            // label_Flow_Unit
            // 
            resources.ApplyResources(this.label_Flow_Unit, "label_Flow_Unit");
            this.label_Flow_Unit.Name = "label_Flow_Unit";
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // numericUpDownTempOffset
            // 
            this.numericUpDownTempOffset.DecimalPlaces = 1;
            this.numericUpDownTempOffset.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownTempOffset, "numericUpDownTempOffset");
            this.numericUpDownTempOffset.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            65536});
            this.numericUpDownTempOffset.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numericUpDownTempOffset.Name = "numericUpDownTempOffset";
            // 
            // numericUpDownFlowOffset
            // 
            this.numericUpDownFlowOffset.DecimalPlaces = 1;
            this.numericUpDownFlowOffset.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownFlowOffset, "numericUpDownFlowOffset");
            this.numericUpDownFlowOffset.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            65536});
            this.numericUpDownFlowOffset.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numericUpDownFlowOffset.Name = "numericUpDownFlowOffset";
            // 
            // groupBoxModbusProtocol
            // 
            this.groupBoxModbusProtocol.Controls.Add(this.comboBoxDeviceFrameType);
            this.groupBoxModbusProtocol.Controls.Add(this.comboBoxDeviceBaudRate);
            this.groupBoxModbusProtocol.Controls.Add(this.buttonSettingApply);
            this.groupBoxModbusProtocol.Controls.Add(this.buttonRecall);
            this.groupBoxModbusProtocol.Controls.Add(this.label27);
            this.groupBoxModbusProtocol.Controls.Add(this.label25);
            this.groupBoxModbusProtocol.Controls.Add(this.numericUpDownDeviceID);
            this.groupBoxModbusProtocol.Controls.Add(this.label23);
            resources.ApplyResources(this.groupBoxModbusProtocol, "groupBoxModbusProtocol");
            this.groupBoxModbusProtocol.Name = "groupBoxModbusProtocol";
            this.groupBoxModbusProtocol.TabStop = false;
            // 
            // comboBoxDeviceFrameType
            // 
            this.comboBoxDeviceFrameType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDeviceFrameType.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxDeviceFrameType, "comboBoxDeviceFrameType");
            this.comboBoxDeviceFrameType.Name = "comboBoxDeviceFrameType";
            // 
            // comboBoxDeviceBaudRate
            // 
            this.comboBoxDeviceBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDeviceBaudRate.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxDeviceBaudRate, "comboBoxDeviceBaudRate");
            this.comboBoxDeviceBaudRate.Name = "comboBoxDeviceBaudRate";
            // 
            // buttonSettingApply
            // 
            resources.ApplyResources(this.buttonSettingApply, "buttonSettingApply");
            this.buttonSettingApply.Name = "buttonSettingApply";
            this.buttonSettingApply.UseVisualStyleBackColor = true;
            this.buttonSettingApply.Click += new System.EventHandler(this.buttonSettingApply_Click);
            // 
            // buttonRecall
            // 
            resources.ApplyResources(this.buttonRecall, "buttonRecall");
            this.buttonRecall.Name = "buttonRecall";
            this.buttonRecall.UseVisualStyleBackColor = true;
            this.buttonRecall.Click += new System.EventHandler(this.buttonRecall_Click);
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // numericUpDownDeviceID
            // 
            resources.ApplyResources(this.numericUpDownDeviceID, "numericUpDownDeviceID");
            this.numericUpDownDeviceID.Maximum = new decimal(new int[] {
            247,
            0,
            0,
            0});
            this.numericUpDownDeviceID.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownDeviceID.Name = "numericUpDownDeviceID";
            this.numericUpDownDeviceID.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // tabPageInterpolation
            // 
            this.tabPageInterpolation.Controls.Add(this.label_Interpolation_2);
            this.tabPageInterpolation.Controls.Add(this.label_Interpolation_1);
            this.tabPageInterpolation.Controls.Add(this.groupBoxInterpolSetting);
            this.tabPageInterpolation.Controls.Add(this.groupBoxInterpolTable);
            resources.ApplyResources(this.tabPageInterpolation, "tabPageInterpolation");
            this.tabPageInterpolation.Name = "tabPageInterpolation";
            this.tabPageInterpolation.UseVisualStyleBackColor = true;
            // 
            // label_Interpolation_2
            // 
            resources.ApplyResources(this.label_Interpolation_2, "label_Interpolation_2");
            this.label_Interpolation_2.ForeColor = System.Drawing.Color.Red;
            this.label_Interpolation_2.Name = "label_Interpolation_2";
            // 
            // label_Interpolation_1
            // 
            resources.ApplyResources(this.label_Interpolation_1, "label_Interpolation_1");
            this.label_Interpolation_1.ForeColor = System.Drawing.Color.Red;
            this.label_Interpolation_1.Name = "label_Interpolation_1";
            // 
            // groupBoxInterpolSetting
            // 
            this.groupBoxInterpolSetting.Controls.Add(this.label29);
            this.groupBoxInterpolSetting.Controls.Add(this.buttonWrite_Interpolation);
            this.groupBoxInterpolSetting.Controls.Add(this.textBoxFLstd);
            this.groupBoxInterpolSetting.Controls.Add(this.label46);
            resources.ApplyResources(this.groupBoxInterpolSetting, "groupBoxInterpolSetting");
            this.groupBoxInterpolSetting.Name = "groupBoxInterpolSetting";
            this.groupBoxInterpolSetting.TabStop = false;
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // buttonWrite_Interpolation
            // 
            resources.ApplyResources(this.buttonWrite_Interpolation, "buttonWrite_Interpolation");
            this.buttonWrite_Interpolation.Name = "buttonWrite_Interpolation";
            this.buttonWrite_Interpolation.UseVisualStyleBackColor = true;
            this.buttonWrite_Interpolation.Click += new System.EventHandler(this.buttonWrite_Interpolation_Click);
            // 
            // textBoxFLstd
            // 
            this.textBoxFLstd.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.textBoxFLstd, "textBoxFLstd");
            this.textBoxFLstd.Name = "textBoxFLstd";
            this.textBoxFLstd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFLstd_KeyPress);
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            // 
            // groupBoxInterpolTable
            // 
            this.groupBoxInterpolTable.Controls.Add(this.buttonInterpolation_ClearAll);
            this.groupBoxInterpolTable.Controls.Add(this.buttonInterpolation_Delete);
            this.groupBoxInterpolTable.Controls.Add(this.dataGridViewInterpolation);
            resources.ApplyResources(this.groupBoxInterpolTable, "groupBoxInterpolTable");
            this.groupBoxInterpolTable.Name = "groupBoxInterpolTable";
            this.groupBoxInterpolTable.TabStop = false;
            // 
            // buttonInterpolation_ClearAll
            // 
            resources.ApplyResources(this.buttonInterpolation_ClearAll, "buttonInterpolation_ClearAll");
            this.buttonInterpolation_ClearAll.Name = "buttonInterpolation_ClearAll";
            this.buttonInterpolation_ClearAll.UseVisualStyleBackColor = true;
            this.buttonInterpolation_ClearAll.Click += new System.EventHandler(this.buttonInterpolation_ClearAll_Click);
            // 
            // buttonInterpolation_Delete
            // 
            resources.ApplyResources(this.buttonInterpolation_Delete, "buttonInterpolation_Delete");
            this.buttonInterpolation_Delete.Name = "buttonInterpolation_Delete";
            this.buttonInterpolation_Delete.UseVisualStyleBackColor = true;
            this.buttonInterpolation_Delete.Click += new System.EventHandler(this.buttonInterpolation_Delete_Click);
            // 
            // dataGridViewInterpolation
            // 
            this.dataGridViewInterpolation.AllowUserToAddRows = false;
            this.dataGridViewInterpolation.AllowUserToDeleteRows = false;
            this.dataGridViewInterpolation.AllowUserToResizeColumns = false;
            this.dataGridViewInterpolation.AllowUserToResizeRows = false;
            this.dataGridViewInterpolation.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            resources.ApplyResources(this.dataGridViewInterpolation, "dataGridViewInterpolation");
            this.dataGridViewInterpolation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewInterpolation.Name = "dataGridViewInterpolation";
            this.dataGridViewInterpolation.ReadOnly = true;
            this.dataGridViewInterpolation.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataGridViewInterpolation.RowTemplate.Height = 24;
            this.dataGridViewInterpolation.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewInterpolation.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewInterpolation_CellClick);
            // 
            // tabPageInfo
            // 
            this.tabPageInfo.Controls.Add(this.labelVersionHwAsm);
            this.tabPageInfo.Controls.Add(this.labelHwAsmVersion);
            this.tabPageInfo.Controls.Add(this.labelCompIDValue);
            this.tabPageInfo.Controls.Add(this.labelCompIDLabel);
            this.tabPageInfo.Controls.Add(this.labelInfo_OUT2_Current);
            this.tabPageInfo.Controls.Add(this.labelInfo_OUT1_Current);
            this.tabPageInfo.Controls.Add(this.labelInfo_OUT2_Voltage);
            this.tabPageInfo.Controls.Add(this.labelInfo_OUT1_Voltage);
            this.tabPageInfo.Controls.Add(this.labelInfo_Curr_Title);
            this.tabPageInfo.Controls.Add(this.labelInfo_Volt_Title);
            this.tabPageInfo.Controls.Add(this.labelInfo_OUT2_Title);
            this.tabPageInfo.Controls.Add(this.labelInfo_OUT1_Title);
            this.tabPageInfo.Controls.Add(this.labelInfo_DAC_Title);
            this.tabPageInfo.Controls.Add(this.labelInfo_Upper_Temperature);
            this.tabPageInfo.Controls.Add(this.labelInfo_Upper_Flow);
            this.tabPageInfo.Controls.Add(this.label33);
            this.tabPageInfo.Controls.Add(this.labelInfo_Lower_Temperature);
            this.tabPageInfo.Controls.Add(this.labelInfo_Lower_Flow);
            this.tabPageInfo.Controls.Add(this.label32);
            this.tabPageInfo.Controls.Add(this.label31);
            this.tabPageInfo.Controls.Add(this.label30);
            this.tabPageInfo.Controls.Add(this.label20);
            this.tabPageInfo.Controls.Add(this.buttonInfo_Write);
            this.tabPageInfo.Controls.Add(this.buttonInfo_Open);
            this.tabPageInfo.Controls.Add(this.label39);
            this.tabPageInfo.Controls.Add(this.label38);
            this.tabPageInfo.Controls.Add(this.labelInfo_SensorTypeLabel);
            this.tabPageInfo.Controls.Add(this.labelInfo_Date);
            this.tabPageInfo.Controls.Add(this.label48);
            this.tabPageInfo.Controls.Add(this.labelInfo_ModelName);
            this.tabPageInfo.Controls.Add(this.label24);
            this.tabPageInfo.Controls.Add(this.labelInfo_SerialNo);
            this.tabPageInfo.Controls.Add(this.label28);
            this.tabPageInfo.Controls.Add(this.label26);
            this.tabPageInfo.Controls.Add(this.label22);
            this.tabPageInfo.Controls.Add(this.labelInfo_FlowOffset);
            this.tabPageInfo.Controls.Add(this.labelInfo_TempOffset);
            this.tabPageInfo.Controls.Add(this.labelInfo_FwChkSum);
            this.tabPageInfo.Controls.Add(this.label21);
            this.tabPageInfo.Controls.Add(this.labelInfo_FwVer);
            resources.ApplyResources(this.tabPageInfo, "tabPageInfo");
            this.tabPageInfo.Name = "tabPageInfo";
            this.tabPageInfo.UseVisualStyleBackColor = true;
            // 
            // labelVersionHwAsm
            // 
            resources.ApplyResources(this.labelVersionHwAsm, "labelVersionHwAsm");
            this.labelVersionHwAsm.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelVersionHwAsm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelVersionHwAsm.Name = "labelVersionHwAsm";
            // 
            // labelHwAsmVersion
            // 
            resources.ApplyResources(this.labelHwAsmVersion, "labelHwAsmVersion");
            this.labelHwAsmVersion.Name = "labelHwAsmVersion";
            // 
            // labelCompIDValue
            // 
            resources.ApplyResources(this.labelCompIDValue, "labelCompIDValue");
            this.labelCompIDValue.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelCompIDValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelCompIDValue.Name = "labelCompIDValue";
            // 
            // labelCompIDLabel
            // 
            resources.ApplyResources(this.labelCompIDLabel, "labelCompIDLabel");
            this.labelCompIDLabel.Name = "labelCompIDLabel";
            // 
            // labelInfo_OUT2_Current
            // 
            resources.ApplyResources(this.labelInfo_OUT2_Current, "labelInfo_OUT2_Current");
            this.labelInfo_OUT2_Current.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelInfo_OUT2_Current.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelInfo_OUT2_Current.Name = "labelInfo_OUT2_Current";
            // 
            // labelInfo_OUT1_Current
            // 
            resources.ApplyResources(this.labelInfo_OUT1_Current, "labelInfo_OUT1_Current");
            this.labelInfo_OUT1_Current.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelInfo_OUT1_Current.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelInfo_OUT1_Current.Name = "labelInfo_OUT1_Current";
            // 
            // labelInfo_OUT2_Voltage
            // 
            resources.ApplyResources(this.labelInfo_OUT2_Voltage, "labelInfo_OUT2_Voltage");
            this.labelInfo_OUT2_Voltage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelInfo_OUT2_Voltage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelInfo_OUT2_Voltage.Name = "labelInfo_OUT2_Voltage";
            // 
            // labelInfo_OUT1_Voltage
            // 
            resources.ApplyResources(this.labelInfo_OUT1_Voltage, "labelInfo_OUT1_Voltage");
            this.labelInfo_OUT1_Voltage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelInfo_OUT1_Voltage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelInfo_OUT1_Voltage.Name = "labelInfo_OUT1_Voltage";
            // 
            // labelInfo_Curr_Title
            // 
            resources.ApplyResources(this.labelInfo_Curr_Title, "labelInfo_Curr_Title");
            this.labelInfo_Curr_Title.Name = "labelInfo_Curr_Title";
            // 
            // labelInfo_Volt_Title
            // 
            resources.ApplyResources(this.labelInfo_Volt_Title, "labelInfo_Volt_Title");
            this.labelInfo_Volt_Title.Name = "labelInfo_Volt_Title";
            // 
            // labelInfo_OUT2_Title
            // 
            resources.ApplyResources(this.labelInfo_OUT2_Title, "labelInfo_OUT2_Title");
            this.labelInfo_OUT2_Title.Name = "labelInfo_OUT2_Title";
            // 
            // labelInfo_OUT1_Title
            // 
            resources.ApplyResources(this.labelInfo_OUT1_Title, "labelInfo_OUT1_Title");
            this.labelInfo_OUT1_Title.Name = "labelInfo_OUT1_Title";
            // 
            // labelInfo_DAC_Title
            // 
            resources.ApplyResources(this.labelInfo_DAC_Title, "labelInfo_DAC_Title");
            this.labelInfo_DAC_Title.Name = "labelInfo_DAC_Title";
            // 
            // labelInfo_Upper_Temperature
            // 
            resources.ApplyResources(this.labelInfo_Upper_Temperature, "labelInfo_Upper_Temperature");
            this.labelInfo_Upper_Temperature.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelInfo_Upper_Temperature.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelInfo_Upper_Temperature.Name = "labelInfo_Upper_Temperature";
            // 
            // labelInfo_Upper_Flow
            // 
            resources.ApplyResources(this.labelInfo_Upper_Flow, "labelInfo_Upper_Flow");
            this.labelInfo_Upper_Flow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelInfo_Upper_Flow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelInfo_Upper_Flow.Name = "labelInfo_Upper_Flow";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // labelInfo_Lower_Temperature
            // 
            resources.ApplyResources(this.labelInfo_Lower_Temperature, "labelInfo_Lower_Temperature");
            this.labelInfo_Lower_Temperature.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelInfo_Lower_Temperature.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelInfo_Lower_Temperature.Name = "labelInfo_Lower_Temperature";
            // 
            // labelInfo_Lower_Flow
            // 
            resources.ApplyResources(this.labelInfo_Lower_Flow, "labelInfo_Lower_Flow");
            this.labelInfo_Lower_Flow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelInfo_Lower_Flow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelInfo_Lower_Flow.Name = "labelInfo_Lower_Flow";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // buttonInfo_Write
            // 
            resources.ApplyResources(this.buttonInfo_Write, "buttonInfo_Write");
            this.buttonInfo_Write.Name = "buttonInfo_Write";
            this.buttonInfo_Write.UseVisualStyleBackColor = true;
            this.buttonInfo_Write.Click += new System.EventHandler(this.buttonInfo_Write_Click);
            // 
            // buttonInfo_Open
            // 
            resources.ApplyResources(this.buttonInfo_Open, "buttonInfo_Open");
            this.buttonInfo_Open.Name = "buttonInfo_Open";
            this.buttonInfo_Open.UseVisualStyleBackColor = true;
            this.buttonInfo_Open.Click += new System.EventHandler(this.buttonInfo_Open_Click);
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // labelInfo_SensorTypeLabel
            // 
            resources.ApplyResources(this.labelInfo_SensorTypeLabel, "labelInfo_SensorTypeLabel");
            this.labelInfo_SensorTypeLabel.Name = "labelInfo_SensorTypeLabel";
            // 
            // labelInfo_Date
            // 
            resources.ApplyResources(this.labelInfo_Date, "labelInfo_Date");
            this.labelInfo_Date.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelInfo_Date.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelInfo_Date.Name = "labelInfo_Date";
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            // 
            // labelInfo_ModelName
            // 
            resources.ApplyResources(this.labelInfo_ModelName, "labelInfo_ModelName");
            this.labelInfo_ModelName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelInfo_ModelName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelInfo_ModelName.Name = "labelInfo_ModelName";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // labelInfo_SerialNo
            // 
            resources.ApplyResources(this.labelInfo_SerialNo, "labelInfo_SerialNo");
            this.labelInfo_SerialNo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelInfo_SerialNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelInfo_SerialNo.Name = "labelInfo_SerialNo";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // labelInfo_FlowOffset
            // 
            resources.ApplyResources(this.labelInfo_FlowOffset, "labelInfo_FlowOffset");
            this.labelInfo_FlowOffset.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelInfo_FlowOffset.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelInfo_FlowOffset.Name = "labelInfo_FlowOffset";
            // 
            // labelInfo_TempOffset
            // 
            resources.ApplyResources(this.labelInfo_TempOffset, "labelInfo_TempOffset");
            this.labelInfo_TempOffset.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelInfo_TempOffset.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelInfo_TempOffset.Name = "labelInfo_TempOffset";
            // 
            // labelInfo_FwChkSum
            // 
            resources.ApplyResources(this.labelInfo_FwChkSum, "labelInfo_FwChkSum");
            this.labelInfo_FwChkSum.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelInfo_FwChkSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelInfo_FwChkSum.Name = "labelInfo_FwChkSum";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // labelInfo_FwVer
            // 
            resources.ApplyResources(this.labelInfo_FwVer, "labelInfo_FwVer");
            this.labelInfo_FwVer.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelInfo_FwVer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelInfo_FwVer.Name = "labelInfo_FwVer";
            // 
            // tabPageFactory
            // 
            resources.ApplyResources(this.tabPageFactory, "tabPageFactory");
            this.tabPageFactory.Controls.Add(this.button_Curr2Volt_Enable);
            this.tabPageFactory.Controls.Add(this.button_P_Parameters_Enable);
            this.tabPageFactory.Controls.Add(this.label44);
            this.tabPageFactory.Controls.Add(this.label41);
            this.tabPageFactory.Controls.Add(this.label_fat_air_temp);
            this.tabPageFactory.Controls.Add(this.label_fat_cta_volt);
            this.tabPageFactory.Controls.Add(this.groupBox6);
            this.tabPageFactory.Controls.Add(this.groupBoxFatCalibTemp);
            this.tabPageFactory.Controls.Add(this.buttonSET_MNF_Mode);
            this.tabPageFactory.Controls.Add(this.buttonMNF_Done);
            this.tabPageFactory.Controls.Add(this.buttonAll_Recall);
            this.tabPageFactory.Controls.Add(this.buttonAll_Backup);
            this.tabPageFactory.Controls.Add(this.groupBoxFatCalibAnalog);
            this.tabPageFactory.Name = "tabPageFactory";
            this.tabPageFactory.UseVisualStyleBackColor = true;
            // 
            // button_Curr2Volt_Enable
            // 
            this.button_Curr2Volt_Enable.ActiveState = false;
            this.button_Curr2Volt_Enable.BarMarginY = 5;
            resources.ApplyResources(this.button_Curr2Volt_Enable, "button_Curr2Volt_Enable");
            this.button_Curr2Volt_Enable.Name = "button_Curr2Volt_Enable";
            this.button_Curr2Volt_Enable.UseVisualStyleBackColor = true;
            this.button_Curr2Volt_Enable.Click += new System.EventHandler(this.button_Curr2Volt_Enable_Click);
            // 
            // button_P_Parameters_Enable
            // 
            this.button_P_Parameters_Enable.ActiveState = false;
            this.button_P_Parameters_Enable.BarMarginY = 5;
            resources.ApplyResources(this.button_P_Parameters_Enable, "button_P_Parameters_Enable");
            this.button_P_Parameters_Enable.Name = "button_P_Parameters_Enable";
            this.button_P_Parameters_Enable.UseVisualStyleBackColor = true;
            this.button_P_Parameters_Enable.Click += new System.EventHandler(this.button_P_Parameters_Enable_Click);
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // label_fat_air_temp
            // 
            resources.ApplyResources(this.label_fat_air_temp, "label_fat_air_temp");
            this.label_fat_air_temp.Name = "label_fat_air_temp";
            // 
            // label_fat_cta_volt
            // 
            resources.ApplyResources(this.label_fat_cta_volt, "label_fat_cta_volt");
            this.label_fat_cta_volt.Name = "label_fat_cta_volt";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label_FlowOffset_Notice);
            this.groupBox6.Controls.Add(this.groupBoxFatTempComp);
            this.groupBox6.Controls.Add(this.button_Flash_Write_Protection);
            this.groupBox6.Controls.Add(this.button_Re_Operation);
            this.groupBox6.Controls.Add(this.button_Write_Data);
            this.groupBox6.Controls.Add(this.buttonResetCalib);
            this.groupBox6.Controls.Add(this.OriginalDataGrid);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // label_FlowOffset_Notice
            // 
            resources.ApplyResources(this.label_FlowOffset_Notice, "label_FlowOffset_Notice");
            this.label_FlowOffset_Notice.ForeColor = System.Drawing.Color.Red;
            this.label_FlowOffset_Notice.Name = "label_FlowOffset_Notice";
            // 
            // groupBoxFatTempComp
            // 
            this.groupBoxFatTempComp.Controls.Add(this.label45);
            this.groupBoxFatTempComp.Controls.Add(this.textBox_Tcomp_C2);
            this.groupBoxFatTempComp.Controls.Add(this.label40);
            this.groupBoxFatTempComp.Controls.Add(this.textBox_Tcomp_K);
            this.groupBoxFatTempComp.Controls.Add(this.button_Tcomp_K_read);
            this.groupBoxFatTempComp.Controls.Add(this.button_Tcomp_K_write);
            this.groupBoxFatTempComp.Controls.Add(this.button_Tcomp_Enable);
            resources.ApplyResources(this.groupBoxFatTempComp, "groupBoxFatTempComp");
            this.groupBoxFatTempComp.Name = "groupBoxFatTempComp";
            this.groupBoxFatTempComp.TabStop = false;
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // textBox_Tcomp_C2
            // 
            this.textBox_Tcomp_C2.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.textBox_Tcomp_C2, "textBox_Tcomp_C2");
            this.textBox_Tcomp_C2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox_Tcomp_C2.Name = "textBox_Tcomp_C2";
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // textBox_Tcomp_K
            // 
            this.textBox_Tcomp_K.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.textBox_Tcomp_K, "textBox_Tcomp_K");
            this.textBox_Tcomp_K.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox_Tcomp_K.Name = "textBox_Tcomp_K";
            // 
            // button_Tcomp_K_read
            // 
            resources.ApplyResources(this.button_Tcomp_K_read, "button_Tcomp_K_read");
            this.button_Tcomp_K_read.Name = "button_Tcomp_K_read";
            this.button_Tcomp_K_read.UseVisualStyleBackColor = true;
            this.button_Tcomp_K_read.Click += new System.EventHandler(this.button_Tcomp_K_read_Click);
            // 
            // button_Tcomp_K_write
            // 
            resources.ApplyResources(this.button_Tcomp_K_write, "button_Tcomp_K_write");
            this.button_Tcomp_K_write.Name = "button_Tcomp_K_write";
            this.button_Tcomp_K_write.UseVisualStyleBackColor = true;
            this.button_Tcomp_K_write.Click += new System.EventHandler(this.button_Tcomp_K_write_Click);
            // 
            // button_Tcomp_Enable
            // 
            this.button_Tcomp_Enable.ActiveState = false;
            this.button_Tcomp_Enable.BarMarginY = 5;
            resources.ApplyResources(this.button_Tcomp_Enable, "button_Tcomp_Enable");
            this.button_Tcomp_Enable.Name = "button_Tcomp_Enable";
            this.button_Tcomp_Enable.UseVisualStyleBackColor = true;
            this.button_Tcomp_Enable.Click += new System.EventHandler(this.button_Tcomp_Enable_Click);
            // 
            // button_Flash_Write_Protection
            // 
            this.button_Flash_Write_Protection.ActiveState = false;
            this.button_Flash_Write_Protection.BarMarginY = 5;
            resources.ApplyResources(this.button_Flash_Write_Protection, "button_Flash_Write_Protection");
            this.button_Flash_Write_Protection.Name = "button_Flash_Write_Protection";
            this.button_Flash_Write_Protection.UseVisualStyleBackColor = true;
            this.button_Flash_Write_Protection.Click += new System.EventHandler(this.button_Flash_Write_Protection_Click);
            // 
            // button_Re_Operation
            // 
            resources.ApplyResources(this.button_Re_Operation, "button_Re_Operation");
            this.button_Re_Operation.Name = "button_Re_Operation";
            this.button_Re_Operation.StateTimeIntervalMs = 2000;
            this.button_Re_Operation.UseVisualStyleBackColor = true;
            this.button_Re_Operation.Click += new System.EventHandler(this.button_Re_Operation_Click);
            // 
            // button_Write_Data
            // 
            resources.ApplyResources(this.button_Write_Data, "button_Write_Data");
            this.button_Write_Data.Name = "button_Write_Data";
            this.button_Write_Data.UseVisualStyleBackColor = true;
            this.button_Write_Data.Click += new System.EventHandler(this.button_Write_Data_Click);
            // 
            // buttonResetCalib
            // 
            resources.ApplyResources(this.buttonResetCalib, "buttonResetCalib");
            this.buttonResetCalib.Name = "buttonResetCalib";
            this.buttonResetCalib.UseVisualStyleBackColor = true;
            this.buttonResetCalib.Click += new System.EventHandler(this.buttonResetCalib_Click);
            // 
            // OriginalDataGrid
            // 
            this.OriginalDataGrid.AllowUserToAddRows = false;
            this.OriginalDataGrid.AllowUserToDeleteRows = false;
            this.OriginalDataGrid.AllowUserToResizeColumns = false;
            this.OriginalDataGrid.AllowUserToResizeRows = false;
            this.OriginalDataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            resources.ApplyResources(this.OriginalDataGrid, "OriginalDataGrid");
            this.OriginalDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.OriginalDataGrid.Name = "OriginalDataGrid";
            this.OriginalDataGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.OriginalDataGrid.RowTemplate.Height = 24;
            this.OriginalDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // groupBoxFatCalibTemp
            // 
            this.groupBoxFatCalibTemp.Controls.Add(this.button_Offset_Point);
            this.groupBoxFatCalibTemp.Controls.Add(this.button_Lower_Point);
            this.groupBoxFatCalibTemp.Controls.Add(this.button_Upper_Point);
            resources.ApplyResources(this.groupBoxFatCalibTemp, "groupBoxFatCalibTemp");
            this.groupBoxFatCalibTemp.Name = "groupBoxFatCalibTemp";
            this.groupBoxFatCalibTemp.TabStop = false;
            // 
            // button_Offset_Point
            // 
            resources.ApplyResources(this.button_Offset_Point, "button_Offset_Point");
            this.button_Offset_Point.Name = "button_Offset_Point";
            this.button_Offset_Point.StateTimeIntervalMs = 2000;
            this.button_Offset_Point.UseVisualStyleBackColor = true;
            this.button_Offset_Point.Click += new System.EventHandler(this.button_Offset_Point_Click);
            // 
            // button_Lower_Point
            // 
            resources.ApplyResources(this.button_Lower_Point, "button_Lower_Point");
            this.button_Lower_Point.Name = "button_Lower_Point";
            this.button_Lower_Point.StateTimeIntervalMs = 2000;
            this.button_Lower_Point.UseVisualStyleBackColor = true;
            this.button_Lower_Point.Click += new System.EventHandler(this.button_Lower_Point_Click);
            // 
            // button_Upper_Point
            // 
            resources.ApplyResources(this.button_Upper_Point, "button_Upper_Point");
            this.button_Upper_Point.Name = "button_Upper_Point";
            this.button_Upper_Point.StateTimeIntervalMs = 2000;
            this.button_Upper_Point.UseVisualStyleBackColor = true;
            this.button_Upper_Point.Click += new System.EventHandler(this.button_Upper_Point_Click);
            // 
            // buttonSET_MNF_Mode
            // 
            resources.ApplyResources(this.buttonSET_MNF_Mode, "buttonSET_MNF_Mode");
            this.buttonSET_MNF_Mode.Name = "buttonSET_MNF_Mode";
            this.buttonSET_MNF_Mode.UseVisualStyleBackColor = true;
            this.buttonSET_MNF_Mode.Click += new System.EventHandler(this.buttonSET_MNF_Mode_Click);
            // 
            // buttonMNF_Done
            // 
            resources.ApplyResources(this.buttonMNF_Done, "buttonMNF_Done");
            this.buttonMNF_Done.Name = "buttonMNF_Done";
            this.buttonMNF_Done.UseVisualStyleBackColor = true;
            this.buttonMNF_Done.Click += new System.EventHandler(this.buttonMNF_Done_Click);
            // 
            // buttonAll_Recall
            // 
            resources.ApplyResources(this.buttonAll_Recall, "buttonAll_Recall");
            this.buttonAll_Recall.Name = "buttonAll_Recall";
            this.buttonAll_Recall.UseVisualStyleBackColor = true;
            this.buttonAll_Recall.Click += new System.EventHandler(this.buttonAll_Recall_Click);
            // 
            // buttonAll_Backup
            // 
            resources.ApplyResources(this.buttonAll_Backup, "buttonAll_Backup");
            this.buttonAll_Backup.Name = "buttonAll_Backup";
            this.buttonAll_Backup.UseVisualStyleBackColor = true;
            this.buttonAll_Backup.Click += new System.EventHandler(this.buttonAll_Backup_Click);
            // 
            // groupBoxFatCalibAnalog
            // 
            this.groupBoxFatCalibAnalog.Controls.Add(this.buttonCh3Pulse);
            this.groupBoxFatCalibAnalog.Controls.Add(this.buttonAnalogOutputCalibPoint);
            this.groupBoxFatCalibAnalog.Controls.Add(this.labelAnalogOutputUnit);
            this.groupBoxFatCalibAnalog.Controls.Add(this.textBoxAnalogOutput);
            this.groupBoxFatCalibAnalog.Controls.Add(this.buttonCh2Curr);
            this.groupBoxFatCalibAnalog.Controls.Add(this.buttonCh2Volt);
            this.groupBoxFatCalibAnalog.Controls.Add(this.buttonCh1Curr);
            this.groupBoxFatCalibAnalog.Controls.Add(this.buttonCh1Volt);
            this.groupBoxFatCalibAnalog.Controls.Add(this.labelAnalogOutput);
            this.groupBoxFatCalibAnalog.Controls.Add(this.buttonAnalogOutputCalib);
            resources.ApplyResources(this.groupBoxFatCalibAnalog, "groupBoxFatCalibAnalog");
            this.groupBoxFatCalibAnalog.Name = "groupBoxFatCalibAnalog";
            this.groupBoxFatCalibAnalog.TabStop = false;
            // 
            // buttonCh3Pulse
            // 
            resources.ApplyResources(this.buttonCh3Pulse, "buttonCh3Pulse");
            this.buttonCh3Pulse.Name = "buttonCh3Pulse";
            this.buttonCh3Pulse.UseVisualStyleBackColor = true;
            this.buttonCh3Pulse.Click += new System.EventHandler(this.buttonCh3Pulse_Click);
            // 
            // buttonAnalogOutputCalibPoint
            // 
            resources.ApplyResources(this.buttonAnalogOutputCalibPoint, "buttonAnalogOutputCalibPoint");
            this.buttonAnalogOutputCalibPoint.Name = "buttonAnalogOutputCalibPoint";
            this.buttonAnalogOutputCalibPoint.UseVisualStyleBackColor = true;
            this.buttonAnalogOutputCalibPoint.Click += new System.EventHandler(this.buttonAnalogOutputCalibPoint_Click);
            // 
            // labelAnalogOutputUnit
            // 
            resources.ApplyResources(this.labelAnalogOutputUnit, "labelAnalogOutputUnit");
            this.labelAnalogOutputUnit.Name = "labelAnalogOutputUnit";
            // 
            // textBoxAnalogOutput
            // 
            resources.ApplyResources(this.textBoxAnalogOutput, "textBoxAnalogOutput");
            this.textBoxAnalogOutput.Name = "textBoxAnalogOutput";
            this.textBoxAnalogOutput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxAnalogOutput_KeyPress);
            // 
            // buttonCh2Curr
            // 
            resources.ApplyResources(this.buttonCh2Curr, "buttonCh2Curr");
            this.buttonCh2Curr.Name = "buttonCh2Curr";
            this.buttonCh2Curr.UseVisualStyleBackColor = true;
            this.buttonCh2Curr.Click += new System.EventHandler(this.buttonCh2Curr_Click);
            // 
            // buttonCh2Volt
            // 
            resources.ApplyResources(this.buttonCh2Volt, "buttonCh2Volt");
            this.buttonCh2Volt.Name = "buttonCh2Volt";
            this.buttonCh2Volt.UseVisualStyleBackColor = true;
            this.buttonCh2Volt.Click += new System.EventHandler(this.buttonCh2Volt_Click);
            // 
            // buttonCh1Curr
            // 
            resources.ApplyResources(this.buttonCh1Curr, "buttonCh1Curr");
            this.buttonCh1Curr.Name = "buttonCh1Curr";
            this.buttonCh1Curr.UseVisualStyleBackColor = true;
            this.buttonCh1Curr.Click += new System.EventHandler(this.buttonCh1Curr_Click);
            // 
            // buttonCh1Volt
            // 
            resources.ApplyResources(this.buttonCh1Volt, "buttonCh1Volt");
            this.buttonCh1Volt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonCh1Volt.Name = "buttonCh1Volt";
            this.buttonCh1Volt.UseVisualStyleBackColor = true;
            this.buttonCh1Volt.Click += new System.EventHandler(this.buttonCh1Volt_Click);
            // 
            // labelAnalogOutput
            // 
            resources.ApplyResources(this.labelAnalogOutput, "labelAnalogOutput");
            this.labelAnalogOutput.Name = "labelAnalogOutput";
            // 
            // buttonAnalogOutputCalib
            // 
            resources.ApplyResources(this.buttonAnalogOutputCalib, "buttonAnalogOutputCalib");
            this.buttonAnalogOutputCalib.Name = "buttonAnalogOutputCalib";
            this.buttonAnalogOutputCalib.UseVisualStyleBackColor = true;
            this.buttonAnalogOutputCalib.Click += new System.EventHandler(this.buttonAnalogOutputCalib_Click);
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // textBox_meas_P
            // 
            resources.ApplyResources(this.textBox_meas_P, "textBox_meas_P");
            this.textBox_meas_P.Name = "textBox_meas_P";
            // 
            // textBox_calib_P
            // 
            resources.ApplyResources(this.textBox_calib_P, "textBox_calib_P");
            this.textBox_calib_P.Name = "textBox_calib_P";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // textBox_meas_H
            // 
            resources.ApplyResources(this.textBox_meas_H, "textBox_meas_H");
            this.textBox_meas_H.Name = "textBox_meas_H";
            // 
            // textBox_calib_H
            // 
            resources.ApplyResources(this.textBox_calib_H, "textBox_calib_H");
            this.textBox_calib_H.Name = "textBox_calib_H";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBox_meas_T
            // 
            resources.ApplyResources(this.textBox_meas_T, "textBox_meas_T");
            this.textBox_meas_T.Name = "textBox_meas_T";
            // 
            // textBox_calib_T
            // 
            resources.ApplyResources(this.textBox_calib_T, "textBox_calib_T");
            this.textBox_calib_T.Name = "textBox_calib_T";
            // 
            // button_read_comp_param
            // 
            resources.ApplyResources(this.button_read_comp_param, "button_read_comp_param");
            this.button_read_comp_param.Name = "button_read_comp_param";
            this.button_read_comp_param.UseVisualStyleBackColor = true;
            this.button_read_comp_param.Click += new System.EventHandler(this.button_read_comp_param_Click);
            // 
            // button_write_comp_param
            // 
            resources.ApplyResources(this.button_write_comp_param, "button_write_comp_param");
            this.button_write_comp_param.Name = "button_write_comp_param";
            this.button_write_comp_param.UseVisualStyleBackColor = true;
            this.button_write_comp_param.Click += new System.EventHandler(this.button_write_comp_param_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelCtrl,
            this.toolStripStatusLabelUnit,
            this.toolStripStatusLabelMb});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusLabelCtrl
            // 
            this.toolStripStatusLabelCtrl.Name = "toolStripStatusLabelCtrl";
            resources.ApplyResources(this.toolStripStatusLabelCtrl, "toolStripStatusLabelCtrl");
            // 
            // toolStripStatusLabelUnit
            // 
            this.toolStripStatusLabelUnit.Name = "toolStripStatusLabelUnit";
            resources.ApplyResources(this.toolStripStatusLabelUnit, "toolStripStatusLabelUnit");
            // 
            // toolStripStatusLabelMb
            // 
            this.toolStripStatusLabelMb.Name = "toolStripStatusLabelMb";
            resources.ApplyResources(this.toolStripStatusLabelMb, "toolStripStatusLabelMb");
            // 
            // timerDisplay
            // 
            this.timerDisplay.Interval = 500;
            this.timerDisplay.Tick += new System.EventHandler(this.timerDisplay_Tick);
            // 
            // label_Flash_Write_Protection
            // 
            resources.ApplyResources(this.label_Flash_Write_Protection, "label_Flash_Write_Protection");
            this.label_Flash_Write_Protection.ForeColor = System.Drawing.Color.Red;
            this.label_Flash_Write_Protection.Name = "label_Flash_Write_Protection";
            // 
            // timerReboot
            // 
            this.timerReboot.Interval = 1000;
            this.timerReboot.Tick += new System.EventHandler(this.timerReboot_Tick);
            // 
            // label_Restart_Counter
            // 
            resources.ApplyResources(this.label_Restart_Counter, "label_Restart_Counter");
            this.label_Restart_Counter.ForeColor = System.Drawing.Color.Red;
            this.label_Restart_Counter.Name = "label_Restart_Counter";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.Controls.Add(this.label_Restart_Counter);
            this.Controls.Add(this.label37);
            this.Controls.Add(this.label_Flash_Write_Protection);
            this.Controls.Add(this.label36);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.label35);
            this.Controls.Add(this.tabControlMain);
            this.Controls.Add(this.textBox_meas_P);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.textBox_calib_P);
            this.Controls.Add(this.button_read_comp_param);
            this.Controls.Add(this.label34);
            this.Controls.Add(this.button_write_comp_param);
            this.Controls.Add(this.textBox_meas_H);
            this.Controls.Add(this.textBox_calib_T);
            this.Controls.Add(this.textBox_calib_H);
            this.Controls.Add(this.textBox_meas_T);
            this.Controls.Add(this.label1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormMain";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Main_FormClosed);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControlMain.ResumeLayout(false);
            this.tabPageDisplay.ResumeLayout(false);
            this.tabPageDisplay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Min_Scale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Max_Scale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_XZoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_YZoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.tabPageOutput.ResumeLayout(false);
            this.groupBoxOut2.ResumeLayout(false);
            this.groupBoxOut2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPulseLower2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPulseUpper2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownResponseRate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevelLower2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevelUpper2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSwitchLower2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSwitchUpper2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAnalogLower2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAnalogUpper2)).EndInit();
            this.groupBoxOut1.ResumeLayout(false);
            this.groupBoxOut1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownResponseRate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevelLower1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevelUpper1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSwitchLower1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSwitchUpper1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAnalogLower1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAnalogUpper1)).EndInit();
            this.tabPageSetting.ResumeLayout(false);
            this.groupBoxMisc.ResumeLayout(false);
            this.groupBoxMisc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightness)).EndInit();
            this.groupBoxProcessParm.ResumeLayout(false);
            this.groupBoxProcessParm.PerformLayout();
            this.groupBoxOffsetAdj.ResumeLayout(false);
            this.groupBoxOffsetAdj.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFlowOffset)).EndInit();
            this.groupBoxModbusProtocol.ResumeLayout(false);
            this.groupBoxModbusProtocol.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDeviceID)).EndInit();
            this.tabPageInterpolation.ResumeLayout(false);
            this.tabPageInterpolation.PerformLayout();
            this.groupBoxInterpolSetting.ResumeLayout(false);
            this.groupBoxInterpolSetting.PerformLayout();
            this.groupBoxInterpolTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewInterpolation)).EndInit();
            this.tabPageInfo.ResumeLayout(false);
            this.tabPageInfo.PerformLayout();
            this.tabPageFactory.ResumeLayout(false);
            this.tabPageFactory.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBoxFatTempComp.ResumeLayout(false);
            this.groupBoxFatTempComp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OriginalDataGrid)).EndInit();
            this.groupBoxFatCalibTemp.ResumeLayout(false);
            this.groupBoxFatCalibAnalog.ResumeLayout(false);
            this.groupBoxFatCalibAnalog.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LogtoolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_1_second;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_10_seconds;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_30_seconds;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_1_minute;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_10_minutes;
        private System.Windows.Forms.ToolStripMenuItem ExitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem interfaceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aaboutToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageDisplay;
        private System.Windows.Forms.ComboBox comboBoxOutUnit2;
        private System.Windows.Forms.ComboBox comboBoxOutUnit1;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonLog;
        private System.Windows.Forms.NumericUpDown numericUpDown_Min_Scale;
        private System.Windows.Forms.NumericUpDown numericUpDown_Max_Scale;
        private System.Windows.Forms.Label label_YZoom;
        private System.Windows.Forms.Label label_XZoom;
        private System.Windows.Forms.TrackBar trackBar_XZoom;
        private System.Windows.Forms.TrackBar trackBar_YZoom;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.Label labelValue2;
        private System.Windows.Forms.Label labelQuantity2;
        private System.Windows.Forms.Label labelValue1;
        private System.Windows.Forms.Label labelQuantity1;
        private System.Windows.Forms.TabPage tabPageOutput;
        private System.Windows.Forms.GroupBox groupBoxOut2;
        private System.Windows.Forms.ComboBox comboBoxOutGroup2;
        private System.Windows.Forms.ComboBox comboBoxCh2Unit_Vol;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.NumericUpDown numericUpDownPulseLower2;
        private System.Windows.Forms.NumericUpDown numericUpDownPulseUpper2;
        private System.Windows.Forms.NumericUpDown numericUpDownResponseRate2;
        private System.Windows.Forms.Button buttonOutputApply2;
        private System.Windows.Forms.NumericUpDown numericUpDownLevelLower2;
        private System.Windows.Forms.NumericUpDown numericUpDownLevelUpper2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown numericUpDownSwitchLower2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown numericUpDownSwitchUpper2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown numericUpDownAnalogLower2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown numericUpDownAnalogUpper2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.CheckBox checkBoxAlarmEnable2;
        private System.Windows.Forms.ComboBox comboBoxAnalogRange2;
        private System.Windows.Forms.RadioButton radioButtonCurr2;
        private System.Windows.Forms.RadioButton radioButtonVolt2;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.GroupBox groupBoxOut1;
        private System.Windows.Forms.ComboBox comboBoxOutGroup1;
        private System.Windows.Forms.NumericUpDown numericUpDownResponseRate1;
        private System.Windows.Forms.NumericUpDown numericUpDownLevelLower1;
        private System.Windows.Forms.NumericUpDown numericUpDownLevelUpper1;
        private System.Windows.Forms.NumericUpDown numericUpDownSwitchLower1;
        private System.Windows.Forms.NumericUpDown numericUpDownSwitchUpper1;
        private System.Windows.Forms.NumericUpDown numericUpDownAnalogLower1;
        private System.Windows.Forms.NumericUpDown numericUpDownAnalogUpper1;
        private System.Windows.Forms.Button buttonOutputApply1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkBoxAlarmEnable1;
        private System.Windows.Forms.ComboBox comboBoxAnalogRange1;
        private System.Windows.Forms.RadioButton radioButtonCurr1;
        private System.Windows.Forms.RadioButton radioButtonVolt1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabPage tabPageSetting;
        private SwitchButton button_Flash_Write_Protection_User;
        private System.Windows.Forms.GroupBox groupBoxMisc;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.ComboBox comboBoxDispLine2;
        private System.Windows.Forms.ComboBox comboBoxDispLine1;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.NumericUpDown numericUpDownBrightness;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Button buttonMisc_Apply;
        private System.Windows.Forms.GroupBox groupBoxProcessParm;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.TextBox textBox_Temper;
        private System.Windows.Forms.Label labelPP_ProfileFactor;
        private System.Windows.Forms.TextBox textBox_ProfileFactor;
        private System.Windows.Forms.Label labelFunit;
        private System.Windows.Forms.TextBox textBox_Funit;
        private System.Windows.Forms.Label labelPP_Humidity;
        private System.Windows.Forms.TextBox textBox_RelativeHumidity;
        private System.Windows.Forms.Label labelPP_Pressure;
        private System.Windows.Forms.TextBox textBox_Pressure;
        private System.Windows.Forms.Label labelPP_Diameter;
        private System.Windows.Forms.TextBox textBox_Diameter;
        private System.Windows.Forms.Button buttonProcess_Apply;
        private System.Windows.Forms.GroupBox groupBoxOffsetAdj;
        private System.Windows.Forms.Label label_LowCut_Unit;
        private PressButtonEx buttonParameterAdj_Apply;
        private System.Windows.Forms.Label label_SlopK;
        private System.Windows.Forms.TextBox textBox_SlopeK;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox textBox_LowCutOff;
        private System.Windows.Forms.Label label_FlowOffset_Info;
        private System.Windows.Forms.Label label_Temp_Unit;
        private System.Windows.Forms.Label label_Flow_Unit;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.NumericUpDown numericUpDownTempOffset;
        private System.Windows.Forms.NumericUpDown numericUpDownFlowOffset;
        private System.Windows.Forms.GroupBox groupBoxModbusProtocol;
        private System.Windows.Forms.ComboBox comboBoxDeviceFrameType;
        private System.Windows.Forms.ComboBox comboBoxDeviceBaudRate;
        private System.Windows.Forms.Button buttonSettingApply;
        private System.Windows.Forms.Button buttonRecall;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.NumericUpDown numericUpDownDeviceID;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TabPage tabPageInterpolation;
        private System.Windows.Forms.Label label_Interpolation_2;
        private System.Windows.Forms.Label label_Interpolation_1;
        private System.Windows.Forms.GroupBox groupBoxInterpolSetting;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Button buttonWrite_Interpolation;
        private System.Windows.Forms.TextBox textBoxFLstd;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.GroupBox groupBoxInterpolTable;
        private System.Windows.Forms.Button buttonInterpolation_ClearAll;
        private System.Windows.Forms.Button buttonInterpolation_Delete;
        private System.Windows.Forms.DataGridView dataGridViewInterpolation;
        private System.Windows.Forms.TabPage tabPageInfo;
        private System.Windows.Forms.Label labelVersionHwAsm;
        private System.Windows.Forms.Label labelHwAsmVersion;
        private System.Windows.Forms.Label labelCompIDValue;
        private System.Windows.Forms.Label labelCompIDLabel;
        private System.Windows.Forms.Label labelInfo_OUT2_Current;
        private System.Windows.Forms.Label labelInfo_OUT1_Current;
        private System.Windows.Forms.Label labelInfo_OUT2_Voltage;
        private System.Windows.Forms.Label labelInfo_OUT1_Voltage;
        private System.Windows.Forms.Label labelInfo_Curr_Title;
        private System.Windows.Forms.Label labelInfo_Volt_Title;
        private System.Windows.Forms.Label labelInfo_OUT2_Title;
        private System.Windows.Forms.Label labelInfo_OUT1_Title;
        private System.Windows.Forms.Label labelInfo_DAC_Title;
        private System.Windows.Forms.Label labelInfo_Upper_Temperature;
        private System.Windows.Forms.Label labelInfo_Upper_Flow;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label labelInfo_Lower_Temperature;
        private System.Windows.Forms.Label labelInfo_Lower_Flow;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button buttonInfo_Write;
        private System.Windows.Forms.Button buttonInfo_Open;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label labelInfo_SensorTypeLabel;
        private System.Windows.Forms.Label labelInfo_Date;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label labelInfo_ModelName;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label labelInfo_SerialNo;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label labelInfo_FlowOffset;
        private System.Windows.Forms.Label labelInfo_TempOffset;
        private System.Windows.Forms.Label labelInfo_FwChkSum;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label labelInfo_FwVer;
        private System.Windows.Forms.TabPage tabPageFactory;
        private SwitchButton button_Curr2Volt_Enable;
        private SwitchButton button_P_Parameters_Enable;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label_fat_air_temp;
        private System.Windows.Forms.Label label_fat_cta_volt;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label_FlowOffset_Notice;
        private System.Windows.Forms.GroupBox groupBoxFatTempComp;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox textBox_Tcomp_C2;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox textBox_Tcomp_K;
        private System.Windows.Forms.Button button_Tcomp_K_read;
        private System.Windows.Forms.Button button_Tcomp_K_write;
        private SwitchButton button_Tcomp_Enable;
        private SwitchButton button_Flash_Write_Protection;
        private PressButtonEx button_Re_Operation;
        private System.Windows.Forms.Button button_Write_Data;
        private System.Windows.Forms.Button buttonResetCalib;
        private System.Windows.Forms.DataGridView OriginalDataGrid;
        private System.Windows.Forms.GroupBox groupBoxFatCalibTemp;
        private PressButtonEx button_Offset_Point;
        private PressButtonEx button_Lower_Point;
        private PressButtonEx button_Upper_Point;
        private System.Windows.Forms.Button buttonSET_MNF_Mode;
        private System.Windows.Forms.Button buttonMNF_Done;
        private System.Windows.Forms.Button buttonAll_Recall;
        private System.Windows.Forms.Button buttonAll_Backup;
        private System.Windows.Forms.GroupBox groupBoxFatCalibAnalog;
        private System.Windows.Forms.Button buttonCh3Pulse;
        private System.Windows.Forms.Button buttonAnalogOutputCalibPoint;
        private System.Windows.Forms.Label labelAnalogOutputUnit;
        private System.Windows.Forms.TextBox textBoxAnalogOutput;
        private System.Windows.Forms.Button buttonCh2Curr;
        private System.Windows.Forms.Button buttonCh2Volt;
        private System.Windows.Forms.Button buttonCh1Curr;
        private System.Windows.Forms.Button buttonCh1Volt;
        private System.Windows.Forms.Label labelAnalogOutput;
        private System.Windows.Forms.Button buttonAnalogOutputCalib;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox textBox_meas_P;
        private System.Windows.Forms.TextBox textBox_calib_P;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox textBox_meas_H;
        private System.Windows.Forms.TextBox textBox_calib_H;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_meas_T;
        private System.Windows.Forms.TextBox textBox_calib_T;
        private System.Windows.Forms.Button button_read_comp_param;
        private System.Windows.Forms.Button button_write_comp_param;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelCtrl;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelUnit;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMb;
        private System.Windows.Forms.Timer timerDisplay;
        private System.Windows.Forms.Label label_Flash_Write_Protection;
        private System.Windows.Forms.Timer timerReboot;
        private System.Windows.Forms.Label label_Restart_Counter;
    }
}
