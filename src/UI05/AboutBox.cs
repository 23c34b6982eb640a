/*
 * Builds a fixed-size About dialog in code, with three text labels and one OK button at fixed
 * pixel positions. Double-clicking the product-name label is the only action here that reaches
 * shared state: it sets factoryModeEnabled on Ctrl_Profile.ctrl.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UI05
{
    // About: product, version and company; a double-click on the product name unlocks factory mode
    public class AboutBox : Form
    {
        public AboutBox()
        {
            Text = "About";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(340, 150);

            Label labelProductName = new Label { Text = "FTM94/95 Setting Tool", Location = new Point(12, 12), Size = new Size(316, 20) };
            labelProductName.DoubleClick += labelProductName_DoubleClick;
            Controls.Add(labelProductName);
            Controls.Add(new Label { Text = "Version renleTo-FTM94/95-UI-20201223-1.0.2", Location = new Point(12, 42), Size = new Size(316, 20) });
            Controls.Add(new Label { Text = "renleTo", Location = new Point(12, 72), Size = new Size(316, 20) });

            Button buttonOK = new Button { Text = "OK", Location = new Point(248, 112), Size = new Size(80, 26), DialogResult = DialogResult.OK };
            Controls.Add(buttonOK);
            AcceptButton = buttonOK;
            // OK is also the cancel button, so pressing Esc closes the dialog with
            // DialogResult.OK.
            CancelButton = buttonOK;
        }

        private void labelProductName_DoubleClick(object sender, EventArgs e)
        {
            // This only sets the flag; nothing in this dialog clears it again.
            Ctrl_Profile.ctrl.factoryModeEnabled = true;
        }
    }
}
