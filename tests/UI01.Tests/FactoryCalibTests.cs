/*
 * Exercises temperature calibration, temperature compensation and the compensation parameter
 * fields by clicking buttons and checking the status text and the registers the Rig reads back.
 * The calibration buttons take their value from an input dialog, which Answer fills in through
 * rig.OnDialog. Each area also checks that bad input writes nothing.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UI01.Tests
{
    // Factory tab: temperature calibration, temperature compensation, compensation parameters
    public class FactoryCalibTests
    {
        // answers the calibration input dialog with that text
        private static void Answer(Rig rig, string text)
        {
            // The handler runs for the next dialog shown: it fills the first TextBox, sets OK and
            // closes the dialog, so the button click returns with that answer.
            rig.OnDialog = f =>
            {
                f.Controls.OfType<TextBox>().First().Text = text;
                f.DialogResult = DialogResult.OK;
                f.Close();
            };
        }

        [Fact]
        public void TemperatureCalibration_SendsReferenceTemperatures()
        {
            using (Rig rig = new Rig(factory: true))
            {
                Answer(rig, "80.5");
                // The upper point is sent in hundredths, so 80.5 gives 8050 at 138. The lower
                // point -10 becomes -1000 and is read as short because Reg returns an unsigned
                // value.
                rig.Click("button_Upper_Point");
                Assert.Equal("Upper Point Calibration OK", rig.Status);
                Assert.Contains("Input high reference temperature", rig.Dialogs.Last());
                Assert.Equal(8050, rig.Reg(138));
                Answer(rig, "-10");
                rig.Click("button_Lower_Point");
                Assert.Equal("Lower Point Calibration OK", rig.Status);
                Assert.Equal(-1000, (short)rig.Reg(139));
                Answer(rig, "40");
                rig.Click("button_Offset_Point");
                Assert.Equal("Refer Point Calibration OK", rig.Status);
                Assert.InRange((short)rig.Reg(41140), 1000, 1900); // 40 minus the measured 21..30
            }
        }

        [Fact]
        public void TemperatureCalibration_RefusesNonNumberAndHeldStatesSetDefaults()
        {
            using (Rig rig = new Rig(factory: true))
            {
                Answer(rig, "warm");
                // A non-number gives Invalid Input and leaves 138 at 10000.
                rig.Click("button_Upper_Point");
                Assert.Equal("Invalid Input", rig.Status);
                Assert.Equal(10000, rig.Reg(138));

                // After nonzero values are written, Lower Point pressed in state 1 sets 134 to 137
                // to fixed values and clears 41140; Offset Point in state 1 clears 41140 as well.
                rig.Write(134, 1);
                rig.Write(137, 9);
                rig.Write(41140, 300);
                rig.Press("button_Lower_Point", 1);
                Assert.Equal(new ushort[] { 38556, 19981, 1000, 0, 0 },
                             new[] { rig.Reg(134), rig.Reg(135), rig.Reg(136), rig.Reg(137), rig.Reg(41140) });
                rig.Write(41140, 300);
                rig.Press("button_Offset_Point", 1);
                Assert.Equal(0, rig.Reg(41140));
            }
        }

        [Fact]
        public void TemperatureCompensation_TogglesAndWritesKAndC2()
        {
            using (Rig rig = new Rig(factory: true))
            {
                rig.WriteFloat(446, 0.5f);
                rig.Tab(5);
                Assert.Equal("1", rig.Get<TextBox>("textBox_Tcomp_K").Text);
                // Switch toggles the button: turning it on sets bit 0x0800 of register 160 and
                // shows the flow offset notice, and turning it off clears both.
                rig.Switch("button_Tcomp_Enable");
                Assert.Equal("Enable Compensation OK", rig.Status);
                Assert.NotEqual(0, rig.Reg(160) & 0x0800);
                Assert.True(rig.Get<Label>("label_FlowOffset_Notice").Visible);
                rig.Switch("button_Tcomp_Enable");
                Assert.Equal("Disable Compensation OK", rig.Status);
                Assert.Equal(0, rig.Reg(160) & 0x0800);
                Assert.False(rig.Get<Label>("label_FlowOffset_Notice").Visible);

                rig.Get<TextBox>("textBox_Tcomp_K").Text = "1.25";
                rig.Get<TextBox>("textBox_Tcomp_C2").Text = "0.5";
                // Write sends K as a float at 466 and C2 at 474. Read fetches them back, so 3.5
                // written straight to 474 shows up in the box.
                rig.Click("button_Tcomp_K_write");
                Assert.Equal("Write compensation K successful", rig.Status);
                Assert.Equal(1.25f, rig.Float(466));
                Assert.Equal(0.5f, rig.Float(474));
                rig.WriteFloat(474, 3.5f);
                rig.Click("button_Tcomp_K_read");
                Assert.Equal("3.5", rig.Get<TextBox>("textBox_Tcomp_C2").Text);

                // A K that does not parse shows an Invalid Input dialog and 466 keeps 1.25.
                rig.Get<TextBox>("textBox_Tcomp_K").Text = "k";
                rig.Click("button_Tcomp_K_write");
                Assert.Equal("Invalid Input|OK", rig.Dialogs.Last());
                Assert.Equal(1.25f, rig.Float(466));
            }
        }

        [Fact]
        public void CompensationParameters_ReadWriteAndRefuse()
        {
            using (Rig rig = new Rig(factory: true))
            {
                string[] boxes = { "textBox_calib_T", "textBox_calib_H", "textBox_calib_P", "textBox_meas_T", "textBox_meas_H", "textBox_meas_P" };
                // Read fills the six fields. Write sends field i as a float at 1280 + 2 * i, two
                // registers each, so the last field goes to 1290.
                rig.Click("button_read_comp_param");
                Assert.Equal("Read Compensation Parameters OK", rig.Status);
                Assert.Equal(new[] { "25", "50", "1013.25", "25", "50", "1013.25" }, boxes.Select(b => rig.Get<TextBox>(b).Text));

                for (int i = 0; i < 6; i++)
                {
                    rig.Get<TextBox>(boxes[i]).Text = (i + 1.5).ToString();
                }
                rig.Click("button_write_comp_param");
                Assert.Equal("Write Compensation Parameters OK", rig.Status);
                for (int i = 0; i < 6; i++)
                {
                    Assert.Equal(i + 1.5f, rig.Float((ushort)(1280 + 2 * i)));
                }

                // One invalid field refuses the whole write: calib_T changed to 9 is not sent and
                // 1280 stays 1.5.
                rig.Get<TextBox>("textBox_meas_H").Text = "humid";
                rig.Get<TextBox>("textBox_calib_T").Text = "9";
                rig.Click("button_write_comp_param");
                Assert.Equal("measure humidity invalid", rig.Status);
                Assert.Equal(1.5f, rig.Float(1280));
            }
        }
    }
}
