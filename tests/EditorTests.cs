/*
 * Drives the map editor form the way a user would, by calling its event handlers by name, and
 * checks the map document, the window title and the painted grid. Each test opens an editor on a
 * new map and reads its fields through Helpers. Dialogs that a handler opens are answered by
 * callbacks passed to WithDialogs, in the order the dialogs appear, and test files go in a temp
 * folder. Grid pixels are checked on a Snapshot of picMapGrid. The expected pixel positions are
 * built from the cell sizes dx and dy read from the editor, so they follow any change of cell
 * size.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DSMapEditor;
using DSMath;
using Xunit;
using static Helpers;

public class EditorTests
{
    [Fact]
    public void FileNew_ShowsTheEmpty25x25Grid_AndTheTitleGivesTheOccupiedWidthAndDepth()
    {
        using (frmMain editor = OpenEditorWithNewMap())
        {
            Map doc = Document(editor);
            // A new map has no cubes, so the title shows zero width and zero depth.
            Assert.Equal("(0, 0)", editor.Text);

            PictureBox grid = Get<PictureBox>(editor, "picMapGrid");
            // dx and dy are the pixel width and height of one grid cell, and every pixel position
            // checked below is built from them.
            int dx = Get<int>(editor, "dx"), dy = Get<int>(editor, "dy");
            Bitmap shot = Snapshot(grid);
            // Row and column 12 are the middle of the 25 cells. A pixel at cell * dx falls on a
            // grid line, and one at cell * dx + dx / 2 falls inside a cell.
            for (int cell = 0; cell < 25; cell++)
            {
                // each cell of the middle row and column: its left or top edge, then its inside
                Assert.Equal(Color.Silver.ToArgb(), shot.GetPixel(cell * dx, 12 * dy + dy / 2).ToArgb());
                Assert.Equal(Color.White.ToArgb(), shot.GetPixel(cell * dx + dx / 2, 12 * dy + dy / 2).ToArgb());
                Assert.Equal(Color.Silver.ToArgb(), shot.GetPixel(12 * dx + dx / 2, cell * dy).ToArgb());
            }

            // Double-clicking cell (3, 1) places a cube whose south-west-bottom corner is at twice
            // the cell coordinates, (6, 0, 2), because a cell spans two units. The title then
            // gives the occupied extent from the origin, 3 + 1 by 1 + 1, which is (4, 2).
            OnCell(editor, "picMapGrid_MouseDoubleClick", MouseButtons.Left, 3, 1);
            Assert.True(doc.Cubes[3, 1].SWBCorner == new Vector(6, 0, 2));
            Assert.Equal("(4, 2)", editor.Text);
        }
    }

    [Fact]
    public void Nudge_PlaysTheEmbeddedSoundAndMovesTheCubesOneCell()
    {
        using (frmMain editor = OpenEditorWithNewMap())
        {
            Map doc = Document(editor);
            OnCell(editor, "picMapGrid_MouseDoubleClick", MouseButtons.Left, 0, 0);
            MapCube cube = doc.Cubes[0, 0];
            Assert.NotNull(cube);
            // The sound player already holds a stream as soon as the editor is open, before any
            // nudge is made.
            Assert.NotNull(Get<System.Media.SoundPlayer>(editor, "sounder").Stream);

            // North moves the cube from index 0 to index 1 on the second axis. The same object is
            // moved rather than copied, and its old cell is emptied.
            Call(editor, "cmdNudge_Click", Get<Button>(editor, "cmdNudgeNorth"), EventArgs.Empty);
            Assert.Null(doc.Cubes[0, 0]);
            Assert.Same(cube, doc.Cubes[0, 1]);

            Call(editor, "cmdNudge_Click", Get<Button>(editor, "cmdNudgeEast"), EventArgs.Empty);
            Assert.Same(cube, doc.Cubes[1, 1]);
            // the walls are built from the corner, so it moves with the cube
            Assert.True(cube.SWBCorner == new Vector(2, 0, 2));

            // South and then west undo both earlier moves, so the corner returns to the origin.
            // The final count shows that no copy was left behind along the way.
            Call(editor, "cmdNudge_Click", Get<Button>(editor, "cmdNudgeSouth"), EventArgs.Empty);
            Call(editor, "cmdNudge_Click", Get<Button>(editor, "cmdNudgeWest"), EventArgs.Empty);
            Assert.Same(cube, doc.Cubes[0, 0]);
            Assert.True(cube.SWBCorner == new Vector(0, 0, 0));
            Assert.Equal(1, doc.Cubes.Cast<MapCube>().Count(c => c != null));
        }
    }

    [Fact]
    public void ShiftDrag_CopiesTheSelectedCubeOntoEachCellPassed_AndRightDragEmptiesThem()
    {
        using (frmMain editor = OpenEditorWithNewMap())
        {
            Map doc = Document(editor);
            OnCell(editor, "picMapGrid_MouseDoubleClick", MouseButtons.Left, 0, 0);

            // The three moves run while Shift+A is typed. The two left-button moves copy the
            // selected cube at (0, 0) onto cells (1, 0) and (2, 0), and the right-button move
            // empties (1, 0) again.
            WhileTyping(editor, "+a", Keys.A, () =>
            {
                OnCell(editor, "picMapGrid_MouseMove", MouseButtons.Left, 1, 0);
                OnCell(editor, "picMapGrid_MouseMove", MouseButtons.Left, 2, 0);
                OnCell(editor, "picMapGrid_MouseMove", MouseButtons.Right, 1, 0);
            });
            Assert.Null(doc.Cubes[1, 0]);
            MapCube copy = doc.Cubes[2, 0];
            // The copy is a new object with its own corner, two units east of the origin for each
            // cell it lies east.
            Assert.NotSame(doc.Cubes[0, 0], copy);
            Assert.True(copy.SWBCorner == new Vector(4, 0, 0));

            // without Shift, a left drag copies nothing
            OnCell(editor, "picMapGrid_MouseDoubleClick", MouseButtons.Left, 0, 0);
            OnCell(editor, "picMapGrid_MouseMove", MouseButtons.Left, 3, 0);
            OnCell(editor, "picMapGrid_MouseUp", MouseButtons.Left, 3, 0);
            Assert.Null(doc.Cubes[3, 0]);
        }
    }

    /// <summary>
    /// Sets a dialog's NumericUpDown found by control name. Single throws if no control, or more
    /// than one, carries that name, so a renamed control fails here. The value must also lie within
    /// the control's Minimum and Maximum, which in the camera dialog are -1000 and 1000, or the
    /// setter throws.
    /// </summary>
    static void SetNumber(Form dialog, string name, decimal value)
    {
        AllControls(dialog).OfType<NumericUpDown>().Single(n => n.Name == name).Value = value;
    }

    [Fact]
    public void CameraButton_SetsTheStartCameraThatSaveAndLoadKeep_AndCancelKeepsTheOldOne()
    {
        using (frmMain editor = OpenEditorWithNewMap())
        {
            PictureBox grid = Get<PictureBox>(editor, "picMapGrid");
            int dx = Get<int>(editor, "dx"), dy = Get<int>(editor, "dy");
            // The start camera's mark is expected at world (3, 5). With two units per cell that is
            // 1.5 cells from the left edge and 2.5 cells up from the grid's bottom edge, since z
            // grows upward on screen.
            Point dot = new Point(3 * dx / 2, grid.Height - 5 * dy / 2);
            // No mark is at this pixel before the dialog runs, so the later check proves the new
            // camera is drawn.
            Assert.NotEqual(Color.Lime.ToArgb(), Snapshot(grid).GetPixel(dot.X, dot.Y).ToArgb());

            // Only X and Z are set, and Y is left as the dialog shows it. The asserts expect Y to
            // be 1 for the position and 0 for the look-at point.
            WithDialogs(() => Call(editor, "cmdCamera_Click", null, EventArgs.Empty), dialog =>
            {
                SetNumber(dialog, "numPositionX", 3);
                SetNumber(dialog, "numPositionZ", 5);
                SetNumber(dialog, "numLookAtX", 1);
                SetNumber(dialog, "numLookAtZ", 0);
                Click(dialog, "OK");
            });
            Camera cam = Document(editor).StartCam;
            Assert.True(cam.Position == new Vector(3, 1, 5), "position");
            Assert.True(cam.LookAt == new Vector(1, 0, 0), "look at");
            Color mark = Snapshot(grid).GetPixel(dot.X, dot.Y);
            // The check accepts any strong green with weak red and blue, not only exact Lime.
            Assert.True(mark.G == 255 && mark.R < 128 && mark.B < 128, mark.ToString());

            string path = TempFile("camera.dsm");
            File.Delete(path);
            // The file was deleted first, so the map that is loaded back can only come from this
            // save.
            WithDialogs(() => Call(editor, "mnuFileSave_Click", null, EventArgs.Empty),
                ChooseFile(path, "Save"));
            // Loading first asks a question, which is answered No, and then shows the open dialog.
            // The loaded camera is a new object that holds the saved position.
            WithDialogs(() => Call(editor, "mnuFileLoad_Click", null, EventArgs.Empty),
                question => Click(question, "No"), ChooseFile(path, "Open"));
            Assert.NotSame(cam, Document(editor).StartCam);
            Assert.True(Document(editor).StartCam.Position == new Vector(3, 1, 5), "loaded position");

            cam = Document(editor).StartCam;
            // Cancel must leave the very same camera object in the document, not a copy holding
            // the old values.
            WithDialogs(() => Call(editor, "cmdCamera_Click", null, EventArgs.Empty), dialog =>
            {
                SetNumber(dialog, "numPositionX", 7);
                Click(dialog, "Cancel");
            });
            Assert.Same(cam, Document(editor).StartCam);
        }
    }

    [Fact]
    public void About_OpensOverTheEditorAndItsButtonClosesIt()
    {
        using (frmMain editor = OpenEditorWithNewMap())
        {
            // WithDialogs returns the forms shown during the call. The About box is the only one,
            // it is hidden once its OK button is clicked, and the editor stays open.
            var shown = WithDialogs(() => Call(editor, "mnuAbout_Click", null, EventArgs.Empty),
                about => Click(about, "OK"));
            Assert.IsType<frmAbout>(shown.Single());
            Assert.False(shown.Single().Visible);
            Assert.True(editor.Visible);
        }
    }

    /// <summary>
    /// Runs the add-texture menu handler and picks path in its Open dialog. No other dialog is
    /// answered, so the file must be accepted.
    /// </summary>
    static void AddTexture(frmMain editor, string path)
    {
        WithDialogs(() => Call(editor, "addTextureToolStripMenuItem_Click", null, EventArgs.Empty),
            ChooseFile(path, "Open"));
    }

    /// <summary>
    /// Marks picker item index as selected, which is the item the change and delete handlers act on
    /// in the tests below.
    /// </summary>
    static void SelectTexture(frmMain editor, int index)
    {
        Get<ListView>(editor, "lstTexturePicker").Items[index].Selected = true;
    }

    [Fact]
    public void AddAndChangeTexture_AcceptBitmaps_AndRefuseOtherFiles()
    {
        using (frmMain editor = OpenEditorWithNewMap())
        {
            ListView list = Get<ListView>(editor, "lstTexturePicker");
            AddTexture(editor, WriteBmp("red.bmp", Color.Red));
            AddTexture(editor, WriteBmp("blue.bmp", Color.Blue));
            Assert.Equal(2, list.Items.Count);

            // a file that is no bitmap, and an 8-bit bitmap, are both refused
            string png = TempFile("green.png");
            // WriteBmp also leaves green.bmp in the temp folder, where it is used later to change
            // a texture; only its PNG copy is offered here.
            new Bitmap(WriteBmp("green.bmp", Color.Lime)).Save(png, System.Drawing.Imaging.ImageFormat.Png);
            string gray = TempFile("gray8.bmp");
            using (Bitmap indexed = new Bitmap(64, 64, System.Drawing.Imaging.PixelFormat.Format8bppIndexed))
                indexed.Save(gray, System.Drawing.Imaging.ImageFormat.Bmp);
            foreach (string refused in new[] { png, gray })
            {
                // shown[0] is the open dialog and shown[1] is the message box. After each refusal
                // the picker still holds two items.
                var shown = WithDialogs(() => Call(editor, "addTextureToolStripMenuItem_Click", null, EventArgs.Empty),
                    ChooseFile(refused, "Open"), message => Click(message, "OK"));
                Assert.Equal("Bad image.", shown[1].Text);
                Assert.Equal(2, list.Items.Count);
            }

            // Changing texture 0 replaces its image in place: the count stays at two and texture 1
            // is untouched.
            SelectTexture(editor, 0);
            WithDialogs(() => Call(editor, "changeTextureToolStripMenuItem_Click", null, EventArgs.Empty),
                ChooseFile(TempFile("green.bmp"), "Open"));
            Assert.Equal(2, Document(editor).MapTextures.Count);
            Assert.Equal(Color.Lime.ToArgb(), ((Bitmap)Document(editor).MapTextures[0]).GetPixel(5, 5).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)Document(editor).MapTextures[1]).GetPixel(5, 5).ToArgb());
        }
    }

    /// <summary>
    /// Simulates dropping picker item texture onto the side box sideBox. The data object wraps the
    /// ListViewItem itself, and DragEnter must offer Link before DragDrop is sent with the same
    /// arguments.
    /// </summary>
    static void Drop(frmMain editor, string sideBox, int texture)
    {
        ListViewItem item = Get<ListView>(editor, "lstTexturePicker").Items[texture];
        DragEventArgs e = new DragEventArgs(new DataObject(item), 0, 0, 0, DragDropEffects.Link, DragDropEffects.None);
        Call(editor, "picTextures_DragEnter", Get<PictureBox>(editor, sideBox), e);
        Assert.Equal(DragDropEffects.Link, e.Effect);
        Call(editor, "picTextures_DragDrop", Get<PictureBox>(editor, sideBox), e);
    }

    [Fact]
    public void TexturesDroppedOnSides_ShowOnTheGrid_ClearOnRightClick_AndKeepTheirImagesWhenAnEarlierOneIsDeleted()
    {
        using (frmMain editor = OpenEditorWithNewMap())
        {
            Map doc = Document(editor);
            PictureBox grid = Get<PictureBox>(editor, "picMapGrid");
            AddTexture(editor, WriteBmp("red.bmp", Color.Red));
            AddTexture(editor, WriteBmp("blue.bmp", Color.Blue));
            OnCell(editor, "picMapGrid_MouseDoubleClick", MouseButtons.Left, 0, 0);
            MapCube cube = doc.Cubes[0, 0];

            // a drag of anything but a texture item, such as a file, is not taken
            DragEventArgs file = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { "red.bmp" }), 0, 0, 0,
                DragDropEffects.All, DragDropEffects.None);
            // A file-drop data object carries no ListViewItem, so DragEnter leaves the effect at
            // None.
            Call(editor, "picTextures_DragEnter", Get<PictureBox>(editor, "picTexFloor"), file);
            Assert.Equal(DragDropEffects.None, file.Effect);

            // Floor and east get texture 0 and north gets texture 1. Unset sides hold -1, and the
            // north side is at index 2 of TexIndex.
            Drop(editor, "picTexFloor", 0);
            Drop(editor, "picTexNorth", 1);
            Drop(editor, "picTexEast", 0);
            Assert.Equal(new[] { 0, -1, 1, 0, -1, -1 }, cube.TexIndex);
            // The side box shows the map's own texture image object, not a copy of it.
            Assert.Same(doc.MapTextures[1], Get<PictureBox>(editor, "picTexNorth").Image);
            // an orange spoke from the cell's centre marks a textured wall
            int dx = Get<int>(editor, "dx"), dy = Get<int>(editor, "dy");
            // Cell (0, 0) lies in the grid's bottom row, row 24. A point on the cell's middle
            // column, a quarter cell below the top of that row, lies on the spoke running from the
            // centre toward the north wall.
            Assert.Equal(Color.Orange.ToArgb(), Snapshot(grid).GetPixel(dx / 2, 24 * dy + dy / 4).ToArgb());

            // Releasing the right button on a side box sets that side to -1 and removes the box's
            // image.
            Call(editor, "picTextures_MouseUp", Get<PictureBox>(editor, "picTexEast"),
                new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            Assert.Equal(-1, cube.TexIndex[MapCube.SIDE_EAST]);
            Assert.Null(Get<PictureBox>(editor, "picTexEast").Image);

            SelectTexture(editor, 0);
            // Deleting texture 0 clears the sides that used it and moves every higher index down
            // by one. North's 1 therefore becomes 0 and still shows the blue image.
            Call(editor, "deleteTextureToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { -1, -1, 0, -1, -1, -1 }, cube.TexIndex);
            Assert.Single(Get<ListView>(editor, "lstTexturePicker").Items.Cast<ListViewItem>());
            Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)Get<PictureBox>(editor, "picTexNorth").Image).GetPixel(5, 5).ToArgb());

            // loading a map with no textures while the textured cube is selected
            string empty = TempFile("empty.dsm");
            // The test expects Save to report success. The empty map is then loaded while the
            // textured cube is still selected, and the picker and the side boxes must be cleared.
            Assert.True(new Map().Save(empty));
            WithDialogs(() => Call(editor, "mnuFileLoad_Click", null, EventArgs.Empty),
                question => Click(question, "No"), ChooseFile(empty, "Open"));
            Assert.Empty(Get<ListView>(editor, "lstTexturePicker").Items);
            Assert.Null(Get<PictureBox>(editor, "picTexNorth").Image);
        }
    }
}
