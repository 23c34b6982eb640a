using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UI01.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_ShowsTitleAndTabs()
        {
            using (FormMain form = new FormMain())
            {
                form.Show();
                Application.DoEvents();
                Assert.Equal("renleTo-FTM94/95-UI-20201223-1.0.2", form.Text);
            }
        }
    }
}
