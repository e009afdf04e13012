namespace NS_AT527
{
    partial class AT527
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AT527));
            this.timer_interval = new System.Windows.Forms.Timer(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.timer4 = new System.Windows.Forms.Timer(this.components);
            this.timer5 = new System.Windows.Forms.Timer(this.components);
            this.timer6 = new System.Windows.Forms.Timer(this.components);
            this.timer7 = new System.Windows.Forms.Timer(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_monitor = new System.Windows.Forms.Button();
            this.lbl_Vshow = new DevComponents.DotNetBar.LabelX();
            this.lbl_Rshow = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.lblLogNo = new DevComponents.DotNetBar.LabelX();
            this.GroupMode = new System.Windows.Forms.GroupBox();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.rbScanner = new System.Windows.Forms.RadioButton();
            this.btn_stop = new System.Windows.Forms.Button();
            this.btn_start = new System.Windows.Forms.Button();
            this.rbInterval = new System.Windows.Forms.RadioButton();
            this.rbHandler = new System.Windows.Forms.RadioButton();
            this.rbEnter = new System.Windows.Forms.RadioButton();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.txtSec = new System.Windows.Forms.TextBox();
            this.txtTimes = new System.Windows.Forms.TextBox();
            this.GroupSave = new System.Windows.Forms.GroupBox();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.txt_file = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.rbInExcelFile = new System.Windows.Forms.RadioButton();
            this.rbInCsvFile = new System.Windows.Forms.RadioButton();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.timer8 = new System.Windows.Forms.Timer(this.components);
            this.menuItem_setting = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_About = new System.Windows.Forms.ToolStripMenuItem();
            this.menu = new System.Windows.Forms.MenuStrip();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.barBottom = new DevComponents.DotNetBar.Bar();
            this.lblTip = new DevComponents.DotNetBar.LabelItem();
            this.lblSta = new DevComponents.DotNetBar.LabelItem();
            this.lblModel = new DevComponents.DotNetBar.LabelItem();
            this.timerTipOff = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.GroupMode.SuspendLayout();
            this.GroupSave.SuspendLayout();
            this.menu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barBottom)).BeginInit();
            this.SuspendLayout();
            // 
            // timer_interval
            // 
            this.timer_interval.Tick += new System.EventHandler(this.timer_interval_Tick);
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 200;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // timer3
            // 
            this.timer3.Interval = 500;
            // 
            // timer4
            // 
            this.timer4.Interval = 600;
            this.timer4.Tick += new System.EventHandler(this.timer4_Tick);
            // 
            // timer6
            // 
            this.timer6.Interval = 10;
            this.timer6.Tick += new System.EventHandler(this.timer6_Tick);
            // 
            // timer7
            // 
            this.timer7.Enabled = true;
            this.timer7.Interval = 50;
            // 
            // groupBox1
            // 
            this.groupBox1.ContextMenuStrip = this.contextMenuStrip1;
            this.groupBox1.Controls.Add(this.btn_monitor);
            this.groupBox1.Controls.Add(this.lbl_Vshow);
            this.groupBox1.Controls.Add(this.lbl_Rshow);
            this.groupBox1.Controls.Add(this.labelX2);
            this.groupBox1.Controls.Add(this.labelX1);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(30, 68);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox1.Size = new System.Drawing.Size(870, 230);
            this.groupBox1.TabIndex = 33;
            this.groupBox1.TabStop = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(182, 40);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(181, 36);
            this.settingsToolStripMenuItem.Text = "Settings";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click_1);
            // 
            // settingToolStripMenuItem
            // 
            this.settingToolStripMenuItem.Name = "settingToolStripMenuItem";
            this.settingToolStripMenuItem.Size = new System.Drawing.Size(98, 38);
            this.settingToolStripMenuItem.Text = "Setting";
            this.settingToolStripMenuItem.Click += new System.EventHandler(this.settingToolStripMenuItem1_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(98, 38);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click_1);
            // 
            // btn_monitor
            // 
            this.btn_monitor.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_monitor.Location = new System.Drawing.Point(732, 62);
            this.btn_monitor.Margin = new System.Windows.Forms.Padding(6);
            this.btn_monitor.Name = "btn_monitor";
            this.btn_monitor.Size = new System.Drawing.Size(126, 126);
            this.btn_monitor.TabIndex = 24;
            this.btn_monitor.Text = "START  Monitor";
            this.btn_monitor.UseVisualStyleBackColor = true;
            this.btn_monitor.Click += new System.EventHandler(this.btn_monitor_Click);
            // 
            // lbl_Vshow
            // 
            this.lbl_Vshow.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbl_Vshow.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Vshow.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lbl_Vshow.Location = new System.Drawing.Point(84, 124);
            this.lbl_Vshow.Margin = new System.Windows.Forms.Padding(6);
            this.lbl_Vshow.Name = "lbl_Vshow";
            this.lbl_Vshow.Size = new System.Drawing.Size(588, 96);
            this.lbl_Vshow.TabIndex = 8;
            this.lbl_Vshow.Text = " - - - - - - - - - - - - -        ";
            this.lbl_Vshow.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lbl_Rshow
            // 
            this.lbl_Rshow.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbl_Rshow.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Rshow.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lbl_Rshow.Location = new System.Drawing.Point(84, 18);
            this.lbl_Rshow.Margin = new System.Windows.Forms.Padding(6);
            this.lbl_Rshow.Name = "lbl_Rshow";
            this.lbl_Rshow.Size = new System.Drawing.Size(588, 104);
            this.lbl_Rshow.TabIndex = 7;
            this.lbl_Rshow.Text = " - - - - - - - - - - - - -              ";
            this.lbl_Rshow.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Font = new System.Drawing.Font("楷体", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelX2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelX2.Location = new System.Drawing.Point(22, 140);
            this.labelX2.Margin = new System.Windows.Forms.Padding(6);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(50, 80);
            this.labelX2.TabIndex = 6;
            this.labelX2.Text = "V";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Font = new System.Drawing.Font("楷体", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelX1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelX1.Location = new System.Drawing.Point(24, 34);
            this.labelX1.Margin = new System.Windows.Forms.Padding(6);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(50, 74);
            this.labelX1.TabIndex = 5;
            this.labelX1.Text = "R";
            // 
            // lblLogNo
            // 
            this.lblLogNo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLogNo.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogNo.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblLogNo.Location = new System.Drawing.Point(450, 236);
            this.lblLogNo.Margin = new System.Windows.Forms.Padding(6);
            this.lblLogNo.Name = "lblLogNo";
            this.lblLogNo.Size = new System.Drawing.Size(252, 60);
            this.lblLogNo.TabIndex = 9;
            this.lblLogNo.Text = "LOG NO. ---";
            this.lblLogNo.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // GroupMode
            // 
            this.GroupMode.ContextMenuStrip = this.contextMenuStrip1;
            this.GroupMode.Controls.Add(this.txtCode);
            this.GroupMode.Controls.Add(this.rbScanner);
            this.GroupMode.Controls.Add(this.btn_stop);
            this.GroupMode.Controls.Add(this.btn_start);
            this.GroupMode.Controls.Add(this.rbInterval);
            this.GroupMode.Controls.Add(this.rbHandler);
            this.GroupMode.Controls.Add(this.rbEnter);
            this.GroupMode.Controls.Add(this.labelX7);
            this.GroupMode.Controls.Add(this.lblLogNo);
            this.GroupMode.Controls.Add(this.labelX6);
            this.GroupMode.Controls.Add(this.txtSec);
            this.GroupMode.Controls.Add(this.txtTimes);
            this.GroupMode.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GroupMode.Location = new System.Drawing.Point(30, 531);
            this.GroupMode.Margin = new System.Windows.Forms.Padding(6);
            this.GroupMode.Name = "GroupMode";
            this.GroupMode.Padding = new System.Windows.Forms.Padding(6);
            this.GroupMode.Size = new System.Drawing.Size(870, 366);
            this.GroupMode.TabIndex = 32;
            this.GroupMode.TabStop = false;
            this.GroupMode.Text = "Mode";
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(308, 55);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(376, 40);
            this.txtCode.TabIndex = 0;
            this.txtCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtCode_KeyPress);
            // 
            // rbScanner
            // 
            this.rbScanner.AutoSize = true;
            this.rbScanner.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbScanner.Location = new System.Drawing.Point(20, 55);
            this.rbScanner.Margin = new System.Windows.Forms.Padding(6);
            this.rbScanner.Name = "rbScanner";
            this.rbScanner.Size = new System.Drawing.Size(258, 36);
            this.rbScanner.TabIndex = 25;
            this.rbScanner.Text = "By Scanner Code";
            this.rbScanner.UseVisualStyleBackColor = true;
            this.rbScanner.Click += new System.EventHandler(this.RbScanner_Click);
            // 
            // btn_stop
            // 
            this.btn_stop.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_stop.Location = new System.Drawing.Point(728, 165);
            this.btn_stop.Margin = new System.Windows.Forms.Padding(6);
            this.btn_stop.Name = "btn_stop";
            this.btn_stop.Size = new System.Drawing.Size(126, 126);
            this.btn_stop.TabIndex = 24;
            this.btn_stop.Text = "STOP  LOG";
            this.btn_stop.UseVisualStyleBackColor = true;
            this.btn_stop.Click += new System.EventHandler(this.btn_stop_Click_3);
            // 
            // btn_start
            // 
            this.btn_start.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_start.Location = new System.Drawing.Point(728, 36);
            this.btn_start.Margin = new System.Windows.Forms.Padding(6);
            this.btn_start.Name = "btn_start";
            this.btn_start.Size = new System.Drawing.Size(126, 126);
            this.btn_start.TabIndex = 23;
            this.btn_start.Text = "START  LOG";
            this.btn_start.UseVisualStyleBackColor = true;
            this.btn_start.Click += new System.EventHandler(this.btn_start_Click);
            // 
            // rbInterval
            // 
            this.rbInterval.AutoSize = true;
            this.rbInterval.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbInterval.Location = new System.Drawing.Point(20, 243);
            this.rbInterval.Margin = new System.Windows.Forms.Padding(6);
            this.rbInterval.Name = "rbInterval";
            this.rbInterval.Size = new System.Drawing.Size(130, 36);
            this.rbInterval.TabIndex = 14;
            this.rbInterval.Text = "Interval";
            this.rbInterval.UseVisualStyleBackColor = true;
            this.rbInterval.Click += new System.EventHandler(this.rdbtn_interval_Click);
            // 
            // rbHandler
            // 
            this.rbHandler.AutoSize = true;
            this.rbHandler.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbHandler.Location = new System.Drawing.Point(20, 184);
            this.rbHandler.Margin = new System.Windows.Forms.Padding(6);
            this.rbHandler.Name = "rbHandler";
            this.rbHandler.Size = new System.Drawing.Size(296, 36);
            this.rbHandler.TabIndex = 12;
            this.rbHandler.Text = "By Handler TRIG I/O";
            this.rbHandler.UseVisualStyleBackColor = true;
            this.rbHandler.Click += new System.EventHandler(this.rdbtn_trig_Click);
            // 
            // rbEnter
            // 
            this.rbEnter.AutoSize = true;
            this.rbEnter.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbEnter.Location = new System.Drawing.Point(20, 126);
            this.rbEnter.Margin = new System.Windows.Forms.Padding(6);
            this.rbEnter.Name = "rbEnter";
            this.rbEnter.Size = new System.Drawing.Size(213, 36);
            this.rbEnter.TabIndex = 10;
            this.rbEnter.Text = "By  Enter  key";
            this.rbEnter.UseVisualStyleBackColor = true;
            this.rbEnter.Click += new System.EventHandler(this.rdbtn_enter_key_Click);
            // 
            // labelX7
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX7.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelX7.Location = new System.Drawing.Point(534, 308);
            this.labelX7.Margin = new System.Windows.Forms.Padding(6);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(228, 46);
            this.labelX7.TabIndex = 21;
            this.labelX7.Text = "Times (1-10000)";
            // 
            // labelX6
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX6.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelX6.Location = new System.Drawing.Point(170, 304);
            this.labelX6.Margin = new System.Windows.Forms.Padding(6);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(204, 46);
            this.labelX6.TabIndex = 20;
            this.labelX6.Text = "Sec (0.2-3600)";
            // 
            // txtSec
            // 
            this.txtSec.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSec.Location = new System.Drawing.Point(18, 308);
            this.txtSec.Margin = new System.Windows.Forms.Padding(6);
            this.txtSec.Name = "txtSec";
            this.txtSec.Size = new System.Drawing.Size(128, 40);
            this.txtSec.TabIndex = 16;
            this.txtSec.Text = "1";
            // 
            // txtTimes
            // 
            this.txtTimes.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTimes.Location = new System.Drawing.Point(386, 304);
            this.txtTimes.Margin = new System.Windows.Forms.Padding(6);
            this.txtTimes.Name = "txtTimes";
            this.txtTimes.Size = new System.Drawing.Size(128, 40);
            this.txtTimes.TabIndex = 17;
            this.txtTimes.Text = "10";
            // 
            // GroupSave
            // 
            this.GroupSave.ContextMenuStrip = this.contextMenuStrip1;
            this.GroupSave.Controls.Add(this.buttonX2);
            this.GroupSave.Controls.Add(this.txt_file);
            this.GroupSave.Controls.Add(this.rbInExcelFile);
            this.GroupSave.Controls.Add(this.rbInCsvFile);
            this.GroupSave.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GroupSave.Location = new System.Drawing.Point(30, 325);
            this.GroupSave.Margin = new System.Windows.Forms.Padding(6);
            this.GroupSave.Name = "GroupSave";
            this.GroupSave.Padding = new System.Windows.Forms.Padding(6);
            this.GroupSave.Size = new System.Drawing.Size(870, 194);
            this.GroupSave.TabIndex = 31;
            this.GroupSave.TabStop = false;
            this.GroupSave.Text = "Save";
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonX2.Location = new System.Drawing.Point(730, 70);
            this.buttonX2.Margin = new System.Windows.Forms.Padding(6);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new System.Drawing.Size(126, 62);
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            this.buttonX2.TabIndex = 25;
            this.buttonX2.Text = "Browse";
            this.buttonX2.Click += new System.EventHandler(this.buttonX2_Click);
            // 
            // txt_file
            // 
            this.txt_file.Border.Class = "TextBoxBorder";
            this.txt_file.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txt_file.Font = new System.Drawing.Font("Arial", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_file.Location = new System.Drawing.Point(70, 82);
            this.txt_file.Margin = new System.Windows.Forms.Padding(6);
            this.txt_file.Name = "txt_file";
            this.txt_file.PreventEnterBeep = true;
            this.txt_file.Size = new System.Drawing.Size(606, 30);
            this.txt_file.TabIndex = 24;
            // 
            // rbInExcelFile
            // 
            this.rbInExcelFile.AutoSize = true;
            this.rbInExcelFile.Checked = true;
            this.rbInExcelFile.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbInExcelFile.Location = new System.Drawing.Point(26, 132);
            this.rbInExcelFile.Margin = new System.Windows.Forms.Padding(6);
            this.rbInExcelFile.Name = "rbInExcelFile";
            this.rbInExcelFile.Size = new System.Drawing.Size(139, 36);
            this.rbInExcelFile.TabIndex = 11;
            this.rbInExcelFile.TabStop = true;
            this.rbInExcelFile.Text = "In Excel";
            this.rbInExcelFile.UseVisualStyleBackColor = true;
            this.rbInExcelFile.Click += new System.EventHandler(this.rdbtn_in_excel_Click_1);
            // 
            // rbInCsvFile
            // 
            this.rbInCsvFile.AutoSize = true;
            this.rbInCsvFile.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbInCsvFile.Location = new System.Drawing.Point(30, 36);
            this.rbInCsvFile.Margin = new System.Windows.Forms.Padding(6);
            this.rbInCsvFile.Name = "rbInCsvFile";
            this.rbInCsvFile.Size = new System.Drawing.Size(116, 36);
            this.rbInCsvFile.TabIndex = 23;
            this.rbInCsvFile.Text = "In File";
            this.rbInCsvFile.UseVisualStyleBackColor = true;
            this.rbInCsvFile.Click += new System.EventHandler(this.rdbtn_in_file_Click);
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(0, 0);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(0, 0);
            this.labelX3.TabIndex = 46;
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(0, 0);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(0, 0);
            this.labelX4.TabIndex = 45;
            // 
            // timer8
            // 
            this.timer8.Interval = 10;
            this.timer8.Tick += new System.EventHandler(this.timer8_Tick);
            // 
            // menuItem_setting
            // 
            this.menuItem_setting.Name = "menuItem_setting";
            this.menuItem_setting.Size = new System.Drawing.Size(108, 35);
            this.menuItem_setting.Text = "Setting";
            this.menuItem_setting.Click += new System.EventHandler(this.settingToolStripMenuItem1_Click);
            // 
            // menuItem_About
            // 
            this.menuItem_About.Name = "menuItem_About";
            this.menuItem_About.Size = new System.Drawing.Size(97, 35);
            this.menuItem_About.Text = "About";
            this.menuItem_About.Click += new System.EventHandler(this.aboutToolStripMenuItem1_Click_1);
            // 
            // menu
            // 
            this.menu.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_setting,
            this.menuItem_About});
            this.menu.Location = new System.Drawing.Point(0, 0);
            this.menu.Name = "menu";
            this.menu.Size = new System.Drawing.Size(934, 39);
            this.menu.TabIndex = 44;
            this.menu.Text = "menuStrip1";
            // 
            // barBottom
            // 
            this.barBottom.AntiAlias = true;
            this.barBottom.BackColor = System.Drawing.Color.Transparent;
            this.barBottom.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.barBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barBottom.FadeEffect = true;
            this.barBottom.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.barBottom.IsMaximized = false;
            this.barBottom.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lblTip,
            this.lblSta,
            this.lblModel});
            this.barBottom.Location = new System.Drawing.Point(0, 952);
            this.barBottom.Name = "barBottom";
            this.barBottom.Size = new System.Drawing.Size(934, 46);
            this.barBottom.Stretch = true;
            this.barBottom.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.barBottom.TabIndex = 290;
            this.barBottom.TabStop = false;
            this.barBottom.Text = "bar1";
            // 
            // lblTip
            // 
            this.lblTip.BackColor = System.Drawing.Color.Transparent;
            this.lblTip.Name = "lblTip";
            this.lblTip.Symbol = "\uF05A";
            this.lblTip.SymbolSize = 14F;
            this.lblTip.Text = "Ready";
            // 
            // lblSta
            // 
            this.lblSta.BackColor = System.Drawing.Color.Red;
            this.lblSta.BorderType = DevComponents.DotNetBar.eBorderType.Raised;
            this.lblSta.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.lblSta.Name = "lblSta";
            this.lblSta.SingleLineColor = System.Drawing.Color.Maroon;
            this.lblSta.Text = "脱机";
            this.lblSta.TextAlignment = System.Drawing.StringAlignment.Center;
            this.lblSta.Width = 200;
            // 
            // lblModel
            // 
            this.lblModel.BorderType = DevComponents.DotNetBar.eBorderType.Etched;
            this.lblModel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.lblModel.Name = "lblModel";
            this.lblModel.Text = "AT4532";
            this.lblModel.TextAlignment = System.Drawing.StringAlignment.Center;
            this.lblModel.Width = 150;
            // 
            // timerTipOff
            // 
            this.timerTipOff.Interval = 5000;
            // 
            // AT527
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(934, 998);
            this.Controls.Add(this.barBottom);
            this.Controls.Add(this.menu);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.GroupMode);
            this.Controls.Add(this.GroupSave);
            this.Controls.Add(this.labelX3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menu;
            this.Margin = new System.Windows.Forms.Padding(6);
            this.MaximizeBox = false;
            this.Name = "AT527";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AT527 Datalogger";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AT527_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.GroupMode.ResumeLayout(false);
            this.GroupMode.PerformLayout();
            this.GroupSave.ResumeLayout(false);
            this.GroupSave.PerformLayout();
            this.menu.ResumeLayout(false);
            this.menu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barBottom)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private DevComponents.DotNetBar.LabelX lbl_Vshow;
        private DevComponents.DotNetBar.LabelX lbl_Rshow;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX lblLogNo;
        private System.Windows.Forms.GroupBox GroupMode;
        private System.Windows.Forms.RadioButton rbInterval;
        private System.Windows.Forms.RadioButton rbHandler;
        private System.Windows.Forms.RadioButton rbEnter;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX6;
        private System.Windows.Forms.TextBox txtSec;
        private System.Windows.Forms.TextBox txtTimes;
        private System.Windows.Forms.GroupBox GroupSave;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private DevComponents.DotNetBar.Controls.TextBoxX txt_file;
        private System.Windows.Forms.RadioButton rbInExcelFile;
        private System.Windows.Forms.RadioButton rbInCsvFile;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private System.Windows.Forms.Button btn_start;
        private System.Windows.Forms.Button btn_monitor;
        private System.Windows.Forms.Button btn_stop;
        private System.Windows.Forms.ToolStripMenuItem menuItem_setting;
        private System.Windows.Forms.ToolStripMenuItem menuItem_About;
        private System.Windows.Forms.MenuStrip menu;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.RadioButton rbScanner;
        private DevComponents.DotNetBar.Bar barBottom;
        private DevComponents.DotNetBar.LabelItem lblTip;
        private DevComponents.DotNetBar.LabelItem lblSta;
        private DevComponents.DotNetBar.LabelItem lblModel;
        private System.Windows.Forms.Timer timerTipOff;
    }
}
