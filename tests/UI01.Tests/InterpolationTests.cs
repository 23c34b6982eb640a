/*
 * Exercises the interpolation table on tab 3 through the form's own handlers and the device
 * registers. Points are typed into a text box and written, then read back as strings from the
 * grid's two columns. Column and Key are helpers that both tests use. The first test writes,
 * deletes and clears points and checks the registers after each step; the second checks the typing
 * rules and when the table is locked.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace UI01.Tests
{
    public class InterpolationTests
    {
        /// <summary>
        /// Returns the trimmed text of column col for every grid row. Each cell must hold a string,
        /// because a null Value would make Trim throw; a blank string means no point.
        /// </summary>
        private static string[] Column(Rig rig, int col)
        {
            return rig.Get<DataGridView>("dataGridViewInterpolation").Rows.Cast<DataGridViewRow>()
                      .Select(r => ((string)r.Cells[col].Value).Trim()).ToArray();
        }

        /// <summary>
        /// Calls the text box's KeyPress handler directly and returns the args, so the caller can
        /// check Handled to see whether the key was dropped.
        /// </summary>
        private static KeyPressEventArgs Key(Rig rig, char key)
        {
            KeyPressEventArgs e = new KeyPressEventArgs(key);
            rig.Call("textBoxFLstd_KeyPress", rig.Get<TextBox>("textBoxFLstd"), e);
            return e;
        }

        [Fact]
        public void Interpolation_WriteDeleteAndClearPoints()
        {
            using (Rig rig = new Rig())
            {
                rig.Tab(3);
                Assert.All(Column(rig, 0).Concat(Column(rig, 1)), c => Assert.Equal("", c));

                rig.Get<TextBox>("textBoxFLstd").Text = "3.5";
                Key(rig, '\r');
                Assert.Equal("Write Interpolation Success", rig.Status);
                Assert.Equal(3.5f, rig.Float(576));
                // Column 0 is filled from the floats starting at 556 and column 1 from those
                // starting at 576. Each point takes two registers, so the next point of column 1
                // is at 578.
                Assert.Equal(rig.Float(556).ToString("F2"), Column(rig, 0)[0]);
                rig.Get<TextBox>("textBoxFLstd").Text = "6";
                rig.Click("buttonWrite_Interpolation");
                Assert.Equal(new[] { "3.50", "6.00", "" }, Column(rig, 1).Take(3));
                // A lone minus sign and a negative number are both refused. The grid keeps the
                // same two points, and the third row stays blank.
                foreach (string text in new[] { "-", "-2" })
                {
                    rig.Get<TextBox>("textBoxFLstd").Text = text;
                    rig.Click("buttonWrite_Interpolation");
                    Assert.Equal(new[] { "3.50", "6.00", "" }, Column(rig, 1).Take(3));
                }

                rig.Call("dataGridViewInterpolation_CellClick", null, new DataGridViewCellEventArgs(1, 0));
                rig.Call("dataGridViewInterpolation_CellClick", null, new DataGridViewCellEventArgs(0, -1)); // a column header
                DataGridView grid = rig.Get<DataGridView>("dataGridViewInterpolation");
                // OnColumnHeaderMouseClick is protected, so reflection is used to raise a real
                // header click on column 1.
                typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(1, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)) });
                Assert.Equal(new[] { "3.50", "6.00" }, Column(rig, 1).Take(2)); // the header does not sort the points
                // The delete acts on row 0, picked by the cell click; the header click with row -1
                // changes nothing. Point 1 then moves up to 576, and 578 becomes NaN.
                rig.Click("buttonInterpolation_Delete");
                Assert.Equal("Clear Point0 Interpolation Success", rig.Status);
                Assert.Equal(new[] { "6.00", "" }, Column(rig, 1).Take(2));
                Assert.Equal(6f, rig.Float(576));
                Assert.True(float.IsNaN(rig.Float(578)));

                rig.Click("buttonInterpolation_ClearAll");
                Assert.Equal("Clear All Interpolation Success", rig.Status);
                Assert.All(Column(rig, 1), c => Assert.Equal("", c));
                Assert.True(float.IsNaN(rig.Float(556)) && float.IsNaN(rig.Float(576)));

                // a half-empty point: each column shows its own value or blank
                rig.WriteFloat(556, 2);
                // NaN reads as blank. Writing only 556 and 578 therefore leaves row 0 with a value
                // in column 0 only and row 1 with a value in column 1 only.
                rig.WriteFloat(578, 4);
                rig.Call("ReadInterpolationTable");
                Assert.Equal(new[] { "2.00", "" }, Column(rig, 0).Take(2));
                Assert.Equal(new[] { "", "4.00" }, Column(rig, 1).Take(2));
            }
        }

        [Fact]
        public void Interpolation_EditableOnlyForFlowInMsAndTypingTakesNumbersOnly()
        {
            using (Rig rig = new Rig())
            {
                rig.Tab(3);
                Assert.True(rig.Get<TextBox>("textBoxFLstd").Enabled);
                Assert.True(rig.Get<DataGridView>("dataGridViewInterpolation").Enabled);
                // With "1." already in the box, a digit passes. A letter and a second decimal
                // point are marked Handled and dropped.
                rig.Get<TextBox>("textBoxFLstd").Text = "1.";
                Assert.False(Key(rig, '5').Handled);
                Assert.True(Key(rig, 'x').Handled);
                Assert.True(Key(rig, '.').Handled);

                // Each pass clears both registers and then sets just one of them to 1. So either
                // register alone must disable the text box, both buttons and the grid and show the
                // notice label. InitSelectedTab(3) makes the form read that state again.
                foreach (ushort[] reg in new[] { new ushort[] { 154, 1 }, new ushort[] { 88, 1 } })
                {
                    rig.Write(154, 0);
                    rig.Write(88, 0);
                    rig.Write(reg[0], reg[1]);
                    rig.Call("InitSelectedTab", 3);
                    Assert.False(rig.Get<TextBox>("textBoxFLstd").Enabled);
                    Assert.False(rig.Get<Button>("buttonWrite_Interpolation").Enabled);
                    Assert.False(rig.Get<Button>("buttonInterpolation_ClearAll").Enabled);
                    Assert.False(rig.Get<DataGridView>("dataGridViewInterpolation").Enabled);
                    Assert.True(rig.Get<Label>("label_Interpolation_1").Visible);
                }
            }
        }
    }
}
