using System.Windows.Forms;

namespace Util.Scan{ 

    public class MySR : System.Windows.Forms.ToolStripSystemRenderer {

        public MySR() {
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e) {
        }
    }
}
