using System.Windows.Forms;

namespace DSMapEditor
{
    /// <summary>
    /// Edits the position and the view direction of a map's start camera.
    /// </summary>
    public partial class CameraEditorDialog : Form
    {
        /// <summary>
        /// The only constructor for this form.
        /// </summary>
        public CameraEditorDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the position and the view direction of a camera for editing.
        /// </summary>
        /// <param name="owner">The window that owns the dialog.</param>
        /// <param name="camera">The camera to show.</param>
        /// <returns>A new camera set as entered on OK, or null on Cancel.</returns>
        public Camera ShowDialog(IWin32Window owner, Camera camera)
        {
            numPositionX.Value = (decimal)camera.Position.X;
            numPositionY.Value = (decimal)camera.Position.Y;
            numPositionZ.Value = (decimal)camera.Position.Z;
            numLookAtX.Value = (decimal)camera.LookAt.X;
            numLookAtY.Value = (decimal)camera.LookAt.Y;
            numLookAtZ.Value = (decimal)camera.LookAt.Z;

            if (ShowDialog(owner) != DialogResult.OK)
                return null;

            Camera ret = new Camera();
            ret.PositionCamera(new Vector((float)numPositionX.Value, (float)numPositionY.Value, (float)numPositionZ.Value),
                new Vector((float)numLookAtX.Value, (float)numLookAtY.Value, (float)numLookAtZ.Value), new Vector(0, 1, 0));
            return ret;
        }
    }
}
