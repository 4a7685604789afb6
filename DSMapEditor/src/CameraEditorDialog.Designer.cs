namespace DSMapEditor
{
    partial class CameraEditorDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblPosition;
        private System.Windows.Forms.Label lblLookAt;
        private System.Windows.Forms.NumericUpDown numPositionX;
        private System.Windows.Forms.NumericUpDown numPositionY;
        private System.Windows.Forms.NumericUpDown numPositionZ;
        private System.Windows.Forms.NumericUpDown numLookAtX;
        private System.Windows.Forms.NumericUpDown numLookAtY;
        private System.Windows.Forms.NumericUpDown numLookAtZ;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;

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
            this.lblPosition = new System.Windows.Forms.Label();
            this.lblLookAt = new System.Windows.Forms.Label();
            this.numPositionX = new System.Windows.Forms.NumericUpDown();
            this.numPositionY = new System.Windows.Forms.NumericUpDown();
            this.numPositionZ = new System.Windows.Forms.NumericUpDown();
            this.numLookAtX = new System.Windows.Forms.NumericUpDown();
            this.numLookAtY = new System.Windows.Forms.NumericUpDown();
            this.numLookAtZ = new System.Windows.Forms.NumericUpDown();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numPositionX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPositionY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPositionZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLookAtX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLookAtY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLookAtZ)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPosition
            // 
            this.lblPosition.AutoSize = true;
            this.lblPosition.Location = new System.Drawing.Point(12, 14);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.TabIndex = 0;
            this.lblPosition.Text = "Position";
            // 
            // lblLookAt
            // 
            this.lblLookAt.AutoSize = true;
            this.lblLookAt.Location = new System.Drawing.Point(12, 44);
            this.lblLookAt.Name = "lblLookAt";
            this.lblLookAt.TabIndex = 4;
            this.lblLookAt.Text = "Look at";
            // 
            // numPositionX
            // 
            this.numPositionX.DecimalPlaces = 2;
            this.numPositionX.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numPositionX.Location = new System.Drawing.Point(80, 12);
            this.numPositionX.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numPositionX.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numPositionX.Name = "numPositionX";
            this.numPositionX.Size = new System.Drawing.Size(55, 20);
            this.numPositionX.TabIndex = 1;
            // 
            // numPositionY
            // 
            this.numPositionY.DecimalPlaces = 2;
            this.numPositionY.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numPositionY.Location = new System.Drawing.Point(140, 12);
            this.numPositionY.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numPositionY.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numPositionY.Name = "numPositionY";
            this.numPositionY.Size = new System.Drawing.Size(55, 20);
            this.numPositionY.TabIndex = 2;
            // 
            // numPositionZ
            // 
            this.numPositionZ.DecimalPlaces = 2;
            this.numPositionZ.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numPositionZ.Location = new System.Drawing.Point(200, 12);
            this.numPositionZ.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numPositionZ.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numPositionZ.Name = "numPositionZ";
            this.numPositionZ.Size = new System.Drawing.Size(55, 20);
            this.numPositionZ.TabIndex = 3;
            // 
            // numLookAtX
            // 
            this.numLookAtX.DecimalPlaces = 2;
            this.numLookAtX.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numLookAtX.Location = new System.Drawing.Point(80, 42);
            this.numLookAtX.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numLookAtX.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numLookAtX.Name = "numLookAtX";
            this.numLookAtX.Size = new System.Drawing.Size(55, 20);
            this.numLookAtX.TabIndex = 5;
            // 
            // numLookAtY
            // 
            this.numLookAtY.DecimalPlaces = 2;
            this.numLookAtY.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numLookAtY.Location = new System.Drawing.Point(140, 42);
            this.numLookAtY.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numLookAtY.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numLookAtY.Name = "numLookAtY";
            this.numLookAtY.Size = new System.Drawing.Size(55, 20);
            this.numLookAtY.TabIndex = 6;
            // 
            // numLookAtZ
            // 
            this.numLookAtZ.DecimalPlaces = 2;
            this.numLookAtZ.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numLookAtZ.Location = new System.Drawing.Point(200, 42);
            this.numLookAtZ.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numLookAtZ.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numLookAtZ.Name = "numLookAtZ";
            this.numLookAtZ.Size = new System.Drawing.Size(55, 20);
            this.numLookAtZ.TabIndex = 7;
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(99, 76);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 8;
            this.cmdOK.Text = "OK";
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(180, 76);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 9;
            this.cmdCancel.Text = "Cancel";
            // 
            // CameraEditorDialog
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(267, 111);
            this.Controls.Add(this.lblPosition);
            this.Controls.Add(this.numPositionX);
            this.Controls.Add(this.numPositionY);
            this.Controls.Add(this.numPositionZ);
            this.Controls.Add(this.lblLookAt);
            this.Controls.Add(this.numLookAtX);
            this.Controls.Add(this.numLookAtY);
            this.Controls.Add(this.numLookAtZ);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CameraEditorDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Start camera";
            ((System.ComponentModel.ISupportInitialize)(this.numPositionX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPositionY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPositionZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLookAtX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLookAtY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLookAtZ)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
