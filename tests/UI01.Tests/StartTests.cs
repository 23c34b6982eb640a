/*
 * Opens FormMain on a reset profile and checks its title, the order of its five tabs and its
 * layout. The layout check walks every control tree looking for empty captions and overlapping
 * siblings. Faults are gathered into one list and asserted empty at the end, so a single run
 * reports all of them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UI01.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_ShowsTitleTabsAndReadableLayout()
        {
            Rig.ResetProfile();
            using (FormMain form = new FormMain())
            {
                // Show and DoEvents make the form and its controls visible before the checks;
                // Visible reports false for the children of a form that was never shown.
                form.Show();
                Application.DoEvents();
                Assert.Equal("renleTo-FTM94/95-UI-20201223-1.0.2", form.Text);
                TabControl tabs = form.Controls.OfType<TabControl>().Single();
                Assert.Equal(new[] { "Display", "Output", "Setting", "Interpolation", "Info" },
                             tabs.TabPages.Cast<TabPage>().Select(p => p.Text));

                List<string> faults = new List<string>();
                CheckLayout(form, faults);
                // Each page is selected and events are pumped before it is checked, since a
                // TabControl hides every page but the selected one.
                foreach (TabPage page in tabs.TabPages)
                {
                    tabs.SelectedTab = page;
                    Application.DoEvents();
                    CheckLayout(page, faults);
                }
                Assert.Empty(faults);
            }
        }

        // no two visible siblings overlap; every label, button, check box, radio button and group box has a text
        private static void CheckLayout(Control parent, List<string> faults)
        {
            // Bounds are relative to the parent, so only siblings are compared, and each pair is
            // compared once because j starts after i.
            List<Control> shown = parent.Controls.Cast<Control>().Where(c => c.Visible).ToList();
            for (int i = 0; i < shown.Count; i++)
            {
                Control c = shown[i];
                if ((c is Label || c is ButtonBase || c is GroupBox) && c.Text.Trim() == "")
                {
                    faults.Add(c.Name + " has no text");
                }
                for (int j = i + 1; j < shown.Count; j++)
                {
                    if (c.Bounds.IntersectsWith(shown[j].Bounds))
                    {
                        faults.Add(c.Name + " overlaps " + shown[j].Name);
                    }
                }
                // A TabControl's pages are left to the caller, which checks them one at a time,
                // and an up-down box's built-in child controls are not entered.
                if (!(c is TabControl || c is UpDownBase))
                {
                    CheckLayout(c, faults);
                }
            }
        }
    }
}
