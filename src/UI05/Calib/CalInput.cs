/*
 * Dialog that shows ctrl.calInputTitle and one or two text boxes, each with the quantity name and
 * unit taken from ctrl.calInputQuantity and ctrl.calInputQuantityUnit. After DialogResult.OK, the
 * caller reads the typed text through InputValues. Those ctrl fields are read only in the
 * constructor, so the caller must set them before creating the dialog.
 */
using System.Drawing;
using System.Windows.Forms;
using Ctrl_Profile;

namespace UI05.Calib
{
    // asks for the reference value(s) of a calibration point
    public class CalInput : Form
    {
        /// <summary>
        /// The second slot stays null when only one row is built.
        /// </summary>
        private TextBox[] textBoxes = new TextBox[2];

        public string[] InputValues
        {
            get
            {
                // Always returns two strings; the second is empty when the dialog has only one
                // row.
                return new string[] { textBoxes[0].Text, textBoxes[1] == null ? "" : textBoxes[1].Text };
            }
        }

        public CalInput()
        {
            Text = "Calibration";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 140);

            Controls.Add(new Label { Text = ctrl.calInputTitle, Location = new Point(12, 12), Size = new Size(396, 20) });
            // A second row appears only when calInputQuantity[1] is non-empty. For example,
            // quantities "Flow" and "" give one row. Both arrays need at least two entries.
            int rows = string.IsNullOrEmpty(ctrl.calInputQuantity[1]) ? 1 : 2;
            for (int i = 0; i < rows; i++)
            {
                Controls.Add(new Label { Text = ctrl.calInputQuantity[i], Location = new Point(12, 45 + 30 * i), Size = new Size(220, 20) });
                textBoxes[i] = new TextBox { Location = new Point(240, 42 + 30 * i), Size = new Size(100, 22) };
                Controls.Add(textBoxes[i]);
                Controls.Add(new Label { Text = ctrl.calInputQuantityUnit[i], Location = new Point(348, 45 + 30 * i), Size = new Size(60, 20) });
            }

            Button buttonOK = new Button { Text = "OK", Location = new Point(240, 105), Size = new Size(80, 26), DialogResult = DialogResult.OK };
            Button buttonCancel = new Button { Text = "Cancel", Location = new Point(328, 105), Size = new Size(80, 26), DialogResult = DialogResult.Cancel };
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }
    }
}
