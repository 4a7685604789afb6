using System.Windows.Forms;

namespace DSMapEditor
{
    /// <summary>
    /// The about box of the editor.
    /// </summary>
    public partial class frmAbout : Form
    {
        /// <summary>
        /// The only constructor for this form.
        /// </summary>
        public frmAbout()
        {
            InitializeComponent();
        }
    }
}
