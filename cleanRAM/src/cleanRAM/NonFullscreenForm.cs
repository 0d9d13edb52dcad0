using System;
using System.Windows.Forms;

namespace cleanRAM
{
    /// <summary>
    /// Base of the small dialogs: shown at their designed size in the middle of the screen, not
    /// full screen.
    /// </summary>
    public class NonFullscreenForm : Form
    {
        public NonFullscreenForm()
        {
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
