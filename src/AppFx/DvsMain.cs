using System.Drawing;
using System.Windows.Forms;

namespace AlnoZa.AppFx
{
    /// <summary>
    /// Base form: display DPI and localization of the form's own resources.
    /// </summary>
    public class DvsMain : Form
    {
        /// <summary>
        /// Horizontal DPI of the display.
        /// </summary>
        protected float dpiX;

        /// <summary>
        /// Applies the form's resources for a culture.
        /// </summary>
        protected LocalizationManager locMgr;

        /// <summary>
        /// Constructor.
        /// </summary>
        public DvsMain()
        {
            using (Graphics graphics = CreateGraphics())
            {
                dpiX = graphics.DpiX;
            }

            locMgr = new LocalizationManager(this);
        }
    }
}
