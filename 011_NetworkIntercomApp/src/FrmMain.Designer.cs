using NetworkIntercomApp.Properties;
using sipdotnet;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NetworkIntercomApp
{
    public partial class FrmMain : System.Windows.Forms.Form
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.notifyIcon = new global::System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.ReStartToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.ExitToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon
            // 
            this.notifyIcon.BalloonTipText = "智慧停车对讲服务，要关闭对讲服务退出车牌识别软件或停止启用即可！";
            this.notifyIcon.ContextMenuStrip = this.contextMenuStrip;
            this.notifyIcon.Icon = ((global::System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "智慧停车对讲";
            this.notifyIcon.Visible = true;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.ReStartToolStripMenuItem,
            this.ExitToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new global::System.Drawing.Size(125, 48);
            // 
            // ReStartToolStripMenuItem
            // 
            this.ReStartToolStripMenuItem.Name = "ReStartToolStripMenuItem";
            this.ReStartToolStripMenuItem.Size = new global::System.Drawing.Size(124, 22);
            this.ReStartToolStripMenuItem.Text = "重启服务";
            this.ReStartToolStripMenuItem.Click += new global::System.EventHandler(this.ReStartToolStripMenuItem_Click);
            // 
            // ExitToolStripMenuItem
            // 
            this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            this.ExitToolStripMenuItem.Size = new global::System.Drawing.Size(124, 22);
            this.ExitToolStripMenuItem.Text = "退出服务";
            this.ExitToolStripMenuItem.Click += new global::System.EventHandler(this.ExitToolStripMenuItem_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::System.Drawing.Color.White;
            this.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
            this.ClientSize = new global::System.Drawing.Size(257, 182);
            this.DoubleBuffered = true;
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMain";
            this.Text = "智慧停车对讲";
            this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new global::System.EventHandler(this.FrmMain_Load);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
