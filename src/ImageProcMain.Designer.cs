namespace DordeNex
{
    partial class ImageProcMain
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.btBrowser = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPixelNum = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btDeal = new System.Windows.Forms.Button();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.btChangeType = new System.Windows.Forms.Button();
            this.btRename = new System.Windows.Forms.Button();
            this.btPrepareCompress = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(322, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "选择需要批处理图片的目录：";
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(382, 19);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(704, 35);
            this.txtPath.TabIndex = 1;
            this.txtPath.Text = "D:\\Tmp";
            // 
            // btBrowser
            // 
            this.btBrowser.Location = new System.Drawing.Point(1143, 11);
            this.btBrowser.Name = "btBrowser";
            this.btBrowser.Size = new System.Drawing.Size(185, 71);
            this.btBrowser.TabIndex = 2;
            this.btBrowser.Text = "浏览…";
            this.btBrowser.UseVisualStyleBackColor = true;
            this.btBrowser.Click += new System.EventHandler(this.btBrowser_Click);
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(96, 106);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(874, 24);
            this.label2.TabIndex = 3;
            this.label2.Text = "图像宽度为此像素及以上的，按等比例二分之一压缩，直到符合在此像素范围内。";
            // 
            // txtPixelNum
            // 
            this.txtPixelNum.Location = new System.Drawing.Point(1000, 95);
            this.txtPixelNum.Name = "txtPixelNum";
            this.txtPixelNum.Size = new System.Drawing.Size(177, 35);
            this.txtPixelNum.TabIndex = 4;
            this.txtPixelNum.Text = "800";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(1184, 99);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 24);
            this.label3.TabIndex = 5;
            this.label3.Text = "像素";
            // 
            // btDeal
            // 
            this.btDeal.Location = new System.Drawing.Point(529, 152);
            this.btDeal.Name = "btDeal";
            this.btDeal.Size = new System.Drawing.Size(441, 73);
            this.btDeal.TabIndex = 6;
            this.btDeal.Text = "2.将.Old文件压缩后重命名原始名称";
            this.btDeal.UseVisualStyleBackColor = true;
            this.btDeal.Click += new System.EventHandler(this.btDeal_Click);
            // 
            // txtLog
            // 
            this.txtLog.Location = new System.Drawing.Point(31, 260);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(1100, 852);
            this.txtLog.TabIndex = 7;
            // 
            // btChangeType
            // 
            this.btChangeType.Location = new System.Drawing.Point(1170, 764);
            this.btChangeType.Name = "btChangeType";
            this.btChangeType.Size = new System.Drawing.Size(333, 105);
            this.btChangeType.TabIndex = 8;
            this.btChangeType.Text = ".Old转换为JPG格式";
            this.btChangeType.UseVisualStyleBackColor = true;
            this.btChangeType.Click += new System.EventHandler(this.btChangeType_Click);
            // 
            // btRename
            // 
            this.btRename.Location = new System.Drawing.Point(1170, 933);
            this.btRename.Name = "btRename";
            this.btRename.Size = new System.Drawing.Size(333, 103);
            this.btRename.TabIndex = 9;
            this.btRename.Text = "非JPG重命名为.Old";
            this.btRename.UseVisualStyleBackColor = true;
            this.btRename.Click += new System.EventHandler(this.btRename_Click);
            // 
            // btPrepareCompress
            // 
            this.btPrepareCompress.Location = new System.Drawing.Point(72, 152);
            this.btPrepareCompress.Name = "btPrepareCompress";
            this.btPrepareCompress.Size = new System.Drawing.Size(333, 73);
            this.btPrepareCompress.TabIndex = 9;
            this.btPrepareCompress.Text = "1.需要压缩的重命名为.Old";
            this.btPrepareCompress.UseVisualStyleBackColor = true;
            this.btPrepareCompress.Click += new System.EventHandler(this.btPrepareCompress_Click);
            // 
            // ImageProcMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1548, 1159);
            this.Controls.Add(this.btPrepareCompress);
            this.Controls.Add(this.btRename);
            this.Controls.Add(this.btChangeType);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.btDeal);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtPixelNum);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btBrowser);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.label1);
            this.Name = "ImageProcMain";
            this.Text = "图像大小批处理工具";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Button btBrowser;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPixelNum;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btDeal;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Button btChangeType;
        private System.Windows.Forms.Button btRename;
        private System.Windows.Forms.Button btPrepareCompress;
    }
}
