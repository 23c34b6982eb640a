/*
 * Provides a modal dialog that edits the serial settings held in ctrl and reopens the modbus
 * connection with them. The constructor loads the current ctrl values into the controls. OK writes
 * them back, closes any open connection, opens a new one, records whether it opened, relabels the
 * menu item held in ctrl.objectTemp and closes the dialog. Cancel leaves ctrl and the connection
 * untouched.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using Ctrl_Profile;
using Modbus_Poll;

namespace UI01
{
    // Interface -> Config: serial port settings of the connection
    public class FormInterface : Form
    {
        private static readonly int[] baudrates = { 9600, 19200, 38400, 57600, 115200 };
        private static readonly string[] dataTypes =
        {
            "None-8Bit-1Stop", "None-8Bit-2Stop", "Even-8Bit-1Stop", "Even-8Bit-2Stop", "Odd-8Bit-1Stop", "Odd-8Bit-2Stop"
        };
        /// <summary>
        /// parities and stopBits run parallel to dataTypes by index: frame index 3,
        /// "Even-8Bit-2Stop", gives Even and Two.
        /// </summary>
        private static readonly Parity[] parities = { Parity.None, Parity.None, Parity.Even, Parity.Even, Parity.Odd, Parity.Odd };
        private static readonly StopBits[] stopBits = { StopBits.One, StopBits.Two, StopBits.One, StopBits.Two, StopBits.One, StopBits.Two };

        private ComboBox comboBoxPort = new ComboBox();
        private ComboBox comboBoxBaudRate = new ComboBox();
        private ComboBox comboBoxFrameType = new ComboBox();
        private NumericUpDown numericUpDownStationID = new NumericUpDown();
        private CheckBox checkBoxRS485 = new CheckBox();

        public FormInterface()
        {
            Text = "Interface Config";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 210);

            string[] labels = { "Port", "Baud Rate", "Frame Type", "Station ID" };
            for (int i = 0; i < labels.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new Point(12, 15 + 30 * i), Size = new Size(90, 20) });
            }

            comboBoxPort.Items.AddRange(SerialPort.GetPortNames());
            // The port box keeps its default editable style, so a saved port name that is no
            // longer listed still shows and can be typed.
            comboBoxPort.Text = ctrl.portName;
            comboBoxBaudRate.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (int baudrate in baudrates)
            {
                comboBoxBaudRate.Items.Add(baudrate.ToString());
            }
            // IndexOf gives -1 for a rate that is not in the list, and Math.Max then selects index
            // 0 (9600); the same fallback applies to the frame type.
            comboBoxBaudRate.SelectedIndex = Math.Max(0, Array.IndexOf(baudrates, ctrl.portRate));
            comboBoxFrameType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxFrameType.Items.AddRange(dataTypes);
            comboBoxFrameType.SelectedIndex = Math.Max(0, Array.IndexOf(dataTypes, ctrl.portDataType));
            numericUpDownStationID.Minimum = 1;
            numericUpDownStationID.Maximum = 247;
            // NumericUpDown throws on a value below Minimum, so a stored ID of 0 is raised to 1.
            numericUpDownStationID.Value = Math.Max((byte)1, ctrl.unitTargetStationID);
            checkBoxRS485.Text = "RS-485";
            checkBoxRS485.Checked = ctrl.port485;

            Control[] fields = { comboBoxPort, comboBoxBaudRate, comboBoxFrameType, numericUpDownStationID, checkBoxRS485 };
            for (int i = 0; i < fields.Length; i++)
            {
                // Rows are 30 px apart to line up with the labels; the fifth field, the RS-485
                // box, has no label.
                fields[i].Location = new Point(110, 12 + 30 * i);
                fields[i].Size = new Size(170, 22);
                Controls.Add(fields[i]);
            }

            Button buttonOK = new Button { Text = "OK", Location = new Point(110, 170), Size = new Size(80, 26) };
            Button buttonCancel = new Button { Text = "Cancel", Location = new Point(200, 170), Size = new Size(80, 26), DialogResult = DialogResult.Cancel };
            buttonOK.Click += buttonOK_Click;
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            ctrl.portName = comboBoxPort.Text;
            // Both boxes are DropDownList with an index set in the constructor, so SelectedIndex
            // is a valid array index here.
            ctrl.portRate = baudrates[comboBoxBaudRate.SelectedIndex];
            ctrl.portDataType = dataTypes[comboBoxFrameType.SelectedIndex];
            ctrl.portParity = parities[comboBoxFrameType.SelectedIndex];
            ctrl.portStopBits = stopBits[comboBoxFrameType.SelectedIndex];
            // The spinner's 1..247 range fits in a byte.
            ctrl.unitTargetStationID = (byte)numericUpDownStationID.Value;
            ctrl.port485 = checkBoxRS485.Checked;

            if (modbus.IsOpen())
            {
                // The old port is closed before the new one is opened, even when the same port is
                // chosen again.
                modbus.Close();
            }
            modbus.Open(ctrl.portName, ctrl.portRate, 8, ctrl.portParity, ctrl.portStopBits,
                        ctrl.portReadTimeout, ctrl.portWriteTimeout, ctrl.portMaxTrial, ctrl.port485);
            // A failed open still closes the dialog with OK; portOpen then stays false and the
            // menu reads "&Open".
            ctrl.portOpen = modbus.IsOpen();
            ((ToolStripMenuItem)ctrl.objectTemp).Text = ctrl.portOpen ? "Cl&ose" : "&Open";
            // Station-ID checking in modbus is enabled only in RS-485 mode.
            modbus.CheckStationID = ctrl.port485;
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }
    }
}
