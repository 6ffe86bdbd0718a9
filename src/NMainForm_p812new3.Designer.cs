namespace TALBETO
{
    partial class NMainForm_p812new3
    {
        /// <summary>
        /// 設計工具所需之變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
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
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.FileFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.metroTextBox5 = new MetroFramework.Controls.MetroTextBox();
            this.metroTextBox1 = new MetroFramework.Controls.MetroTextBox();
            this.metroTextBox7 = new MetroFramework.Controls.MetroTextBox();
            this.metroTextBox8 = new MetroFramework.Controls.MetroTextBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.newlblone = new System.Windows.Forms.Label();
            this.TXTID = new System.Windows.Forms.Label();
            this.RXTID = new System.Windows.Forms.Label();
            this.RXTID2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbrelay = new System.Windows.Forms.ComboBox();
            this.Keybtn = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.SelComPort = new System.Windows.Forms.ComboBox();
            this.metroComboBox1 = new MetroFramework.Controls.MetroComboBox();
            this.metroComboBox2 = new MetroFramework.Controls.MetroComboBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.metroTrackBar1 = new MetroFramework.Controls.MetroTrackBar();
            this.txtnote = new System.Windows.Forms.TextBox();
            this.metroButton3 = new MetroFramework.Controls.MetroButton();
            this.button1 = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.dataGridView3 = new System.Windows.Forms.DataGridView();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.metroTrackBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileFToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(940, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // FileFToolStripMenuItem
            // 
            this.FileFToolStripMenuItem.Name = "FileFToolStripMenuItem";
            this.FileFToolStripMenuItem.Size = new System.Drawing.Size(116, 20);
            this.FileFToolStripMenuItem.Text = "File(&F)";
            this.FileFToolStripMenuItem.Click += new System.EventHandler(this.FileFToolStripMenuItem_Click);
            // 
            // metroTextBox5
            // 
            this.metroTextBox5.Location = new System.Drawing.Point(20, 100);
            this.metroTextBox5.Name = "metroTextBox5";
            this.metroTextBox5.Size = new System.Drawing.Size(260, 23);
            this.metroTextBox5.TabIndex = 1;
            this.metroTextBox5.Click += new System.EventHandler(this.metroTextBox5_Click);
            // 
            // metroTextBox1
            // 
            this.metroTextBox1.Location = new System.Drawing.Point(20, 140);
            this.metroTextBox1.Name = "metroTextBox1";
            this.metroTextBox1.Size = new System.Drawing.Size(260, 23);
            this.metroTextBox1.TabIndex = 2;
            this.metroTextBox1.Click += new System.EventHandler(this.metroTextBox1_Click);
            // 
            // metroTextBox7
            // 
            this.metroTextBox7.Enabled = false;
            this.metroTextBox7.Location = new System.Drawing.Point(20, 180);
            this.metroTextBox7.Name = "metroTextBox7";
            this.metroTextBox7.Size = new System.Drawing.Size(260, 23);
            this.metroTextBox7.TabIndex = 3;
            this.metroTextBox7.Click += new System.EventHandler(this.metroTextBox7_Click);
            // 
            // metroTextBox8
            // 
            this.metroTextBox8.Enabled = false;
            this.metroTextBox8.Location = new System.Drawing.Point(20, 220);
            this.metroTextBox8.Name = "metroTextBox8";
            this.metroTextBox8.Size = new System.Drawing.Size(260, 23);
            this.metroTextBox8.TabIndex = 4;
            this.metroTextBox8.Click += new System.EventHandler(this.metroTextBox8_Click);
            // 
            // newlblone
            // 
            this.newlblone.AutoSize = true;
            this.newlblone.ForeColor = System.Drawing.Color.Red;
            this.newlblone.Location = new System.Drawing.Point(20, 260);
            this.newlblone.Name = "newlblone";
            this.newlblone.Size = new System.Drawing.Size(320, 15);
            // 
            // TXTID
            // 
            this.TXTID.AutoSize = true;
            this.TXTID.Location = new System.Drawing.Point(290, 144);
            this.TXTID.Name = "TXTID";
            this.TXTID.Size = new System.Drawing.Size(40, 15);
            this.TXTID.Text = "0";
            // 
            // RXTID
            // 
            this.RXTID.AutoSize = true;
            this.RXTID.Location = new System.Drawing.Point(290, 184);
            this.RXTID.Name = "RXTID";
            this.RXTID.Size = new System.Drawing.Size(40, 15);
            this.RXTID.Text = "0";
            // 
            // RXTID2
            // 
            this.RXTID2.AutoSize = true;
            this.RXTID2.Location = new System.Drawing.Point(290, 224);
            this.RXTID2.Name = "RXTID2";
            this.RXTID2.Size = new System.Drawing.Size(40, 15);
            this.RXTID2.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(530, 220);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 15);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(640, 220);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(100, 15);
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "檢查更新";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // cmbrelay
            // 
            this.cmbrelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbrelay.FormattingEnabled = true;
            this.cmbrelay.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.cmbrelay.Location = new System.Drawing.Point(360, 100);
            this.cmbrelay.Name = "cmbrelay";
            this.cmbrelay.Size = new System.Drawing.Size(150, 23);
            this.cmbrelay.TabIndex = 5;
            this.cmbrelay.SelectedIndex = 0;
            // 
            // Keybtn
            // 
            this.Keybtn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Keybtn.FormattingEnabled = true;
            this.Keybtn.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.Keybtn.Location = new System.Drawing.Point(360, 140);
            this.Keybtn.Name = "Keybtn";
            this.Keybtn.Size = new System.Drawing.Size(150, 23);
            this.Keybtn.TabIndex = 6;
            this.Keybtn.SelectedIndex = 0;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.comboBox1.Location = new System.Drawing.Point(360, 180);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(150, 23);
            this.comboBox1.TabIndex = 7;
            this.comboBox1.SelectedIndex = 0;
            // 
            // comboBox2
            // 
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(360, 220);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(150, 23);
            this.comboBox2.TabIndex = 8;
            // 
            // comboBox3
            // 
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Location = new System.Drawing.Point(360, 260);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(150, 23);
            this.comboBox3.TabIndex = 9;
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
            // 
            // comboBox4
            // 
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Location = new System.Drawing.Point(360, 300);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(150, 23);
            this.comboBox4.TabIndex = 10;
            this.comboBox4.SelectedIndexChanged += new System.EventHandler(this.comboBox4_SelectedIndexChanged);
            // 
            // comboBox5
            // 
            this.comboBox5.FormattingEnabled = true;
            this.comboBox5.Location = new System.Drawing.Point(360, 340);
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Size = new System.Drawing.Size(150, 23);
            this.comboBox5.TabIndex = 11;
            this.comboBox5.SelectedIndexChanged += new System.EventHandler(this.comboBox5_SelectedIndexChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(360, 380);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(90, 19);
            this.checkBox1.TabIndex = 12;
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(460, 380);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(90, 19);
            this.checkBox4.TabIndex = 13;
            this.checkBox4.Text = "checkBox4";
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // metroTrackBar1
            // 
            this.metroTrackBar1.Location = new System.Drawing.Point(360, 410);
            this.metroTrackBar1.Name = "metroTrackBar1";
            this.metroTrackBar1.Size = new System.Drawing.Size(150, 45);
            this.metroTrackBar1.TabIndex = 14;
            // 
            // txtnote
            // 
            this.txtnote.Multiline = true;
            this.txtnote.Location = new System.Drawing.Point(20, 300);
            this.txtnote.Name = "txtnote";
            this.txtnote.Size = new System.Drawing.Size(320, 60);
            this.txtnote.TabIndex = 15;
            // 
            // metroComboBox1
            // 
            this.metroComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.metroComboBox1.FormattingEnabled = true;
            this.metroComboBox1.Items.AddRange(new object[] {
            "P112",
            "P812",
            "8821",
            "9821"});
            this.metroComboBox1.Location = new System.Drawing.Point(530, 100);
            this.metroComboBox1.Name = "metroComboBox1";
            this.metroComboBox1.Size = new System.Drawing.Size(150, 23);
            this.metroComboBox1.TabIndex = 16;
            this.metroComboBox1.SelectedIndexChanged += new System.EventHandler(this.metroComboBox1_SelectedIndexChanged);
            this.metroComboBox1.SelectedIndex = 0;
            // 
            // metroComboBox2
            // 
            this.metroComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.metroComboBox2.FormattingEnabled = true;
            this.metroComboBox2.Location = new System.Drawing.Point(530, 140);
            this.metroComboBox2.Name = "metroComboBox2";
            this.metroComboBox2.Size = new System.Drawing.Size(150, 23);
            this.metroComboBox2.TabIndex = 17;
            // 
            // SelComPort
            // 
            this.SelComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SelComPort.FormattingEnabled = true;
            this.SelComPort.Items.AddRange(new object[] {
            "選擇連接埠"});
            this.SelComPort.Location = new System.Drawing.Point(530, 180);
            this.SelComPort.Name = "SelComPort";
            this.SelComPort.Size = new System.Drawing.Size(150, 23);
            this.SelComPort.TabIndex = 18;
            this.SelComPort.SelectedIndexChanged += new System.EventHandler(this.SelCom_SelectedIndexChanged);
            this.SelComPort.SelectedIndex = 0;
            // 
            // metroButton3
            // 
            this.metroButton3.Enabled = false;
            this.metroButton3.Location = new System.Drawing.Point(700, 176);
            this.metroButton3.Name = "metroButton3";
            this.metroButton3.Size = new System.Drawing.Size(100, 30);
            this.metroButton3.TabIndex = 19;
            this.metroButton3.Text = "開始載入";
            this.metroButton3.Click += new System.EventHandler(this.metroButton3_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(820, 176);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 30);
            this.button1.TabIndex = 20;
            this.button1.Text = "下載";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(530, 260);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(390, 15);
            // 
            // progressBar2
            // 
            this.progressBar2.Maximum = 200;
            this.progressBar2.Location = new System.Drawing.Point(530, 290);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(390, 15);
            this.progressBar2.Visible = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ColumnCount = 116;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(20, 460);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(900, 130);
            this.dataGridView1.TabIndex = 21;
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.ColumnCount = 116;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Location = new System.Drawing.Point(20, 600);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.Size = new System.Drawing.Size(900, 130);
            this.dataGridView2.TabIndex = 22;
            this.dataGridView2.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView2_CellFormatting);
            // 
            // dataGridView3
            // 
            this.dataGridView3.AllowUserToAddRows = false;
            this.dataGridView3.ColumnCount = 15;
            this.dataGridView3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView3.Location = new System.Drawing.Point(20, 740);
            this.dataGridView3.Name = "dataGridView3";
            this.dataGridView3.Size = new System.Drawing.Size(900, 130);
            this.dataGridView3.TabIndex = 23;
            this.dataGridView3.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView3_CellFormatting);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "JSON|*.json|All files|*.*";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // NMainForm_p812new3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(960, 900);
            this.Controls.Add(this.dataGridView3);
            this.Controls.Add(this.dataGridView2);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.progressBar2);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.metroButton3);
            this.Controls.Add(this.txtnote);
            this.Controls.Add(this.metroTrackBar1);
            this.Controls.Add(this.checkBox4);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.metroComboBox2);
            this.Controls.Add(this.metroComboBox1);
            this.Controls.Add(this.SelComPort);
            this.Controls.Add(this.comboBox5);
            this.Controls.Add(this.comboBox4);
            this.Controls.Add(this.comboBox3);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.Keybtn);
            this.Controls.Add(this.cmbrelay);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.RXTID2);
            this.Controls.Add(this.RXTID);
            this.Controls.Add(this.TXTID);
            this.Controls.Add(this.newlblone);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.metroTextBox8);
            this.Controls.Add(this.metroTextBox7);
            this.Controls.Add(this.metroTextBox1);
            this.Controls.Add(this.metroTextBox5);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "NMainForm_p812new3";
            this.Text = "WDH Panel Editor";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.NMainForm_p812new3_Closing);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.memberFormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.metroTrackBar1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem FileFToolStripMenuItem;
        private MetroFramework.Controls.MetroTextBox metroTextBox5;
        private MetroFramework.Controls.MetroTextBox metroTextBox1;
        private MetroFramework.Controls.MetroTextBox metroTextBox7;
        private MetroFramework.Controls.MetroTextBox metroTextBox8;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label newlblone;
        private System.Windows.Forms.Label TXTID;
        private System.Windows.Forms.Label RXTID;
        private System.Windows.Forms.Label RXTID2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbrelay;
        private System.Windows.Forms.ComboBox Keybtn;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.ComboBox comboBox5;
        private System.Windows.Forms.ComboBox SelComPort;
        private MetroFramework.Controls.MetroComboBox metroComboBox1;
        private MetroFramework.Controls.MetroComboBox metroComboBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox4;
        private MetroFramework.Controls.MetroTrackBar metroTrackBar1;
        private System.Windows.Forms.TextBox txtnote;
        private MetroFramework.Controls.MetroButton metroButton3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ProgressBar progressBar2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.DataGridView dataGridView3;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Timer timer1;
    }
}
