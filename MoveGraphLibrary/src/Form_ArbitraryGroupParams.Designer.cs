namespace MoveGraphLibrary
{
    partial class Form_ArbitraryGroupParams
    {
        private System.ComponentModel.IContainer components = null;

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
            this.btnElementsFont = new System.Windows.Forms.Button();
            this.btnElementsColor = new System.Windows.Forms.Button();
            this.checkSpreadInside = new System.Windows.Forms.CheckBox();
            this.btnBackColor = new System.Windows.Forms.Button();
            this.btnTitleFont = new System.Windows.Forms.Button();
            this.btnTitleColor = new System.Windows.Forms.Button();
            this.btnFrameColor = new System.Windows.Forms.Button();
            this.checkShowFrame = new System.Windows.Forms.CheckBox();
            this.numericUD_Bottom = new System.Windows.Forms.NumericUpDown();
            this.numericUD_Right = new System.Windows.Forms.NumericUpDown();
            this.numericUD_Left = new System.Windows.Forms.NumericUpDown();
            this.numericUD_Top = new System.Windows.Forms.NumericUpDown();
            this.menuAnywhere = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miFont = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.numericUD_Bottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUD_Right)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUD_Left)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUD_Top)).BeginInit();
            this.menuAnywhere.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnElementsFont
            // 
            this.btnElementsFont.Image = global::MoveGraphLibrary.Properties.Resources.Font;
            this.btnElementsFont.Location = new System.Drawing.Point(230, 278);
            this.btnElementsFont.Name = "btnElementsFont";
            this.btnElementsFont.Size = new System.Drawing.Size(28, 28);
            this.btnElementsFont.TabIndex = 47;
            this.btnElementsFont.UseVisualStyleBackColor = true;
            this.btnElementsFont.Click += new System.EventHandler(this.Click_btnElementsFont);
            // 
            // btnElementsColor
            // 
            this.btnElementsColor.Image = global::MoveGraphLibrary.Properties.Resources.palette_;
            this.btnElementsColor.Location = new System.Drawing.Point(196, 278);
            this.btnElementsColor.Name = "btnElementsColor";
            this.btnElementsColor.Size = new System.Drawing.Size(28, 28);
            this.btnElementsColor.TabIndex = 46;
            this.btnElementsColor.UseVisualStyleBackColor = true;
            this.btnElementsColor.Click += new System.EventHandler(this.Click_btnElementsColor);
            // 
            // checkSpreadInside
            // 
            this.checkSpreadInside.AutoSize = true;
            this.checkSpreadInside.Location = new System.Drawing.Point(345, 70);
            this.checkSpreadInside.Name = "checkSpreadInside";
            this.checkSpreadInside.Size = new System.Drawing.Size(18, 17);
            this.checkSpreadInside.TabIndex = 45;
            this.checkSpreadInside.UseVisualStyleBackColor = true;
            this.checkSpreadInside.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MouseClick_checkSpreadInside);
            // 
            // btnBackColor
            // 
            this.btnBackColor.Image = global::MoveGraphLibrary.Properties.Resources.palette_;
            this.btnBackColor.Location = new System.Drawing.Point(292, 63);
            this.btnBackColor.Name = "btnBackColor";
            this.btnBackColor.Size = new System.Drawing.Size(28, 28);
            this.btnBackColor.TabIndex = 44;
            this.btnBackColor.UseVisualStyleBackColor = true;
            this.btnBackColor.Click += new System.EventHandler(this.Click_btnBackColor);
            // 
            // btnTitleFont
            // 
            this.btnTitleFont.Image = global::MoveGraphLibrary.Properties.Resources.Font;
            this.btnTitleFont.Location = new System.Drawing.Point(230, 244);
            this.btnTitleFont.Name = "btnTitleFont";
            this.btnTitleFont.Size = new System.Drawing.Size(28, 28);
            this.btnTitleFont.TabIndex = 43;
            this.btnTitleFont.UseVisualStyleBackColor = true;
            this.btnTitleFont.Click += new System.EventHandler(this.Click_btnTitleFont);
            // 
            // btnTitleColor
            // 
            this.btnTitleColor.Image = global::MoveGraphLibrary.Properties.Resources.palette_;
            this.btnTitleColor.Location = new System.Drawing.Point(196, 244);
            this.btnTitleColor.Name = "btnTitleColor";
            this.btnTitleColor.Size = new System.Drawing.Size(28, 28);
            this.btnTitleColor.TabIndex = 42;
            this.btnTitleColor.UseVisualStyleBackColor = true;
            this.btnTitleColor.Click += new System.EventHandler(this.Click_btnTitleColor);
            // 
            // btnFrameColor
            // 
            this.btnFrameColor.Image = global::MoveGraphLibrary.Properties.Resources.palette_;
            this.btnFrameColor.Location = new System.Drawing.Point(196, 210);
            this.btnFrameColor.Name = "btnFrameColor";
            this.btnFrameColor.Size = new System.Drawing.Size(28, 28);
            this.btnFrameColor.TabIndex = 41;
            this.btnFrameColor.UseVisualStyleBackColor = true;
            this.btnFrameColor.Click += new System.EventHandler(this.Click_btnFrameColor);
            // 
            // checkShowFrame
            // 
            this.checkShowFrame.AutoSize = true;
            this.checkShowFrame.Location = new System.Drawing.Point(73, 217);
            this.checkShowFrame.Name = "checkShowFrame";
            this.checkShowFrame.Size = new System.Drawing.Size(18, 17);
            this.checkShowFrame.TabIndex = 40;
            this.checkShowFrame.UseVisualStyleBackColor = true;
            this.checkShowFrame.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MouseClick_checkShowFrame);
            // 
            // numericUD_Bottom
            // 
            this.numericUD_Bottom.Location = new System.Drawing.Point(118, 155);
            this.numericUD_Bottom.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.numericUD_Bottom.Minimum = new decimal(new int[] { 6, 0, 0, 0 });
            this.numericUD_Bottom.Name = "numericUD_Bottom";
            this.numericUD_Bottom.Size = new System.Drawing.Size(46, 22);
            this.numericUD_Bottom.TabIndex = 39;
            this.numericUD_Bottom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUD_Bottom.Value = new decimal(new int[] { 6, 0, 0, 0 });
            this.numericUD_Bottom.ValueChanged += new System.EventHandler(this.ValueChanged_numericUD_Bottom);
            // 
            // numericUD_Right
            // 
            this.numericUD_Right.Location = new System.Drawing.Point(192, 123);
            this.numericUD_Right.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.numericUD_Right.Minimum = new decimal(new int[] { 6, 0, 0, 0 });
            this.numericUD_Right.Name = "numericUD_Right";
            this.numericUD_Right.Size = new System.Drawing.Size(46, 22);
            this.numericUD_Right.TabIndex = 38;
            this.numericUD_Right.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUD_Right.Value = new decimal(new int[] { 6, 0, 0, 0 });
            this.numericUD_Right.ValueChanged += new System.EventHandler(this.ValueChanged_numericUD_Right);
            // 
            // numericUD_Left
            // 
            this.numericUD_Left.Location = new System.Drawing.Point(72, 107);
            this.numericUD_Left.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.numericUD_Left.Minimum = new decimal(new int[] { 6, 0, 0, 0 });
            this.numericUD_Left.Name = "numericUD_Left";
            this.numericUD_Left.Size = new System.Drawing.Size(46, 22);
            this.numericUD_Left.TabIndex = 37;
            this.numericUD_Left.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUD_Left.Value = new decimal(new int[] { 6, 0, 0, 0 });
            this.numericUD_Left.ValueChanged += new System.EventHandler(this.ValueChanged_numericUD_Left);
            // 
            // numericUD_Top
            // 
            this.numericUD_Top.Location = new System.Drawing.Point(146, 75);
            this.numericUD_Top.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.numericUD_Top.Minimum = new decimal(new int[] { 6, 0, 0, 0 });
            this.numericUD_Top.Name = "numericUD_Top";
            this.numericUD_Top.Size = new System.Drawing.Size(46, 22);
            this.numericUD_Top.TabIndex = 36;
            this.numericUD_Top.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUD_Top.Value = new decimal(new int[] { 6, 0, 0, 0 });
            this.numericUD_Top.ValueChanged += new System.EventHandler(this.ValueChanged_numericUD_Top);
            // 
            // menuAnywhere
            // 
            this.menuAnywhere.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFont});
            this.menuAnywhere.Name = "menuAnywhere";
            this.menuAnywhere.Size = new System.Drawing.Size(153, 48);
            // 
            // miFont
            // 
            this.miFont.Name = "miFont";
            this.miFont.Size = new System.Drawing.Size(152, 22);
            this.miFont.Text = "Font...";
            this.miFont.Click += new System.EventHandler(this.Click_miFont);
            // 
            // Form_ArbitraryGroupParams
            // 
            this.ClientSize = new System.Drawing.Size(621, 442);
            this.Controls.Add(this.btnElementsFont);
            this.Controls.Add(this.btnElementsColor);
            this.Controls.Add(this.checkSpreadInside);
            this.Controls.Add(this.btnBackColor);
            this.Controls.Add(this.btnTitleFont);
            this.Controls.Add(this.btnTitleColor);
            this.Controls.Add(this.btnFrameColor);
            this.Controls.Add(this.checkShowFrame);
            this.Controls.Add(this.numericUD_Bottom);
            this.Controls.Add(this.numericUD_Right);
            this.Controls.Add(this.numericUD_Left);
            this.Controls.Add(this.numericUD_Top);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_ArbitraryGroupParams";
            this.ShowIcon = false;
            this.Text = "Parameters of the group";
            this.Load += new System.EventHandler(this.OnLoad);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.ContextMenuStripChanged += new System.EventHandler(this.OnContextMenuChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.numericUD_Bottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUD_Right)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUD_Left)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUD_Top)).EndInit();
            this.menuAnywhere.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnElementsFont;
        private System.Windows.Forms.Button btnElementsColor;
        private System.Windows.Forms.CheckBox checkSpreadInside;
        private System.Windows.Forms.Button btnBackColor;
        private System.Windows.Forms.Button btnTitleFont;
        private System.Windows.Forms.Button btnTitleColor;
        private System.Windows.Forms.Button btnFrameColor;
        private System.Windows.Forms.CheckBox checkShowFrame;
        private System.Windows.Forms.NumericUpDown numericUD_Bottom;
        private System.Windows.Forms.NumericUpDown numericUD_Right;
        private System.Windows.Forms.NumericUpDown numericUD_Left;
        private System.Windows.Forms.NumericUpDown numericUD_Top;
        private System.Windows.Forms.ContextMenuStrip menuAnywhere;
        private System.Windows.Forms.ToolStripMenuItem miFont;
    }
}
