/*
 * Dialog that lists each DAC calibration point as a row, with four editable columns for voltage
 * and current of channels 1 and 2, filled from ctrl.ths_dac_calib_get_dac. On OK, every cell that
 * parses as a ushort is written back with ctrl.ths_dac_calib_put_dac, and then ctrl.SaveDACPoints
 * is called. In both directions, column c maps to channel c / 2 + 1 and type c % 2.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ctrl_Profile;

namespace UI05.Calib
{
    // File -> Set DAC Calib Points: the DAC code of each calibration point
    public class SetDAC : Form
    {
        private DataGridView gridDAC = new DataGridView();

        public SetDAC()
        {
            Text = "Set DAC Calib Points";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(470, 230);

            gridDAC.Location = new Point(12, 12);
            gridDAC.Size = new Size(446, 170);
            gridDAC.AllowUserToAddRows = false;
            gridDAC.ColumnCount = 4;
            string[] columns = { "CH1 Volt", "CH1 Curr", "CH2 Volt", "CH2 Curr" };
            for (int c = 0; c < columns.Length; c++)
            {
                gridDAC.Columns[c].Name = columns[c];
                gridDAC.Columns[c].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // One row per point, up to ctrl.factoryCalibDacPointMax, with headers P1, P2 and so
            // on.
            gridDAC.RowCount = ctrl.factoryCalibDacPointMax;
            for (int point = 0; point < ctrl.factoryCalibDacPointMax; point++)
            {
                gridDAC.Rows[point].HeaderCell.Value = "P" + (point + 1);
                for (int c = 0; c < columns.Length; c++)
                {
                    // For example, column 3 (CH2 Curr) reads channel 3 / 2 + 1 = 2 and type 3 % 2
                    // = 1.
                    gridDAC.Rows[point].Cells[c].Value = ctrl.ths_dac_calib_get_dac((ushort)(c / 2 + 1), (ushort)(c % 2), point).ToString();
                }
            }
            Controls.Add(gridDAC);

            // OK has no DialogResult of its own, so the click handler runs in full before the
            // dialog closes; setting DialogResult at its end closes it.
            Button buttonOK = new Button { Text = "OK", Location = new Point(290, 194), Size = new Size(80, 26) };
            Button buttonCancel = new Button { Text = "Cancel", Location = new Point(378, 194), Size = new Size(80, 26), DialogResult = DialogResult.Cancel };
            buttonOK.Click += buttonOK_Click;
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            for (int point = 0; point < gridDAC.RowCount; point++)
            {
                for (int c = 0; c < gridDAC.ColumnCount; c++)
                {
                    ushort dac;
                    // A cell that is empty, negative, above 65535 or not a number is skipped, so
                    // that point keeps its stored code. Convert.ToString turns a null cell into
                    // the empty string.
                    if (ushort.TryParse(Convert.ToString(gridDAC.Rows[point].Cells[c].Value), out dac))
                    {
                        ctrl.ths_dac_calib_put_dac((ushort)(c / 2 + 1), (ushort)(c % 2), point, dac);
                    }
                }
            }
            // Runs even when no cell parsed.
            ctrl.SaveDACPoints();
            DialogResult = DialogResult.OK;
        }
    }
}
