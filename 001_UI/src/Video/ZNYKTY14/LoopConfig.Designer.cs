namespace UI.Video.ZNYKTY14
{
    partial class LoopConfig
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panelVideo = new System.Windows.Forms.Panel();
            this.buttonSaveRegionConfig = new MaterialSkin.Controls.ButtonEx();
            this.SuspendLayout();
            // 
            // panelVideo
            // 
            this.panelVideo.BackColor = System.Drawing.Color.Transparent;
            this.panelVideo.Location = new System.Drawing.Point(1, 37);
            this.panelVideo.Name = "panelVideo";
            this.panelVideo.Size = new System.Drawing.Size(755, 483);
            this.panelVideo.TabIndex = 0;
            this.panelVideo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelVideo_MouseDown);
            this.panelVideo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelVideo_MouseMove);
            this.panelVideo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelVideo_MouseUp);
            // 
            // buttonSaveRegionConfig
            // 
            this.buttonSaveRegionConfig.Location = new System.Drawing.Point(818, 64);
            this.buttonSaveRegionConfig.Name = "buttonSaveRegionConfig";
            this.buttonSaveRegionConfig.Size = new System.Drawing.Size(75, 23);
            this.buttonSaveRegionConfig.TabIndex = 1;
            this.buttonSaveRegionConfig.Text = "保存识别区";
            this.buttonSaveRegionConfig.UseVisualStyleBackColor = true;
            this.buttonSaveRegionConfig.Click += new System.EventHandler(this.buttonSaveRegionConfig_Click);
            // 
            // LoopConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(988, 540);
            this.Controls.Add(this.buttonSaveRegionConfig);
            this.Controls.Add(this.panelVideo);
            this.MaximizeBox = false;
            this.Name = "LoopConfig";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "规则配置";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LoopConfig_FormClosed);
            this.Load += new System.EventHandler(this.LoopConfig_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelVideo;
        private MaterialSkin.Controls.ButtonEx buttonSaveRegionConfig;
    }
}
