/*
 * Tests clearing the chart, exporting it as CSV and the averaging logger, calling private FormMain
 * methods by name through the Rig. Export writes a header naming both OUT quantities, then one row
 * per chart point. The logger folds the samples of the chosen interval into one row and moves to a
 * numbered file when its row limit is reached.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace UI01.Tests
{
    public class ExportLogTests
    {
        [Fact]
        public void ClearExportLog_RestartsChartWritesCsvAndAveragedLog()
        {
            using (Rig rig = new Rig())
            {
                Chart chart = rig.Get<Chart>("chart1");
                rig.Tick(3);
                Assert.Equal(3, chart.Series[0].Points.Count);
                // Clear empties both series, so only the two later ticks remain.
                rig.Click("buttonClear");
                rig.Tick(2);
                Assert.Equal(2, chart.Series[0].Points.Count);
                Assert.Equal(2, chart.Series[1].Points.Count);

                string csv = Path.Combine(rig.Folder, "chart.csv");
                // Each row holds the time as yyyy/MM/dd HH:mm:ss and both series values, equal to
                // the chart's to 4 decimals.
                rig.Call("plot_export_create_file", csv);
                string[] lines = File.ReadAllLines(csv);
                Assert.Equal("Time,OUT1 Flow,OUT2 Temperature", lines[0]);
                Assert.Equal(3, lines.Length);
                for (int i = 0; i < 2; i++)
                {
                    string[] f = lines[i + 1].Split(',');
                    DateTime.ParseExact(f[0], "yyyy/MM/dd HH:mm:ss", null);
                    Assert.Equal(chart.Series[0].Points[i].YValues[0], double.Parse(f[1]), 4);
                    Assert.Equal(chart.Series[1].Points[i].YValues[0], double.Parse(f[2]), 4);
                }

                // Choosing 30 and then 10 seconds leaves only the 10-second item checked.
                rig.Call("ToolStripMenuItem_30_seconds_Click", null, EventArgs.Empty);
                rig.Call("ToolStripMenuItem_10_seconds_Click", null, EventArgs.Empty);
                Assert.True(rig.Get<ToolStripMenuItem>("ToolStripMenuItem_10_seconds").Checked);
                Assert.False(rig.Get<ToolStripMenuItem>("ToolStripMenuItem_30_seconds").Checked);
                string log = Path.Combine(rig.Folder, "log.csv");
                Assert.True((bool)rig.Call("plot_logger_create_file", log));
                rig.Set("LogEnable", true);
                // 10 seconds: one row of 20 display ticks (500 ms each); a NaN sample counts as the last good one
                for (int i = 1; i <= 25; i++)
                {
                    // Only the first 20 samples make a row. OUT1 sums 1..20 = 210 with 5 counted
                    // as 4, so 209 / 20 = 10.45, and OUT2 gives 2100 / 20 = 105; the last 5
                    // samples are never written.
                    rig.Call("plot_add", new float[] { i == 5 ? float.NaN : i, 10 * i, 0, 0 });
                }
                // Stopping the log closes the writer, shown by a null BaseStream, and leaves the
                // header plus that one row.
                rig.Click("button_Log");
                Assert.Equal("Log (OFF)", rig.Get<Button>("buttonLog").Text);
                Assert.Null(rig.Get<StreamWriter>("plot_logger_sw").BaseStream);
                lines = File.ReadAllLines(log);
                Assert.Equal(2, lines.Length);
                Assert.Equal("Time,OUT1 Flow,OUT2 Temperature", lines[0]);
                Assert.EndsWith(",10.45,105", lines[1]);
            }
        }

        [Fact]
        public void EmptyPointsAndLogRollOver()
        {
            using (Rig rig = new Rig())
            {
                // OUT2 set to None: the device gives NaN, an empty chart point
                rig.Write(112, 2);
                Rig.Wait(600);
                rig.Click("buttonClear");
                rig.Tick(2);
                string csv = Path.Combine(rig.Folder, "chart.csv");
                rig.Call("plot_export_create_file", csv);
                string[] lines = File.ReadAllLines(csv);
                Assert.Equal(3, lines.Length);
                // With OUT2 set to None, the second exported row ends in NaN.
                Assert.EndsWith(",NaN", lines[2]);

                rig.Call("toolStripMenuItem_1_second_Click", null, EventArgs.Empty);
                string log = Path.Combine(rig.Folder, "log.txt");
                Assert.True((bool)rig.Call("plot_logger_create_file", log));
                rig.Set("LogEnable", true);
                // one row short of a full file: its last row, then the next file
                int max = (int)typeof(FormMain).GetField("PLOT_DATA_POINTS_MAXIMUM", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
                rig.Set("plot_logger_data_counter", max - 1);
                for (int i = 0; i < 4; i++)
                {
                    rig.Call("plot_add", new float[] { 1, float.NaN, 0, 0 });
                }
                Assert.Equal(2, File.ReadLines(log).Count());
                Assert.EndsWith(",1,0", File.ReadLines(log).Last());
                rig.Click("button_Log");
                Assert.Equal(new[] { "Time,OUT1 Flow,OUT2 Temperature" }, File.ReadAllLines(Path.Combine(rig.Folder, "log_002.txt")).Take(1));
                Assert.Equal(2, File.ReadAllLines(Path.Combine(rig.Folder, "log_002.txt")).Length);
            }
        }
    }
}
