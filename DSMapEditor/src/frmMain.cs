/*
 * Edits a map whose cells are kept in the two-dimensional document.Cubes array. The grid shows a
 * 25 by 25 window onto that array, with a texture list beside it and six wall boxes for the
 * selected cube. Assigning Document resets the selection and the scroll bars. Scrolling sets
 * GridDrawOffset, which repaints the grid through DrawMapGrid, DrawSingleCube, the selection
 * highlight and the camera dot. Mouse handlers turn pixels into cell indices with
 * GetCubeIndexFromMouse, then create, copy, clear or select cubes. Selecting goes through
 * CubeSelection, which keeps cubeIndex and currentCube in step. The cell sizes dx and dy must be
 * set in frmMain_Load before anything draws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Media;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using DSMath;


namespace DSMapEditor
{
    public partial class frmMain : Form
    {
        #region CONSTANTS
        /// <summary>
        /// Data format name used to read drags; it matches the type of the ListViewItem that
        /// lstTexturePicker_ItemDrag passes to DoDragDrop.
        /// </summary>
        const string LVW_TYPE = "System.Windows.Forms.ListViewItem";
        const string DRAGDROP_DATA_CAMERA = "CAM";
        const string DRAGDROP_DATATYPE_CAMERA = "System.string";
        /// <summary>
        /// Filter for the texture dialogs; GetImageFromFile also rejects any path not ending in
        /// .bmp.
        /// </summary>
        const string TEXTURE_FILE_FILTER = "Bitmaps (bmp)|*.bmp";
        /// <summary>
        /// Cells shown along each axis of the grid; it sets the cell size, the last visible row and
        /// column, and the scroll range.
        /// </summary>
        const int CUBES_VISIBLE = 25;
        #endregion

        #region DECLARATIONS AND PROPERTIES
        /// <summary>
        /// Container for the tooltip, image list and context menu created in InitializeComponent;
        /// the designer's Dispose releases it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Map being edited, or null before the first New or Load. Assign it through Document so
        /// the view and selection are rebuilt.
        /// </summary>
        private Map document = null;
        /// <summary>
        /// Cube in the selected cell, or null when that cell is empty; the CubeSelection setter
        /// keeps it equal to document.Cubes at cubeIndex.
        /// </summary>
        private MapCube currentCube = null;

        /// <summary>
        /// Selected cell as absolute (east, north) indices into document.Cubes, not relative to the
        /// visible window.
        /// </summary>
        private Point cubeIndex;
        /// <summary>
        /// Array column and row drawn at the bottom-left corner of the grid; it comes from the
        /// scroll bars.
        /// </summary>
        private Point gridDrawOffset;

        /// <summary>
        /// Folder of the last map loaded or saved, used as the starting folder of both map dialogs.
        /// The texture dialog does not use it.
        /// </summary>
        private string lastFolderUsed;

        /// <summary>
        /// Cell width in pixels (dy, below, is the height); both stay 0 until frmMain_Load computes
        /// them.
        /// </summary>
        private int dx = 0;
        private int dy = 0;

        private Map Document
        {
            get { return document; }
            set
            {
                // Assigning a new map rebuilds the texture list, the scroll range, the selection
                // and the whole grid, in that order.
                document = value;
                // The selection belongs to the old map, so it is dropped before anything draws.
                cubeIndex = new Point();
                currentCube = null;
                // Resets the scroll values, which sets GridDrawOffset through scrGrid_ValueChanged
                // and so starts the view at the bottom-left of the map.
                SetScrollBars();
                // Selection goes back to cube (0,0).
                CubeSelection = new Point();
                // The texture list is rebuilt because each map carries its own textures.
                UpdateGUI(true, true, true);
            }
        }

        /// <summary>
        /// Plays the nudge sound; it is created from an embedded resource in frmMain_Load.
        /// </summary>
        SoundPlayer sounder;
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// The only constructor for this form.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
        }
        #endregion

        #region UTILITY METHODS

        /// <summary>
        /// Loads a completely new document.
        /// </summary>
        private void LoadMap()
        {
            // Failures in the save prompt or in Map.FromFile end here and are shown as a message
            // box; the current map is then left as it was.
            try
            {
                if (document != null)
                {
                    DialogResult dr = MessageBox.Show("Save changes to current document?", "Save changes?",
                            MessageBoxButtons.YesNoCancel);
                    // Cancel aborts the load; No discards the open map's changes.
                    if (dr == DialogResult.Yes)
                        SaveMap();
                    if (dr == DialogResult.Cancel)
                        return;
                }

                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "DoomSharp Map Files|*.dsm";
                dlg.InitialDirectory = lastFolderUsed != null ? lastFolderUsed : "C:\\";
                dlg.DefaultExt = Map.MAP_FILENAME_EXTENSION;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The folder is remembered only after the file loads without an exception.
                    Document = Map.FromFile(dlg.FileName);
                    lastFolderUsed = new FileInfo(dlg.FileName).DirectoryName;
                }
            }
            catch (SerializationException)
            {
                MessageBox.Show("Serialization exception thrown in LoadMap() method.  The map file is probably out of date or corrupt.",
                    "DS Map Editor");
            }
            catch (Exception)
            {
                MessageBox.Show("Unidentified exception thrown in LoadMap() method.", "DS Map Editor");
            }
        }

        /// <summary>
        /// Saves the current document.
        /// </summary>
        private bool SaveMap()
        {
            // A map with no start camera is refused before any dialog opens. The plain Exception
            // is caught only when the call comes through LoadMap.
            if (document.StartCam == null)
                throw new Exception();

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "DoomSharp Map Files|*.dsm";
            dlg.InitialDirectory = lastFolderUsed != null ? lastFolderUsed : "C:\\";
            dlg.DefaultExt = Map.MAP_FILENAME_EXTENSION;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                document.Save(dlg.FileName);
                lastFolderUsed = new FileInfo(dlg.FileName).DirectoryName;
                // Returns true only when a file was written; false means the dialog was cancelled.
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Saves current document if necessary, and then create a new one.
        /// </summary>
        private void NewMap()
        {
            if (document != null)
            {
                DialogResult dr = MessageBox.Show("Save changes to current document?", "Save changes?",
                        MessageBoxButtons.YesNoCancel);
                if (dr == DialogResult.Yes)
                    SaveMap();
                if (dr == DialogResult.Cancel)
                    return;
            }
            // The Document setter then resets the selection, scroll bars and view for the empty
            // map.
            currentCube = null;
            Document = new Map();
        }

        /// <summary>
        /// Reads an image from path 'path'.  If there are any problems, returns null.
        /// </summary>
        /// <param name="path">Path to file.</param>
        /// <returns>Texture or null.</returns>
        private Image GetImageFromFile(string path)
        {
            // A missing file, or one without a .bmp extension in any letter case, gives null.
            if (File.Exists(path))
            {
                if (!path.ToLower().EndsWith(".bmp")) return null;

                // Copying into a new Bitmap unlinks the result from the loaded image, which is then
                // released so that the file is not held. The copy gets the 96 DPI that Windows gives
                // a new bitmap; Mono's new bitmaps report 0.
                Image loaded = Image.FromFile(path);
                Bitmap img = new Bitmap(loaded);
                PixelFormat format = loaded.PixelFormat;
                loaded.Dispose();
                img.SetResolution(TexEng.IMAGE_COMPATIBLE_DPI, TexEng.IMAGE_COMPATIBLE_DPI);
                // A texture is accepted only at 96 DPI and only in 24-bit RGB or 32-bit ARGB or
                // PArgb format. The format is the file's, as every copy is 32-bit ARGB; the DPI is
                // the copy's, as Mono reads none from a BMP file. Anything else returns null, and
                // callers show that as a bad image.
                if (img.HorizontalResolution == TexEng.IMAGE_COMPATIBLE_DPI && img.VerticalResolution == TexEng.IMAGE_COMPATIBLE_DPI &&
                    (format == PixelFormat.Format32bppPArgb ||
                     format == PixelFormat.Format32bppArgb ||
                     format == PixelFormat.Format24bppRgb))
                    return img;
                else
                    return null;
            }
            else
                return null;
        }

        /// <summary>
        /// textures rebuilds the texture list. wholeMap invalidates the whole grid and refreshes
        /// the wall boxes. Otherwise only the selected cell is redrawn now, and crucifix decides
        /// whether the wall boxes are refreshed. The title always shows the map extents, so
        /// document must not be null here.
        /// </summary>
        private void UpdateGUI(bool textures, bool crucifix, bool wholeMap)
        {
            if (textures) RefreshTextureList();
            if (wholeMap)
            {
                // The grid is repainted later through picMapGrid_Paint, not inside this call.
                picMapGrid.Invalidate();

                RefreshWallSelection();
            }
            else
            {

                // Draws on a Graphics made from the control, so the selected cell changes at once
                // without a full repaint.
                DrawSelectionHighlight(null, true);

                if (crucifix) RefreshWallSelection();
            }

            int width, depth;
            document.GetMapExtents(out width, out depth);
            this.Text = string.Format("({0}, {1})", width, depth);
        }

        /// <summary>
        /// Updates the images in the wall texture picboxes.
        /// </summary>
        private void RefreshWallSelection()
        {
            if (document != null && currentCube != null)
            {
                // Any index above PANEL_ABSENT is looked up in MapTextures. The same rule applies
                // to each of the six boxes.
                picTexFloor.Image = (currentCube.TexIndex[MapCube.SIDE_FLOOR] > MapCube.PANEL_ABSENT ? document.MapTextures[currentCube.TexIndex[MapCube.SIDE_FLOOR]] : null);
                picTexCeiling.Image = (currentCube.TexIndex[MapCube.SIDE_CEILING] > MapCube.PANEL_ABSENT ? document.MapTextures[currentCube.TexIndex[MapCube.SIDE_CEILING]] : null);
                picTexNorth.Image = (currentCube.TexIndex[MapCube.SIDE_NORTH] > MapCube.PANEL_ABSENT ? document.MapTextures[currentCube.TexIndex[MapCube.SIDE_NORTH]] : null);
                picTexEast.Image = (currentCube.TexIndex[MapCube.SIDE_EAST] > MapCube.PANEL_ABSENT ? document.MapTextures[currentCube.TexIndex[MapCube.SIDE_EAST]] : null);
                picTexSouth.Image = (currentCube.TexIndex[MapCube.SIDE_SOUTH] > MapCube.PANEL_ABSENT ? document.MapTextures[currentCube.TexIndex[MapCube.SIDE_SOUTH]] : null);
                picTexWest.Image = (currentCube.TexIndex[MapCube.SIDE_WEST] > MapCube.PANEL_ABSENT ? document.MapTextures[currentCube.TexIndex[MapCube.SIDE_WEST]] : null);
            }
            else
            {
                // With no map or an empty selected cell, all six boxes show only their black
                // background.
                picTexFloor.Image = null;
                picTexCeiling.Image = null;
                picTexNorth.Image = null;
                picTexSouth.Image = null;
                picTexEast.Image = null;
                picTexWest.Image = null;
            }
        }

        /// <summary>
        /// Updates the image list in the form's texture pane.
        /// </summary>
        private void RefreshTextureList()
        {
            // Both lists are cleared together so image positions and item positions cannot drift
            // apart.
            imgTextures.Images.Clear();
            lstTexturePicker.Items.Clear();
            if (document != null)
            {
                // add all images in the document's public collection.
                imgTextures.Images.AddRange(document.MapTextures.ToArray());

                // add a corresponding listview item for each.
                ListViewItem[] lvis = new ListViewItem[imgTextures.Images.Count];
                // Item i shows the text i and uses image i, so an item's Index equals its
                // texture's index in MapTextures; the drop handler stores that Index.
                for (int i = 0; i < lvis.Length; i++)
                    lvis[i] = new ListViewItem(i.ToString(), i);

                // add these listview items to the main listview, for indexing.
                lstTexturePicker.Items.AddRange(lvis);
            }
        }

        /// <summary>
        /// Draws the map skeleton.
        /// </summary>
        private void DrawMapGrid(PaintEventArgs e, Point offset)
        {
            Graphics g = e.Graphics;

            // Rows and columns past the offset are drawn up to CUBES_VISIBLE of each;
            // SetScrollBars limits the offset so these stay inside the array.
            int rowMax = CUBES_VISIBLE + offset.Y;
            int colMax = CUBES_VISIBLE + offset.X;

            if (document == null)
            {
                // Only reached on a repaint before any map exists, because dx and dy are still
                // usable but there is nothing to draw.
                g.DrawString("No document currently loaded.", new Font("Courier New", 12, FontStyle.Bold), Brushes.Maroon,
                    10, 10);
            }
            else
            {
                // draw the grid
                for (int iRow = offset.Y; iRow < rowMax; iRow++)
                {
                    for (int iCol = offset.X; iCol < colMax; iCol++)
                    {
                        // Every visible cell is redrawn on each paint, empty or not.
                        DrawSingleCube(g, iCol, iRow);
                    }
                }

                // hightlight the selection
                DrawSelectionHighlight(g, true);

                // draw the camera
                DrawCameraPosition(g);
            }
        }

        /// <summary>
        /// east is the column index and north the row index, both absolute. Example with dx = dy =
        /// 20 and offset (0,0): cube (3,0) gets x = 60 and y = (24 - 0) * 20 = 480, so it fills
        /// pixels 60 to 79 and 480 to 499. The bottom row of the window is row offset.Y.
        /// </summary>
        private void DrawSingleCube(Graphics surface, int east, int north)
        {
            MapCube cube = document.Cubes[east, north];

            int x = (east - gridDrawOffset.X) * dx;
            int right = x + (dx - 1);
            int y = (CUBES_VISIBLE - 1 - (north - gridDrawOffset.Y) ) * dy;   // invert in map's y direction
            int bottom = y + (dy - 1);
            int xCenter = x + dx / 2 ;
            int yCenter = y + dy / 2;

            Pen pn = Pens.Black;
            Pen pnHighlight = Pens.Orange;

            // An empty cell is blanked inside and gets faint top and left lines, which together
            // with its neighbours form the grid.
            if (cube == null)
            {
                surface.FillRectangle(Brushes.White, new Rectangle(x + 1, y + 1, dx - 1, dy - 1));
                surface.DrawLine(Pens.Silver, x, y, right, y);
                surface.DrawLine(Pens.Silver, x, y, x, bottom);

                return;
            }

            surface.FillRectangle(Brushes.Silver, new Rectangle(x, y, dx, dy));

            // Red dots mark a floor texture at the lower-left and a ceiling texture at the
            // upper-left.
            if (cube.TexIndex[MapCube.SIDE_FLOOR] != MapCube.PANEL_ABSENT) surface.DrawEllipse(Pens.Red, x + 3, bottom - 7, 4, 4);
            if (cube.TexIndex[MapCube.SIDE_CEILING] != MapCube.PANEL_ABSENT) surface.DrawEllipse(Pens.Red, x + 3, y + 3, 4, 4);

            // Each textured side draws an orange spoke from the centre towards that side; an
            // untextured side draws a black wall along that edge. The same pattern repeats for
            // east, south and west.
            if (cube.TexIndex[MapCube.SIDE_NORTH] != MapCube.PANEL_ABSENT) surface.DrawLine(pnHighlight, xCenter, yCenter, xCenter, y);
            else surface.DrawLine(pn, x, y, right, y);

            if (cube.TexIndex[MapCube.SIDE_EAST] != MapCube.PANEL_ABSENT) surface.DrawLine(pnHighlight, xCenter, yCenter, right, yCenter);
            else surface.DrawLine(pn, right, y, right, bottom);

            if (cube.TexIndex[MapCube.SIDE_SOUTH] != MapCube.PANEL_ABSENT) surface.DrawLine(pnHighlight, xCenter, yCenter, xCenter, bottom);
            else surface.DrawLine(pn, x, bottom, right, bottom);

            if (cube.TexIndex[MapCube.SIDE_WEST] != MapCube.PANEL_ABSENT) surface.DrawLine(pnHighlight, xCenter, yCenter, x, yCenter);
            else surface.DrawLine(pn, x, y, x, bottom);

        }

        private void DrawGridLines(PaintEventArgs e)
        {
            Rectangle rc = picMapGrid.ClientRectangle;

            for (int x = 0; x < rc.Width; x += dx)
            {
                for (int y = 0; y < rc.Height; y += dy)
                {
                    e.Graphics.DrawLine(Pens.Silver, 0, y, rc.Width, y);
                    e.Graphics.DrawLine(Pens.Silver, x, 0, x, rc.Height);
                }
            }
        }

        /// <summary>
        /// The camera position is in world units, with two units per cell as in SWBFromGridPos, so
        /// it is halved before scaling to pixels. Z is flipped against the box height. Example with
        /// dx = dy = 20, offset (0,0) and height 500: position X 10, Z 6 gives the point (100,
        /// 440), drawn as an 8-pixel lime dot. Requires StartCam to be non-null.
        /// </summary>
        private void DrawCameraPosition(Graphics surface)
        {
            surface.SmoothingMode = SmoothingMode.HighQuality;

            RectangleF rc = new RectangleF((document.StartCam.Position.X / 2.0f - gridDrawOffset.X) * dx, picMapGrid.Height -
                    (document.StartCam.Position.Z / 2.0f - gridDrawOffset.Y) * dy, 0, 0);
            rc.Inflate(4, 4);
            surface.FillEllipse(Brushes.Lime, rc);
        }

        /// <summary>
        /// used to draw highlight around dx x dy reserved for map cube at selected index; when switching cube selections, this method must be called twice -- once for selection and once for deselection
        /// </summary>
        /// <param name="selected">true for selection, false for deselection</param>
        private void DrawSelectionHighlight(Graphics surface, bool selected)
        {
            // A null surface means the call comes from outside a Paint handler, so a Graphics is
            // created here and disposed at the end.
            Graphics g;
            if (surface == null)
                g = picMapGrid.CreateGraphics();
            else
                g = surface;

            // draw an s-b cube outline to erase old highlight box
            DrawSingleCube(g, cubeIndex.X, cubeIndex.Y);

            // draw highlight box here...
            if (selected)
            {
                // The 2-pixel red frame is inset one pixel so it stays inside the cell and is
                // fully covered when the cell is redrawn.
                using (Pen highlight = new Pen(Color.Red, 2.0f))
                    g.DrawRectangle(highlight, new Rectangle(
                        (cubeIndex.X - gridDrawOffset.X) * dx + 1,
                        ((CUBES_VISIBLE - 1) - (cubeIndex.Y - gridDrawOffset.Y)) * dy + 1,
                        dx - 2,
                        dy - 2));
            }

            // The camera dot is redrawn because repainting the cell may have drawn over it.
            DrawCameraPosition(g);

            if (surface == null)
                g.Dispose();
        }

        /// <summary>
        /// Adjusts the values of the two scrollbars based on the current document.
        /// </summary>
        private void SetScrollBars()
        {
            // With no map, both bars collapse to the single value 0.
            if (document == null)
            {
                scrGridX.Value = scrGridZ.Value = 0;
                scrGridX.Maximum = scrGridZ.Maximum = 0;
                scrGridX.Minimum = scrGridZ.Minimum = 0;
            }
            else
            {
                scrGridX.Value = 0;
                scrGridX.Minimum = scrGridZ.Minimum = 0;
                // The designer sets LargeChange to 1 and SmallChange stays at its default of 1, so
                // the added term is 0 and Maximum is the width minus 25. Example: a map 40 cells
                // wide gives Maximum 15, and at value 15 the window shows columns 15 to 39.
                scrGridX.Maximum = document.Cubes.GetLength(0) - CUBES_VISIBLE + 2 * (scrGridX.LargeChange - scrGridX.SmallChange);
                // The vertical value starts at its Maximum, at the bottom of the bar, which
                // scrGrid_ValueChanged turns into row offset 0.
                scrGridZ.Value = scrGridZ.Maximum = document.Cubes.GetLength(1) - CUBES_VISIBLE + 2 * (scrGridZ.LargeChange - scrGridZ.SmallChange);
            }
            // Called directly because setting a value that does not change raises no ValueChanged,
            // and the offset and the redraw must still happen.
            scrGrid_ValueChanged(null, null);
        }
        #endregion

        #region DRAGDROP -- BOUND TO PICBOXES
        /// <summary>
        /// Dragging from the image list to a picbox has begun.
        /// </summary>
        private void lstTexturePicker_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Only left-button drags start; the ListViewItem itself is the payload.
            if (e.Button == MouseButtons.Left) DoDragDrop(e.Item, DragDropEffects.Link);
        }

        /// <summary>
        /// Drag has entered a picbox; check the drag type.
        /// </summary>
        private void picTextures_DragEnter(object sender, DragEventArgs e)
        {
            // Any other payload leaves the effect at None, so no drop reaches
            // picTextures_DragDrop.
            if (e.Data.GetDataPresent(LVW_TYPE)) e.Effect = DragDropEffects.Link;
        }

        /// <summary>
        /// User has released form over picbox; assign image index to appropriate wall.
        /// </summary>
        private void picTextures_DragDrop(object sender, DragEventArgs e)
        {
            // Dropping with no cube selected, or with an empty cell selected, does nothing.
            if (currentCube == null)
                return;

            ListViewItem lvi = (ListViewItem)e.Data.GetData(LVW_TYPE);
            // The item's Index is the texture index (see RefreshTextureList), and the box's Tag
            // picks the side.
            currentCube.TexIndex[GetWallNumberFromPicBox(sender)] = lvi.Index;
            UpdateGUI(false, true, false);
        }

        /// <summary>
        /// The Tag set in the designer is found in the letter string, and its position becomes the
        /// side index. Example: picTexEast has Tag "E", which gives 3.
        /// </summary>
        private int GetWallNumberFromPicBox(object sender)
        {
            int ret = "FCNESW".IndexOf(((PictureBox)sender).Tag.ToString());
            // A Tag not in the string gives -1 and is rejected here.
            if (ret < 0 || ret > 5)
                throw new ArgumentException();
            return ret;
        }
        #endregion

        #region FORM BINDINGS AND EVENTS
        private void frmMain_Load(object sender, EventArgs e)
        {
            // The nudge sound is read from the assembly's embedded resources rather than from a
            // file on disk.
            Assembly a = Assembly.GetExecutingAssembly();
            Stream s = a.GetManifestResourceStream("DSMapEditor.nudge.wav");
            sounder = new SoundPlayer(s);

            Rectangle rc = picMapGrid.ClientRectangle;
            // There are 25 cells per axis, so the 500-pixel box gives 20-pixel cells. A box scaled
            // to another size is trimmed to whole cells, so that the mouse mapping, which uses the
            // box's size, matches the cells drawn. These values must be set before anything
            // draws, because every cell position is a multiple of them.
            dx = rc.Width / CUBES_VISIBLE;
            dy = rc.Height / CUBES_VISIBLE;
            picMapGrid.Size = new Size(dx * CUBES_VISIBLE, dy * CUBES_VISIBLE);

            // Without AllowDrop the wall boxes would never raise DragEnter or DragDrop.
            picTexFloor.AllowDrop = picTexCeiling.AllowDrop
                    = picTexNorth.AllowDrop = picTexEast.AllowDrop = picTexSouth.AllowDrop = picTexWest.AllowDrop = true;

            // At load there is no map yet, so this only zeroes the bars.
            SetScrollBars();
        }

        /// <summary>
        /// The vertical bar grows downward while map rows grow upward, so its value is subtracted
        /// from its Maximum. At the bottom of the bar the offset is 0, and at the top it is
        /// Maximum.
        /// </summary>
        private void scrGrid_ValueChanged(object sender, EventArgs e)
        {
            // perhaps not a clean way of binding these two together...
            if (document != null)
                GridDrawOffset = new Point(scrGridX.Value, scrGridZ.Maximum - scrGridZ.Value);
        }

        /// <summary>
        /// Setting the offset repaints the whole grid, so each scroll step costs a full redraw.
        /// </summary>
        private Point GridDrawOffset
        {
            get
            {
                return gridDrawOffset;
            }
            set
            {
                gridDrawOffset = value;
                UpdateGUI(false, false, true);
            }
        }

        private void picMapGrid_Paint(object sender, PaintEventArgs e)
        {
            DrawMapGrid(e, gridDrawOffset);
        }

        private void picTexures_Paint(object sender, PaintEventArgs e)
        {
            // Overlays the side letter from the Tag in red at the top-left of each wall box.
            e.Graphics.DrawString(((PictureBox)sender).Tag.ToString(), new Font("Courier New", 8),
                new SolidBrush(Color.Red), -1, -2);
        }

        private void mnuFileNew_Click(object sender, EventArgs e)
        {
            NewMap();
        }

        private void mnuFileLoad_Click(object sender, EventArgs e)
        {
            LoadMap();
        }

        /// <summary>
        /// Save does nothing until a map exists.
        /// </summary>
        private void mnuFileSave_Click(object sender, EventArgs e)
        {
            if (document != null)
                SaveMap();
        }

        private void picMapGrid_MouseMove(object sender, MouseEventArgs e)
        {
            // While a button is held, the cursor is kept inside the grid so a drag cannot leave
            // it; picMapGrid_MouseUp lifts the limit.
            if (e.Button != MouseButtons.None)
                Cursor.Clip = picMapGrid.RectangleToScreen(picMapGrid.ClientRectangle);

            if (document != null)
            {
                // The status bar shows absolute array indices, not window positions.
                Point ptMouse = GetCubeIndexFromMouse(e.X, e.Y);
                statlblMouse.Text = string.Format("(X: {0}, Z: {1})", ptMouse.X, ptMouse.Y);

                // Shift with a button held paints: the left button copies the selected cube into
                // each cell passed over, and the right button empties them.
                if (KeyTester.KeyIsDownNow(KeyTester.Key.SHIFT))
                {
                    // The check on cubeIndex stops a cube from being copied onto itself while the
                    // mouse stays in one cell.
                    if (e.Button == MouseButtons.Left && cubeIndex != ptMouse)
                    {
                        if (currentCube != null)
                        {
                            DupeCube(cubeIndex, ptMouse);
                            // Moving the selection to the new copy makes it the source of the next
                            // step, so a drag lays down a trail of copies.
                            CubeSelection = ptMouse;
                        }
                    }
                    else if (e.Button == MouseButtons.Right)
                    {
                        document.Cubes[ptMouse.X, ptMouse.Y] = null;
                        CubeSelection = ptMouse;
                    }
                }
            }
        }

        /// <summary>
        /// Map the x-y coordinates of a mouse event to the draw coordinates of a map cube.
        /// </summary>
        private Point GetCubeIndexFromMouse(int x, int y)
        {
            // Pixels are scaled by the box size, and y is flipped to match DrawSingleCube. Example
            // with a 500-pixel box: x = 65 gives 65 * 25 / 500 = 3, and y = 0 gives (500 - 1) * 25
            // / 500 = 24, the top row; y = 499 gives row 0. Results are offset by gridDrawOffset.
            return new Point(gridDrawOffset.X + (x * CUBES_VISIBLE / picMapGrid.Width),
                gridDrawOffset.Y + ((picMapGrid.Height - (y + 1)) * CUBES_VISIBLE / picMapGrid.Height));
        }

        private void picMapGrid_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing any button lifts the limit set in picMapGrid_MouseMove.
            Cursor.Clip = Rectangle.Empty;

            Point pt = GetCubeIndexFromMouse(e.X, e.Y);

            if (document != null)
            {
                // Shift with the left button copies the selected cube to the release cell,
                // covering a click with no movement. Shift with the right button does nothing
                // extra here.
                if (KeyTester.KeyIsDownNow(KeyTester.Key.SHIFT))
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        if (currentCube != null)
                        {
                            DupeCube(cubeIndex, pt);
                        }
                    }
                }
                else if (e.Button == MouseButtons.Right)
                {
                    // A plain right click empties the cell.
                    document.Cubes[pt.X, pt.Y] = null;
                }

                // Every release on the grid selects the cell under the pointer, whichever button
                // was used.
                CubeSelection = pt;

                UpdateGUI(false, true, false);
            }
        }

        /// <summary>
        /// The source cell must hold a cube. The copy is moved to its new cell by resetting its
        /// corner; for example, dest (3,4) gets the corner (6,0,8).
        /// </summary>
        private void DupeCube(Point source, Point dest)
        {
            document.Cubes[dest.X, dest.Y] = (MapCube)document.Cubes[source.X, source.Y].Clone();
            document.Cubes[dest.X, dest.Y].SWBCorner = SWBFromGridPos(dest);
        }

        private Point CubeSelection
        {
            get { return cubeIndex; }
            set
            {
                // The old highlight is erased while cubeIndex still points at the old cell.
                DrawSelectionHighlight(null, false);
                cubeIndex = value;
                // This is null for an empty cell, which the edit handlers treat as nothing
                // selected.
                currentCube = document.Cubes[cubeIndex.X, cubeIndex.Y];

                // Draws the new highlight and loads the new cube's textures into the wall boxes.
                UpdateGUI(false, true, false);
            }
        }

        private void picMapGrid_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (document != null)
            {
                Point pt = GetCubeIndexFromMouse(e.X, e.Y);

                // A double-click makes a cube only in an empty cell; an existing cube is kept as
                // it is.
                if (document.Cubes[pt.X, pt.Y] == null)
                    document.Cubes[pt.X, pt.Y] = new MapCube(SWBFromGridPos(pt), MapCube.DEFAULT_CUBE_WIDTH);

                CubeSelection = pt;
            }
        }

        private Vector SWBFromGridPos(Point xy)
        {
            // Each cell spans two world units on X and Z, with the corner at height 0. Example:
            // cell (3,4) gives (6,0,8).
            return new Vector(xy.X * 2, 0, xy.Y * 2);
        }

        private void picTextures_MouseUp(object sender, MouseEventArgs e)
        {
            if (document != null)
            {
                // A right click on a wall box clears that side of the selected cube.
                if (e.Button == MouseButtons.Right)
                {
                    if (currentCube != null)
                    {
                        currentCube.TexIndex[GetWallNumberFromPicBox(sender)] = MapCube.PANEL_ABSENT;

                        UpdateGUI(false, true, false);
                    }
                }
            }
        }

        private void deleteTextureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Acts only when exactly one texture is selected in the list.
            if (document != null && lstTexturePicker.SelectedIndices.Count == 1)
            {
                document.DeleteTexture(lstTexturePicker.SelectedIndices[0]);
                // A full refresh, because the list is rebuilt and the grid and wall boxes may now
                // show different textures.
                UpdateGUI(true, true, true);
            }
        }

        private void addTextureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (document != null)
            {
                // Null means the dialog was cancelled or the file was rejected, and both cases
                // show the same message.
                Image texture = AskUserForImageFile();
                if (texture != null)
                {
                    // Appending keeps every existing texture index unchanged.
                    document.MapTextures.Add(texture);
                    UpdateGUI(true, true, true);
                }
                else
                    MessageBox.Show("That file does not meet DoomSharp specifications!", "Bad image.",
                            MessageBoxButtons.OK);
            }
        }

        private Image AskUserForImageFile()
        {
            // This dialog has no starting folder and does not update lastFolderUsed.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = TEXTURE_FILE_FILTER;
            dlg.CheckFileExists = true;
            if (dlg.ShowDialog() == DialogResult.OK)
                return GetImageFromFile(dlg.FileName);
            else
                return null;
        }

        private void changeTextureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (document != null && lstTexturePicker.SelectedIndices.Count == 1)
            {
                Image img = AskUserForImageFile();
                if (img != null)
                {
                    // Replacing in place keeps the same index, so cubes that use it take the new
                    // image.
                    document.MapTextures[lstTexturePicker.SelectedIndices[0]] = img;
                    // The grid is not repainted because it shows no texture images.
                    UpdateGUI(true, true, false);
                }
            }
        }

        private void cmdCamera_Click(object sender, EventArgs e)
        {
            if (document != null)
            {
                // A null result is treated as cancelled, and the old camera stays.
                Camera cam = new CameraEditorDialog().ShowDialog(this, document.StartCam);
                if (cam != null)
                {
                    document.StartCam = cam;
                    // A full repaint moves the camera dot to its new place.
                    UpdateGUI(false, false, true);
                }
            }
        }

        private void cmdNudge_Click(object sender, EventArgs e)
        {
            if (document == null)
                return;

            // The sound plays even when no cube moves.
            sounder.Play();

            int dcx = document.Cubes.GetLength(0);
            int dcy = document.Cubes.GetLength(1);

            // The button that was pressed picks the direction. Each shift moves every cell one
            // step and drops the row or column pushed past the edge.
            if (sender.Equals(cmdNudgeNorth))
            {
                // nudge texture array contents north...
                for (int x = 0; x < dcx; x++)
                {
                    // The loop walks from the top down so that each cube moves before its source
                    // cell is overwritten.
                    for (int y = dcy - 1; y > 0; y--)
                    {
                        document.Cubes[x, y] = document.Cubes[x, y - 1];
                    }
                    // The vacated row 0 is emptied; the old top row has already been overwritten.
                    document.Cubes[x, 0] = null;
                }
            }
            else if (sender.Equals(cmdNudgeEast))
            {
                // nudge texture array contents east...
                for (int y = 0; y < dcy; y++)
                {
                    // Columns are walked from the right so that each source is read before it is
                    // overwritten.
                    for (int x = dcx - 1; x > 0; x--)
                    {
                        document.Cubes[x, y] = document.Cubes[x - 1, y];
                    }
                    document.Cubes[0, y] = null;
                }
            }
            else if (sender.Equals(cmdNudgeSouth))
            {
                // nudge texture array contents south...
                for (int x = 0; x < dcx; x++)
                {
                    // Going south, the source is one row above, so the loop runs upward from row
                    // 0.
                    for (int y = 0; y < dcy - 1; y++)
                    {
                        document.Cubes[x, y] = document.Cubes[x, y + 1];
                    }
                    // The top row is emptied after its contents move down.
                    document.Cubes[x, dcy - 1] = null;
                }
            }
            else if (sender.Equals(cmdNudgeWest))
            {
                // nudge texture array contents west...
                for (int y = 0; y < dcy; y++)
                {
                    // Going west, the source is one column to the right, so the loop runs from
                    // column 0.
                    for (int x = 0; x < dcx - 1; x++)
                    {
                        document.Cubes[x, y] = document.Cubes[x + 1, y];
                    }
                    document.Cubes[dcx - 1, y] = null;
                }
            }

            // every cube left has moved, so each takes the corner of the cell it now fills, as in DupeCube
            for (int x = 0; x < dcx; x++)
            {
                for (int y = 0; y < dcy; y++)
                {
                    if (document.Cubes[x, y] != null)
                        document.Cubes[x, y].SWBCorner = SWBFromGridPos(new Point(x, y));
                }
            }

            // cubeIndex is not changed, so the selection stays on the same cell, which may now
            // hold a different cube or none.
            UpdateGUI(false, true, true);

            // re-select currently selected cube
            CubeSelection = cubeIndex;
        }

        private void mnuAbout_Click(object sender, EventArgs e)
        {
            // Opens the About form as a modal dialog over this form.
            new frmAbout().ShowDialog(this);
        }
        #endregion
    }
}
