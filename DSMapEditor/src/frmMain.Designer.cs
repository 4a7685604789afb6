namespace DSMapEditor
{
    partial class frmMain
    {
        private System.Windows.Forms.PictureBox picMapGrid;
        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem mnuAbout;
        private System.Windows.Forms.ListView lstTexturePicker;
        private System.Windows.Forms.ImageList imgTextures;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuFileNew;
        private System.Windows.Forms.ToolStripMenuItem mnuFileLoad;
        private System.Windows.Forms.ToolStripMenuItem mnuFileSave;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statlblMouse;
        private System.Windows.Forms.ContextMenuStrip cmuTextures;
        private System.Windows.Forms.ToolStripMenuItem addTextureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteTextureToolStripMenuItem;
        private System.Windows.Forms.PictureBox picTexCeiling;
        private System.Windows.Forms.PictureBox picTexNorth;
        private System.Windows.Forms.PictureBox picTexFloor;
        private System.Windows.Forms.PictureBox picTexEast;
        private System.Windows.Forms.PictureBox picTexSouth;
        private System.Windows.Forms.PictureBox picTexWest;
        private System.Windows.Forms.ToolTip ttipHint;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripMenuItem changeTextureToolStripMenuItem;
        private System.Windows.Forms.Button cmdCamera;
        private System.Windows.Forms.VScrollBar scrGridZ;
        private System.Windows.Forms.HScrollBar scrGridX;
        private System.Windows.Forms.Button cmdNudgeSouth;
        private System.Windows.Forms.Button cmdNudgeEast;
        private System.Windows.Forms.Button cmdNudgeNorth;
        private System.Windows.Forms.Button cmdNudgeWest;
        private System.Windows.Forms.Panel panel2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.picMapGrid = new System.Windows.Forms.PictureBox();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileLoad = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.lstTexturePicker = new System.Windows.Forms.ListView();
            this.cmuTextures = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addTextureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeTextureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteTextureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imgTextures = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statlblMouse = new System.Windows.Forms.ToolStripStatusLabel();
            this.picTexCeiling = new System.Windows.Forms.PictureBox();
            this.picTexNorth = new System.Windows.Forms.PictureBox();
            this.picTexFloor = new System.Windows.Forms.PictureBox();
            this.picTexEast = new System.Windows.Forms.PictureBox();
            this.picTexSouth = new System.Windows.Forms.PictureBox();
            this.picTexWest = new System.Windows.Forms.PictureBox();
            this.ttipHint = new System.Windows.Forms.ToolTip(this.components);
            this.cmdNudgeSouth = new System.Windows.Forms.Button();
            this.cmdNudgeEast = new System.Windows.Forms.Button();
            this.cmdNudgeNorth = new System.Windows.Forms.Button();
            this.cmdNudgeWest = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmdCamera = new System.Windows.Forms.Button();
            this.scrGridZ = new System.Windows.Forms.VScrollBar();
            this.scrGridX = new System.Windows.Forms.HScrollBar();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.picMapGrid)).BeginInit();
            this.mnuMain.SuspendLayout();
            this.cmuTextures.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTexCeiling)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTexNorth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTexFloor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTexEast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTexSouth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTexWest)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // picMapGrid
            // 
            this.picMapGrid.BackColor = System.Drawing.Color.White;
            this.picMapGrid.Location = new System.Drawing.Point(268, 37);
            this.picMapGrid.Name = "picMapGrid";
            this.picMapGrid.Size = new System.Drawing.Size(500, 500);
            this.picMapGrid.TabIndex = 0;
            this.picMapGrid.TabStop = false;
            this.picMapGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picMapGrid_MouseMove);
            this.picMapGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.picMapGrid_Paint);
            this.picMapGrid.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.picMapGrid_MouseDoubleClick);
            this.picMapGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picMapGrid_MouseUp);
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuAbout});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(796, 24);
            this.mnuMain.TabIndex = 3;
            this.mnuMain.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileNew,
            this.mnuFileLoad,
            this.mnuFileSave});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Text = "File";
            // 
            // mnuFileNew
            // 
            this.mnuFileNew.Name = "mnuFileNew";
            this.mnuFileNew.Text = "New";
            this.mnuFileNew.Click += new System.EventHandler(this.mnuFileNew_Click);
            // 
            // mnuFileLoad
            // 
            this.mnuFileLoad.Name = "mnuFileLoad";
            this.mnuFileLoad.Text = "Load";
            this.mnuFileLoad.Click += new System.EventHandler(this.mnuFileLoad_Click);
            // 
            // mnuFileSave
            // 
            this.mnuFileSave.Name = "mnuFileSave";
            this.mnuFileSave.Text = "Save";
            this.mnuFileSave.Click += new System.EventHandler(this.mnuFileSave_Click);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Text = "About";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // lstTexturePicker
            // 
            this.lstTexturePicker.AllowDrop = true;
            this.lstTexturePicker.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstTexturePicker.ContextMenuStrip = this.cmuTextures;
            this.lstTexturePicker.LargeImageList = this.imgTextures;
            this.lstTexturePicker.Location = new System.Drawing.Point(12, 37);
            this.lstTexturePicker.MultiSelect = false;
            this.lstTexturePicker.Name = "lstTexturePicker";
            this.lstTexturePicker.ShowGroups = false;
            this.lstTexturePicker.Size = new System.Drawing.Size(123, 522);
            this.lstTexturePicker.TabIndex = 4;
            this.lstTexturePicker.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lstTexturePicker_ItemDrag);
            // 
            // cmuTextures
            // 
            this.cmuTextures.Enabled = true;
            this.cmuTextures.GripMargin = new System.Windows.Forms.Padding(2);
            this.cmuTextures.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addTextureToolStripMenuItem,
            this.changeTextureToolStripMenuItem,
            this.deleteTextureToolStripMenuItem});
            this.cmuTextures.Location = new System.Drawing.Point(24, 89);
            this.cmuTextures.Name = "cmuTextures";
            this.cmuTextures.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmuTextures.Size = new System.Drawing.Size(153, 89);
            // 
            // addTextureToolStripMenuItem
            // 
            this.addTextureToolStripMenuItem.Name = "addTextureToolStripMenuItem";
            this.addTextureToolStripMenuItem.Text = "Add Texture";
            this.addTextureToolStripMenuItem.Click += new System.EventHandler(this.addTextureToolStripMenuItem_Click);
            // 
            // changeTextureToolStripMenuItem
            // 
            this.changeTextureToolStripMenuItem.Name = "changeTextureToolStripMenuItem";
            this.changeTextureToolStripMenuItem.Text = "Change Texture";
            this.changeTextureToolStripMenuItem.Click += new System.EventHandler(this.changeTextureToolStripMenuItem_Click);
            // 
            // deleteTextureToolStripMenuItem
            // 
            this.deleteTextureToolStripMenuItem.Name = "deleteTextureToolStripMenuItem";
            this.deleteTextureToolStripMenuItem.Text = "Delete Texture";
            this.deleteTextureToolStripMenuItem.Click += new System.EventHandler(this.deleteTextureToolStripMenuItem_Click);
            // 
            // imgTextures
            // 
            this.imgTextures.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgTextures.ImageSize = new System.Drawing.Size(64, 64);
            this.imgTextures.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statlblMouse});
            this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
            this.statusStrip1.Location = new System.Drawing.Point(0, 565);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(796, 23);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statlblMouse
            // 
            this.statlblMouse.Name = "statlblMouse";
            // 
            // picTexCeiling
            // 
            this.picTexCeiling.BackColor = System.Drawing.Color.Black;
            this.picTexCeiling.Location = new System.Drawing.Point(40, 3);
            this.picTexCeiling.Name = "picTexCeiling";
            this.picTexCeiling.Size = new System.Drawing.Size(40, 30);
            this.picTexCeiling.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTexCeiling.TabIndex = 6;
            this.picTexCeiling.TabStop = false;
            this.picTexCeiling.Tag = "C";
            this.ttipHint.SetToolTip(this.picTexCeiling, "CEILING");
            this.picTexCeiling.Paint += new System.Windows.Forms.PaintEventHandler(this.picTexures_Paint);
            this.picTexCeiling.DragDrop += new System.Windows.Forms.DragEventHandler(this.picTextures_DragDrop);
            this.picTexCeiling.DragEnter += new System.Windows.Forms.DragEventHandler(this.picTextures_DragEnter);
            this.picTexCeiling.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picTextures_MouseUp);
            // 
            // picTexNorth
            // 
            this.picTexNorth.BackColor = System.Drawing.Color.Black;
            this.picTexNorth.Location = new System.Drawing.Point(40, 39);
            this.picTexNorth.Name = "picTexNorth";
            this.picTexNorth.Size = new System.Drawing.Size(40, 40);
            this.picTexNorth.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTexNorth.TabIndex = 7;
            this.picTexNorth.TabStop = false;
            this.picTexNorth.Tag = "N";
            this.ttipHint.SetToolTip(this.picTexNorth, "NORTH");
            this.picTexNorth.Paint += new System.Windows.Forms.PaintEventHandler(this.picTexures_Paint);
            this.picTexNorth.DragDrop += new System.Windows.Forms.DragEventHandler(this.picTextures_DragDrop);
            this.picTexNorth.DragEnter += new System.Windows.Forms.DragEventHandler(this.picTextures_DragEnter);
            this.picTexNorth.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picTextures_MouseUp);
            // 
            // picTexFloor
            // 
            this.picTexFloor.BackColor = System.Drawing.Color.Black;
            this.picTexFloor.Location = new System.Drawing.Point(40, 85);
            this.picTexFloor.Name = "picTexFloor";
            this.picTexFloor.Size = new System.Drawing.Size(40, 30);
            this.picTexFloor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTexFloor.TabIndex = 8;
            this.picTexFloor.TabStop = false;
            this.picTexFloor.Tag = "F";
            this.ttipHint.SetToolTip(this.picTexFloor, "FLOOR");
            this.picTexFloor.Paint += new System.Windows.Forms.PaintEventHandler(this.picTexures_Paint);
            this.picTexFloor.DragDrop += new System.Windows.Forms.DragEventHandler(this.picTextures_DragDrop);
            this.picTexFloor.DragEnter += new System.Windows.Forms.DragEventHandler(this.picTextures_DragEnter);
            this.picTexFloor.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picTextures_MouseUp);
            // 
            // picTexEast
            // 
            this.picTexEast.BackColor = System.Drawing.Color.Black;
            this.picTexEast.Location = new System.Drawing.Point(86, 39);
            this.picTexEast.Name = "picTexEast";
            this.picTexEast.Size = new System.Drawing.Size(30, 40);
            this.picTexEast.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTexEast.TabIndex = 9;
            this.picTexEast.TabStop = false;
            this.picTexEast.Tag = "E";
            this.ttipHint.SetToolTip(this.picTexEast, "EAST");
            this.picTexEast.Paint += new System.Windows.Forms.PaintEventHandler(this.picTexures_Paint);
            this.picTexEast.DragDrop += new System.Windows.Forms.DragEventHandler(this.picTextures_DragDrop);
            this.picTexEast.DragEnter += new System.Windows.Forms.DragEventHandler(this.picTextures_DragEnter);
            this.picTexEast.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picTextures_MouseUp);
            // 
            // picTexSouth
            // 
            this.picTexSouth.BackColor = System.Drawing.Color.Black;
            this.picTexSouth.Location = new System.Drawing.Point(40, 121);
            this.picTexSouth.Name = "picTexSouth";
            this.picTexSouth.Size = new System.Drawing.Size(40, 40);
            this.picTexSouth.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTexSouth.TabIndex = 10;
            this.picTexSouth.TabStop = false;
            this.picTexSouth.Tag = "S";
            this.ttipHint.SetToolTip(this.picTexSouth, "SOUTH");
            this.picTexSouth.Paint += new System.Windows.Forms.PaintEventHandler(this.picTexures_Paint);
            this.picTexSouth.DragDrop += new System.Windows.Forms.DragEventHandler(this.picTextures_DragDrop);
            this.picTexSouth.DragEnter += new System.Windows.Forms.DragEventHandler(this.picTextures_DragEnter);
            this.picTexSouth.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picTextures_MouseUp);
            // 
            // picTexWest
            // 
            this.picTexWest.BackColor = System.Drawing.Color.Black;
            this.picTexWest.Location = new System.Drawing.Point(4, 39);
            this.picTexWest.Name = "picTexWest";
            this.picTexWest.Size = new System.Drawing.Size(30, 40);
            this.picTexWest.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTexWest.TabIndex = 11;
            this.picTexWest.TabStop = false;
            this.picTexWest.Tag = "W";
            this.ttipHint.SetToolTip(this.picTexWest, "WEST");
            this.picTexWest.Paint += new System.Windows.Forms.PaintEventHandler(this.picTexures_Paint);
            this.picTexWest.DragDrop += new System.Windows.Forms.DragEventHandler(this.picTextures_DragDrop);
            this.picTexWest.DragEnter += new System.Windows.Forms.DragEventHandler(this.picTextures_DragEnter);
            this.picTexWest.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picTextures_MouseUp);
            // 
            // cmdNudgeSouth
            // 
            this.cmdNudgeSouth.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdNudgeSouth.Image = ((System.Drawing.Image)(resources.GetObject("cmdNudgeSouth.Image")));
            this.cmdNudgeSouth.Location = new System.Drawing.Point(18, 35);
            this.cmdNudgeSouth.Name = "cmdNudgeSouth";
            this.cmdNudgeSouth.Size = new System.Drawing.Size(18, 18);
            this.cmdNudgeSouth.TabIndex = 15;
            this.ttipHint.SetToolTip(this.cmdNudgeSouth, "Nudge south");
            this.cmdNudgeSouth.Click += new System.EventHandler(this.cmdNudge_Click);
            // 
            // cmdNudgeEast
            // 
            this.cmdNudgeEast.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdNudgeEast.Image = ((System.Drawing.Image)(resources.GetObject("cmdNudgeEast.Image")));
            this.cmdNudgeEast.Location = new System.Drawing.Point(33, 19);
            this.cmdNudgeEast.Name = "cmdNudgeEast";
            this.cmdNudgeEast.Size = new System.Drawing.Size(18, 18);
            this.cmdNudgeEast.TabIndex = 16;
            this.ttipHint.SetToolTip(this.cmdNudgeEast, "Nudge east");
            this.cmdNudgeEast.Click += new System.EventHandler(this.cmdNudge_Click);
            // 
            // cmdNudgeNorth
            // 
            this.cmdNudgeNorth.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdNudgeNorth.Image = ((System.Drawing.Image)(resources.GetObject("cmdNudgeNorth.Image")));
            this.cmdNudgeNorth.Location = new System.Drawing.Point(18, 3);
            this.cmdNudgeNorth.Name = "cmdNudgeNorth";
            this.cmdNudgeNorth.Size = new System.Drawing.Size(18, 18);
            this.cmdNudgeNorth.TabIndex = 17;
            this.ttipHint.SetToolTip(this.cmdNudgeNorth, "Nudge north");
            this.cmdNudgeNorth.Click += new System.EventHandler(this.cmdNudge_Click);
            // 
            // cmdNudgeWest
            // 
            this.cmdNudgeWest.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdNudgeWest.Image = ((System.Drawing.Image)(resources.GetObject("cmdNudgeWest.Image")));
            this.cmdNudgeWest.Location = new System.Drawing.Point(3, 19);
            this.cmdNudgeWest.Name = "cmdNudgeWest";
            this.cmdNudgeWest.Size = new System.Drawing.Size(18, 18);
            this.cmdNudgeWest.TabIndex = 18;
            this.ttipHint.SetToolTip(this.cmdNudgeWest, "Nudge west");
            this.cmdNudgeWest.Click += new System.EventHandler(this.cmdNudge_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmdCamera);
            this.panel1.Controls.Add(this.picTexCeiling);
            this.panel1.Controls.Add(this.picTexEast);
            this.panel1.Controls.Add(this.picTexFloor);
            this.panel1.Controls.Add(this.picTexNorth);
            this.panel1.Controls.Add(this.picTexWest);
            this.panel1.Controls.Add(this.picTexSouth);
            this.panel1.Location = new System.Drawing.Point(142, 205);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(120, 167);
            this.panel1.TabIndex = 12;
            // 
            // cmdCamera
            // 
            this.cmdCamera.Image = ((System.Drawing.Image)(resources.GetObject("cmdCamera.Image")));
            this.cmdCamera.Location = new System.Drawing.Point(91, 136);
            this.cmdCamera.Name = "cmdCamera";
            this.cmdCamera.Size = new System.Drawing.Size(25, 25);
            this.cmdCamera.TabIndex = 12;
            this.cmdCamera.Click += new System.EventHandler(this.cmdCamera_Click);
            // 
            // scrGridZ
            // 
            this.scrGridZ.LargeChange = 1;
            this.scrGridZ.Location = new System.Drawing.Point(771, 37);
            this.scrGridZ.Maximum = 0;
            this.scrGridZ.Name = "scrGridZ";
            this.scrGridZ.Size = new System.Drawing.Size(19, 499);
            this.scrGridZ.TabIndex = 13;
            this.scrGridZ.ValueChanged += new System.EventHandler(this.scrGrid_ValueChanged);
            // 
            // scrGridX
            // 
            this.scrGridX.LargeChange = 1;
            this.scrGridX.Location = new System.Drawing.Point(268, 540);
            this.scrGridX.Maximum = 0;
            this.scrGridX.Name = "scrGridX";
            this.scrGridX.Size = new System.Drawing.Size(500, 19);
            this.scrGridX.TabIndex = 14;
            this.scrGridX.ValueChanged += new System.EventHandler(this.scrGrid_ValueChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cmdNudgeWest);
            this.panel2.Controls.Add(this.cmdNudgeEast);
            this.panel2.Controls.Add(this.cmdNudgeNorth);
            this.panel2.Controls.Add(this.cmdNudgeSouth);
            this.panel2.Location = new System.Drawing.Point(207, 37);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(55, 57);
            this.panel2.TabIndex = 19;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(796, 588);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.scrGridX);
            this.Controls.Add(this.scrGridZ);
            this.Controls.Add(this.lstTexturePicker);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.picMapGrid);
            this.Controls.Add(this.mnuMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MainMenuStrip = this.mnuMain;
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DoomSharp Map Editor";
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picMapGrid)).EndInit();
            this.mnuMain.ResumeLayout(false);
            this.cmuTextures.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picTexCeiling)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTexNorth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTexFloor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTexEast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTexSouth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTexWest)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
