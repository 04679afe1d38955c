/*
 * Renders tool strips in the system style but draws no border, because the border-drawing override
 * does nothing.
 */
using System.Windows.Forms;

namespace Util.Scan{ 

    public class BorderlessToolStripRenderer : System.Windows.Forms.ToolStripSystemRenderer {

        public BorderlessToolStripRenderer() {
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e) {
        }
    }
}
