namespace Steam_Notifier
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.txtChannelMessage1 = new System.Windows.Forms.TextBox();
            this.settingsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.txtChannelName = new System.Windows.Forms.TextBox();
            this.txtBotOAuth = new System.Windows.Forms.TextBox();
            this.lblBotUsername = new System.Windows.Forms.Label();
            this.lblBotOAuth = new System.Windows.Forms.Label();
            this.lblChannelName = new System.Windows.Forms.Label();
            this.lblChannelMessage1 = new System.Windows.Forms.Label();
            this.txtBotUsername = new System.Windows.Forms.TextBox();
            this.lblChannelMessage2 = new System.Windows.Forms.Label();
            this.txtChannelMessage2 = new System.Windows.Forms.TextBox();
            this.lblIgnoredGameIDs = new System.Windows.Forms.Label();
            this.txtIgnoredGameIDs = new System.Windows.Forms.TextBox();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.startToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startWithWindowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.retryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tmrPollRegistry = new System.Windows.Forms.Timer(this.components);
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsBindingSource)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.AutoSize = true;
            this.tlpMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.txtChannelMessage1, 1, 3);
            this.tlpMain.Controls.Add(this.txtChannelName, 1, 2);
            this.tlpMain.Controls.Add(this.txtBotOAuth, 1, 1);
            this.tlpMain.Controls.Add(this.lblBotUsername, 0, 0);
            this.tlpMain.Controls.Add(this.lblBotOAuth, 0, 1);
            this.tlpMain.Controls.Add(this.lblChannelName, 0, 2);
            this.tlpMain.Controls.Add(this.lblChannelMessage1, 0, 3);
            this.tlpMain.Controls.Add(this.txtBotUsername, 1, 0);
            this.tlpMain.Controls.Add(this.lblChannelMessage2, 0, 4);
            this.tlpMain.Controls.Add(this.txtChannelMessage2, 1, 4);
            this.tlpMain.Controls.Add(this.lblIgnoredGameIDs, 0, 5);
            this.tlpMain.Controls.Add(this.txtIgnoredGameIDs, 1, 5);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 6;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(462, 321);
            this.tlpMain.TabIndex = 0;
            // 
            // txtChannelMessage1
            // 
            this.txtChannelMessage1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtChannelMessage1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.settingsBindingSource, "ChannelMessage1", true));
            this.txtChannelMessage1.Location = new System.Drawing.Point(121, 90);
            this.txtChannelMessage1.Name = "txtChannelMessage1";
            this.txtChannelMessage1.Size = new System.Drawing.Size(338, 23);
            this.txtChannelMessage1.TabIndex = 7;
            this.txtChannelMessage1.TextChanged += new System.EventHandler(this.txtChannelMessage_TextChanged);
            // 
            // settingsBindingSource
            // 
            this.settingsBindingSource.DataSource = typeof(Steam_Notifier.Properties.Settings);
            // 
            // txtChannelName
            // 
            this.txtChannelName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtChannelName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.settingsBindingSource, "ChannelName", true));
            this.txtChannelName.Location = new System.Drawing.Point(121, 61);
            this.txtChannelName.Name = "txtChannelName";
            this.txtChannelName.Size = new System.Drawing.Size(338, 23);
            this.txtChannelName.TabIndex = 6;
            this.txtChannelName.TextChanged += new System.EventHandler(this.txtChannelName_TextChanged);
            // 
            // txtBotOAuth
            // 
            this.txtBotOAuth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBotOAuth.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.settingsBindingSource, "BotOAuth", true));
            this.txtBotOAuth.Location = new System.Drawing.Point(121, 32);
            this.txtBotOAuth.Name = "txtBotOAuth";
            this.txtBotOAuth.PasswordChar = '*';
            this.txtBotOAuth.Size = new System.Drawing.Size(338, 23);
            this.txtBotOAuth.TabIndex = 5;
            this.txtBotOAuth.TextChanged += new System.EventHandler(this.txtBotOAuth_TextChanged);
            // 
            // lblBotUsername
            // 
            this.lblBotUsername.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBotUsername.AutoSize = true;
            this.lblBotUsername.Location = new System.Drawing.Point(3, 7);
            this.lblBotUsername.Name = "lblBotUsername";
            this.lblBotUsername.Size = new System.Drawing.Size(112, 15);
            this.lblBotUsername.TabIndex = 0;
            this.lblBotUsername.Text = "Bot Username:";
            // 
            // lblBotOAuth
            // 
            this.lblBotOAuth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBotOAuth.AutoSize = true;
            this.lblBotOAuth.Location = new System.Drawing.Point(3, 36);
            this.lblBotOAuth.Name = "lblBotOAuth";
            this.lblBotOAuth.Size = new System.Drawing.Size(112, 15);
            this.lblBotOAuth.TabIndex = 1;
            this.lblBotOAuth.Text = "Bot OAuth:";
            // 
            // lblChannelName
            // 
            this.lblChannelName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblChannelName.AutoSize = true;
            this.lblChannelName.Location = new System.Drawing.Point(3, 65);
            this.lblChannelName.Name = "lblChannelName";
            this.lblChannelName.Size = new System.Drawing.Size(112, 15);
            this.lblChannelName.TabIndex = 2;
            this.lblChannelName.Text = "Channel Name:";
            // 
            // lblChannelMessage1
            // 
            this.lblChannelMessage1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblChannelMessage1.AutoSize = true;
            this.lblChannelMessage1.Location = new System.Drawing.Point(3, 94);
            this.lblChannelMessage1.Name = "lblChannelMessage1";
            this.lblChannelMessage1.Size = new System.Drawing.Size(112, 15);
            this.lblChannelMessage1.TabIndex = 3;
            this.lblChannelMessage1.Text = "Channel Message 1:";
            // 
            // txtBotUsername
            // 
            this.txtBotUsername.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBotUsername.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.settingsBindingSource, "BotUsername", true));
            this.txtBotUsername.Location = new System.Drawing.Point(121, 3);
            this.txtBotUsername.Name = "txtBotUsername";
            this.txtBotUsername.Size = new System.Drawing.Size(338, 23);
            this.txtBotUsername.TabIndex = 4;
            this.txtBotUsername.TextChanged += new System.EventHandler(this.txtBotUsername_TextChanged);
            // 
            // lblChannelMessage2
            // 
            this.lblChannelMessage2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblChannelMessage2.AutoSize = true;
            this.lblChannelMessage2.Location = new System.Drawing.Point(3, 123);
            this.lblChannelMessage2.Name = "lblChannelMessage2";
            this.lblChannelMessage2.Size = new System.Drawing.Size(112, 15);
            this.lblChannelMessage2.TabIndex = 8;
            this.lblChannelMessage2.Text = "Channel Message 2:";
            // 
            // txtChannelMessage2
            // 
            this.txtChannelMessage2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtChannelMessage2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.settingsBindingSource, "ChannelMessage2", true));
            this.txtChannelMessage2.Location = new System.Drawing.Point(121, 119);
            this.txtChannelMessage2.Name = "txtChannelMessage2";
            this.txtChannelMessage2.Size = new System.Drawing.Size(338, 23);
            this.txtChannelMessage2.TabIndex = 9;
            this.txtChannelMessage2.TextChanged += new System.EventHandler(this.txtChannelMessage2_TextChanged);
            // 
            // lblIgnoredGameIDs
            // 
            this.lblIgnoredGameIDs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblIgnoredGameIDs.AutoSize = true;
            this.lblIgnoredGameIDs.Location = new System.Drawing.Point(3, 145);
            this.lblIgnoredGameIDs.Name = "lblIgnoredGameIDs";
            this.lblIgnoredGameIDs.Size = new System.Drawing.Size(112, 30);
            this.lblIgnoredGameIDs.TabIndex = 10;
            this.lblIgnoredGameIDs.Text = "Ignored Game IDs\r\n(one ID# per line)";
            // 
            // txtIgnoredGameIDs
            // 
            this.txtIgnoredGameIDs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtIgnoredGameIDs.Location = new System.Drawing.Point(121, 148);
            this.txtIgnoredGameIDs.Multiline = true;
            this.txtIgnoredGameIDs.Name = "txtIgnoredGameIDs";
            this.txtIgnoredGameIDs.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtIgnoredGameIDs.Size = new System.Drawing.Size(338, 170);
            this.txtIgnoredGameIDs.TabIndex = 11;
            this.txtIgnoredGameIDs.TextChanged += new System.EventHandler(this.txtIgnoredGameIDs_TextChanged);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "Steam Notifier";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startToolStripMenuItem,
            this.startWithWindowsToolStripMenuItem,
            this.configurationToolStripMenuItem,
            this.toolStripMenuItem2,
            this.retryToolStripMenuItem,
            this.toolStripMenuItem1,
            this.exitToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(179, 126);
            // 
            // startToolStripMenuItem
            // 
            this.startToolStripMenuItem.Name = "startToolStripMenuItem";
            this.startToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.startToolStripMenuItem.Text = "Monitor Steam";
            this.startToolStripMenuItem.Click += new System.EventHandler(this.startToolStripMenuItem_Click);
            // 
            // startWithWindowsToolStripMenuItem
            // 
            this.startWithWindowsToolStripMenuItem.Name = "startWithWindowsToolStripMenuItem";
            this.startWithWindowsToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.startWithWindowsToolStripMenuItem.Text = "Start With Windows";
            this.startWithWindowsToolStripMenuItem.Click += new System.EventHandler(this.startWithWindowsToolStripMenuItem_Click);
            // 
            // configurationToolStripMenuItem
            // 
            this.configurationToolStripMenuItem.Name = "configurationToolStripMenuItem";
            this.configurationToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.configurationToolStripMenuItem.Text = "Configuration";
            this.configurationToolStripMenuItem.Click += new System.EventHandler(this.configurationToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(175, 6);
            // 
            // retryToolStripMenuItem
            // 
            this.retryToolStripMenuItem.Name = "retryToolStripMenuItem";
            this.retryToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.retryToolStripMenuItem.Text = "Retry";
            this.retryToolStripMenuItem.Click += new System.EventHandler(this.retryToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(175, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 1;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // tmrPollRegistry
            // 
            this.tmrPollRegistry.Interval = 1000;
            this.tmrPollRegistry.Tick += new System.EventHandler(this.tmrPollRegistry_Tick);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(462, 321);
            this.Controls.Add(this.tlpMain);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Size", this.settingsBindingSource, "WindowSize", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.Text = "Steam Notifier - Configuration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.ResizeEnd += new System.EventHandler(this.frmMain_ResizeEnd);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsBindingSource)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TextBox txtChannelMessage1;
        private System.Windows.Forms.TextBox txtChannelName;
        private System.Windows.Forms.TextBox txtBotOAuth;
        private System.Windows.Forms.Label lblBotUsername;
        private System.Windows.Forms.Label lblBotOAuth;
        private System.Windows.Forms.Label lblChannelName;
        private System.Windows.Forms.Label lblChannelMessage1;
        private System.Windows.Forms.TextBox txtBotUsername;
        private System.Windows.Forms.BindingSource settingsBindingSource;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem startToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.Timer tmrPollRegistry;
        private System.Windows.Forms.ToolStripMenuItem startWithWindowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem retryToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.Label lblChannelMessage2;
        private System.Windows.Forms.TextBox txtChannelMessage2;
        private System.Windows.Forms.Label lblIgnoredGameIDs;
        private System.Windows.Forms.TextBox txtIgnoredGameIDs;
    }
}
