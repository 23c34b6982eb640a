/*
 * Checks what each display tick of FormMain shows: the OUT1 and OUT2 labels, growth of the chart
 * series, X and Y zoom, an output set to None, and unit changes written to the device. Most tests
 * stop timerDisplay and call rig.Tick, so they know exactly how many points were added. Value
 * labels are compared with floats read back from the device using Near.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace UI01.Tests
{
    public class DisplayTests
    {
        /// <summary>
        /// Parses the label text and accepts it within 0.15 of the expected float either way; text
        /// that is not a number fails in float.Parse.
        /// </summary>
        private static void Near(float expected, string text)
        {
            Assert.InRange(float.Parse(text) - expected, -0.15f, 0.15f);
        }

        [Fact]
        public void Display_TickShowsValuesAndGrowsChart()
        {
            using (Rig rig = new Rig())
            {
                // With the timer stopped, only rig.Tick adds points. Zoom 0 means 10 seconds,
                // which is a 20-point view at one point per 500 ms tick.
                rig.Get<Timer>("timerDisplay").Stop();
                rig.Set("FirstEntry", true);
                Chart chart = rig.Get<Chart>("chart1");
                Axis x = chart.ChartAreas[0].AxisX;
                rig.Get<TrackBar>("trackBar_XZoom").Value = 0;
                Assert.Equal("10 Seconds", rig.Get<Label>("label_XZoom").Text);
                Assert.Equal(20, x.ScaleView.Size);
                rig.Tick(1);
                int points = chart.Series[0].Points.Count;
                // Each of the 21 ticks adds one point to both series. The view then starts at 21,
                // which is the axis maximum 41 less the view size 20, so it follows the newest
                // point.
                rig.Tick(21);
                Assert.Equal(points + 21, chart.Series[0].Points.Count);
                Assert.Equal(points + 21, chart.Series[1].Points.Count);
                Assert.Equal(21, x.ScaleView.Position);
                Assert.Equal(41, x.Maximum);
                Assert.Equal("Flow", rig.Get<Label>("labelQuantity1").Text);
                Assert.Equal("Temperature", rig.Get<Label>("labelQuantity2").Text);
                Near(rig.Float(0), rig.Get<Label>("labelValue1").Text);
                Near(rig.Float(2), rig.Get<Label>("labelValue2").Text);
            }
        }

        [Fact]
        public void Display_NoneQuantityShowsNA()
        {
            using (Rig rig = new Rig())
            {
                // Writing 2 to register 112 sets OUT2 to None. After waiting past 500 ms, the open
                // handler is called twice, closing and reopening the port so the setting is read
                // on reconnect.
                rig.Write(112, 2);
                Rig.Wait(600);
                rig.Call("openToolStripMenuItem_Click", null, EventArgs.Empty);
                rig.Call("openToolStripMenuItem_Click", null, EventArgs.Empty);
                rig.Get<Timer>("timerDisplay").Stop();
                Series out2 = rig.Get<Chart>("chart1").Series[1];
                rig.Tick(1);
                int points = out2.Points.Count;
                // The next tick adds an empty OUT2 point, disables that series and shows N/A; the
                // quantity label keeps a leading space.
                rig.Tick(1);
                Assert.Equal(points + 1, out2.Points.Count);
                Assert.True(out2.Points[points].IsEmpty);
                Assert.False(out2.Enabled);
                Assert.Equal(" N/A", rig.Get<Label>("labelQuantity2").Text);
                Assert.Equal("N/A", rig.Get<Label>("labelValue2").Text);
            }
        }

        [Fact]
        public void Display_YZoomModesSetAxis()
        {
            using (Rig rig = new Rig())
            {
                rig.Get<Timer>("timerDisplay").Stop();
                Series out1 = rig.Get<Chart>("chart1").Series[0];
                Axis y = rig.Get<Chart>("chart1").ChartAreas[0].AxisY;
                TrackBar zoom = rig.Get<TrackBar>("trackBar_YZoom");
                NumericUpDown max = rig.Get<NumericUpDown>("numericUpDown_Max_Scale");
                NumericUpDown min = rig.Get<NumericUpDown>("numericUpDown_Min_Scale");

                // auto zoom: the data's range with 0.1 around it, for positive and negative data
                zoom.Value = 0;
                // For each offset written at 446, auto zoom puts the axis 0.1 beyond the data's
                // extremes rounded to 2 places, so a maximum of 23.456 gives 23.46 + 0.1 = 23.56.
                // The manual fields stay disabled.
                foreach (float offset in new float[] { 0, -20 })
                {
                    rig.WriteFloat(446, offset);
                    Rig.Wait(600);
                    rig.Set("FirstEntry", true);
                    rig.Tick(2);
                    double[] values = out1.Points.Select(p => p.YValues[0]).ToArray();
                    Assert.Equal(Math.Round(values.Max(), 2) + 0.1, y.Maximum, 6);
                    Assert.Equal(Math.Round(values.Min(), 2) - 0.1, y.Minimum, 6);
                    Assert.False(max.Enabled);
                }

                // auto scale: negative data down to a multiple of 5
                zoom.Value = 1;
                // Auto scale truncates toward zero: a minimum of -17.3 gives (int)(-3.46 - 1) =
                // -4, and times 5 that is -20.
                rig.Tick(1);
                Assert.Equal((int)(out1.Points.Min(p => p.YValues[0]) / 5 - 1) * 5, y.Minimum);

                // manual: the two fields set the axis, a tick leaves it
                zoom.Value = 2;
                Assert.True(max.Enabled);
                // Manual mode enables the fields; a tick keeps the axis at 50 and 10, and the test
                // expects an interval of 4 for that 40-wide range.
                max.Value = 50;
                min.Value = 10;
                rig.Tick(1);
                Assert.Equal(50, y.Maximum);
                Assert.Equal(10, y.Minimum);
                Assert.Equal(4, y.Interval);

                // minimum above maximum: refused, back to 0; maximum below minimum: back to 100
                min.Value = 60;
                // A minimum of 60 above the maximum 50 brings an ERROR dialog and the minimum
                // falls back to 0. Then a maximum of 5 below the minimum 10 resets the maximum to
                // 100.
                Assert.Equal(0, y.Minimum);
                Assert.Contains("ERROR|OK", rig.Dialogs);
                min.Value = 10;
                max.Value = 5;
                Assert.Equal(100, y.Maximum);
            }
        }

        [Fact]
        public void Display_UnitChangeReachesDevice()
        {
            using (Rig rig = new Rig())
            {
                rig.Get<Timer>("timerDisplay").Stop();
                ComboBox unit1 = rig.Get<ComboBox>("comboBoxOutUnit1");
                ComboBox unit2 = rig.Get<ComboBox>("comboBoxOutUnit2");
                Assert.Equal("m/s", unit1.Text);
                Assert.Equal("°C", unit2.Text);
                rig.Call("InitSelectedTab", 0);
                unit1.SelectedIndex = 2;
                Assert.Equal(0, rig.Reg(154)); // the tab's own setting of the units is not sent for 500 ms
                Rig.Wait(600);
                // Once the hold-off has passed, picking index 1 in both boxes is written at once
                // to 154, 88, 156 and 112. After another wait and a tick, OUT1's label equals the
                // device float at 4 scaled by 3.28084, while OUT2 still shows the float at 2.
                unit1.SelectedIndex = 1;
                unit2.SelectedIndex = 1;
                Assert.Equal(1, rig.Reg(154));
                Assert.Equal(0, rig.Reg(88));
                Assert.Equal(7, rig.Reg(156));
                Assert.Equal(1, rig.Reg(112));
                Rig.Wait(600);
                rig.Tick(1);
                Near(rig.Float(4) * 3.28084f, rig.Get<Label>("labelValue1").Text);
                Near(rig.Float(2), rig.Get<Label>("labelValue2").Text);
            }
        }
    }
}
