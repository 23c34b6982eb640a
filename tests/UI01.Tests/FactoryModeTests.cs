/*
 * Covers the hidden factory mode and the Information tab's export to an Excel workbook.
 * Double-clicking the product name in the About box turns factory mode on, adding the Factory tab,
 * the info write and open buttons and one DAC menu item. Written workbooks are read back with NPOI
 * from their Information sheet.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ctrl_Profile;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace UI01.Tests
{
    public class FactoryModeTests
    {
        /// <summary>
        /// Counts File menu items titled Set DAC Calib Points, so a duplicate added by a second
        /// unlock would show as 2.
        /// </summary>
        private static int DacMenuItems(Rig rig)
        {
            return rig.Get<ToolStripMenuItem>("fileToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Count(i => i.Text == "Set DAC Calib Points");
        }

        /// <summary>
        /// Opens the .xls for reading and returns its Information sheet for row and cell checks.
        /// </summary>
        private static ISheet Sheet(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                return new HSSFWorkbook(stream).GetSheet("Information");
            }
        }

        [Fact]
        public void About_DoubleClickOnProductName_ShowsFactoryControlsOnce()
        {
            using (Rig rig = new Rig())
            {
                // Before unlocking there are five tabs, the info buttons are hidden and there is
                // no DAC item.
                rig.Click("aaboutToolStripMenuItem");
                rig.Tab(4);
                Assert.Equal(5, rig.Get<TabControl>("tabControlMain").TabCount);
                Assert.False(rig.Get<Button>("buttonInfo_Write").Visible || rig.Get<Button>("buttonInfo_Open").Visible);
                Assert.Equal(0, DacMenuItems(rig));

                // For the About box, the handler raises the first label's protected OnDoubleClick
                // by reflection. It then closes whatever dialog is shown, and opening About twice
                // still adds just one DAC item.
                rig.OnDialog = f =>
                {
                    if (f is UI05.AboutBox)
                    {
                        Label name = f.Controls.OfType<Label>().First();
                        typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(name, new object[] { EventArgs.Empty });
                    }
                    f.Close();
                };
                rig.Click("aaboutToolStripMenuItem");
                rig.Click("aaboutToolStripMenuItem");
                Assert.True(ctrl.factoryModeEnabled);
                TabControl tabs = rig.Get<TabControl>("tabControlMain");
                Assert.Equal(6, tabs.TabCount);
                Assert.Equal("Factory", tabs.TabPages[5].Text);
                Assert.True(rig.Get<Button>("buttonInfo_Write").Visible && rig.Get<Button>("buttonInfo_Open").Visible);
                Assert.Equal(1, DacMenuItems(rig));
            }
        }

        [Fact]
        public void InfoWrite_TwiceAppendsHeaderAndTwoRowsToWorkbook()
        {
            using (Rig rig = new Rig(factory: true))
            {
                string path = Path.Combine(rig.Folder, "info.xls");
                // With ExcelFilePath in the test folder, two writes give a header in row 0 and
                // data in rows 1 and 2, so LastRowNum is 2, with one dialog over both writes.
                rig.Set("ExcelFilePath", path);
                rig.Tab(4);
                rig.Click("buttonInfo_Write");
                rig.Click("buttonInfo_Write");

                ISheet sheet = Sheet(path);
                Assert.Equal(2, sheet.LastRowNum);
                Assert.Equal("Model Name", sheet.GetRow(0).GetCell(0).StringCellValue);
                Assert.Equal("Serial Number", sheet.GetRow(0).GetCell(2).StringCellValue);
                Assert.Equal("Calib Date", sheet.GetRow(0).GetCell(14).StringCellValue);
                for (int r = 1; r <= 2; r++)
                {
                    Assert.Equal("FTM94", sheet.GetRow(r).GetCell(0).StringCellValue);
                    Assert.Equal("FTM9420260117", sheet.GetRow(r).GetCell(2).StringCellValue);
                    Assert.Equal(rig.Get<Label>("labelInfo_Date").Text, sheet.GetRow(r).GetCell(14).StringCellValue);
                }
                Assert.Equal("Write Data To Excel", rig.Status);
                Assert.Single(rig.Dialogs);
            }
        }

        [Fact]
        public void InfoWrite_RefusesNAFieldAndOpenCancelWritesNothing()
        {
            using (Rig rig = new Rig(factory: true))
            {
                string path = Path.Combine(rig.Folder, "info.xls");
                rig.Set("ExcelFilePath", path);
                rig.Tab(4);
                rig.Click("buttonInfo_Write");
                Label sum = rig.Get<Label>("labelInfo_FwChkSum");
                string text = sum.Text;
                // A label reading N/A refuses the write with Data Error, adds no row and
                // re-enables the button.
                sum.Text = "N/A";
                rig.Click("buttonInfo_Write");
                Assert.Equal("Data Error|OK", rig.Dialogs.Last());
                Assert.Equal(1, Sheet(path).LastRowNum);
                Assert.True(rig.Get<Button>("buttonInfo_Write").Enabled);

                sum.Text = text;
                // Open then leaves ExcelFilePath unchanged and adds no row.
                rig.Click("buttonInfo_Open");
                Assert.Equal(path, rig.Get<string>("ExcelFilePath"));
                Assert.Equal(1, Sheet(path).LastRowNum);
                Assert.True(rig.Get<Button>("buttonInfo_Open").Enabled);
            }
        }
    }
}
