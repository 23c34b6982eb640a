using System.Windows.Forms;
using Ctrl_Profile;
using Modbus_Poll;
using Xunit;

namespace UI01.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void Open_ConnectsAndTitlesStation()
        {
            using (Rig rig = new Rig())
            {
                Assert.True(ctrl.portOpen);
                Assert.Equal("renleTo-FTM94/95-UI-20201223-1.0.2  Station 1*", rig.Form.Text);
                Assert.Equal("Cl&ose", rig.Get<ToolStripMenuItem>("openToolStripMenuItem").Text);
            }
        }
    }
}
