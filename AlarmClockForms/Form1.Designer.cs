namespace AlarmClock
{
    partial class Form1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.dgvAlarms = new System.Windows.Forms.DataGridView();
            this.Alarm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Active = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.lblName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lblRepeat = new System.Windows.Forms.Label();
            this.clbRepeat = new System.Windows.Forms.CheckedListBox();
            this.lblSnooze = new System.Windows.Forms.Label();
            this.cbSnooze = new System.Windows.Forms.ComboBox();
            this.lblTime = new System.Windows.Forms.Label();
            this.tbTime = new System.Windows.Forms.MaskedTextBox();
            this.lblTone = new System.Windows.Forms.Label();
            this.cbTone = new System.Windows.Forms.ComboBox();
            this.btnToTray = new System.Windows.Forms.Button();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSave = new System.Windows.Forms.Button();
            this.btn30more = new System.Windows.Forms.Button();
            this.cbAmPm = new System.Windows.Forms.ComboBox();
            this.tbMP3 = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPlay = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.lblAlarmTime = new System.Windows.Forms.Label();
            this.tbAlarmTime = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlarms)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.White;
            this.btnAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAdd.BackgroundImage")));
            this.btnAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAdd.Location = new System.Drawing.Point(512, 378);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(23, 23);
            this.btnAdd.TabIndex = 10;
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.BackColor = System.Drawing.Color.White;
            this.btnRemove.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRemove.BackgroundImage")));
            this.btnRemove.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRemove.Location = new System.Drawing.Point(483, 378);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(23, 23);
            this.btnRemove.TabIndex = 11;
            this.btnRemove.UseVisualStyleBackColor = false;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // dgvAlarms
            // 
            this.dgvAlarms.AllowUserToAddRows = false;
            this.dgvAlarms.AllowUserToResizeRows = false;
            this.dgvAlarms.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAlarms.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAlarms.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAlarms.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Alarm,
            this.Active});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAlarms.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvAlarms.Location = new System.Drawing.Point(1, 1);
            this.dgvAlarms.MultiSelect = false;
            this.dgvAlarms.Name = "dgvAlarms";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAlarms.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvAlarms.RowHeadersVisible = false;
            this.dgvAlarms.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvAlarms.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAlarms.Size = new System.Drawing.Size(266, 371);
            this.dgvAlarms.TabIndex = 3;
            this.dgvAlarms.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAlarms_CellContentClick);
            this.dgvAlarms.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvAlarmsCellDoubleClick);
            this.dgvAlarms.SelectionChanged += new System.EventHandler(this.dgvAlarms_SelectionChanged);
            // 
            // Alarm
            // 
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Alarm.DefaultCellStyle = dataGridViewCellStyle4;
            this.Alarm.Frozen = true;
            this.Alarm.HeaderText = "Alarm";
            this.Alarm.Name = "Alarm";
            this.Alarm.ReadOnly = true;
            this.Alarm.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Alarm.Width = 206;
            // 
            // Active
            // 
            this.Active.Frozen = true;
            this.Active.HeaderText = "Active";
            this.Active.Name = "Active";
            this.Active.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Active.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Active.Width = 60;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Enabled = false;
            this.lblName.Location = new System.Drawing.Point(290, 54);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 4;
            this.lblName.Text = "Name";
            // 
            // tbName
            // 
            this.tbName.Enabled = false;
            this.tbName.Location = new System.Drawing.Point(403, 51);
            this.tbName.MaxLength = 13;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(122, 20);
            this.tbName.TabIndex = 4;
            // 
            // lblRepeat
            // 
            this.lblRepeat.AutoSize = true;
            this.lblRepeat.Enabled = false;
            this.lblRepeat.Location = new System.Drawing.Point(290, 152);
            this.lblRepeat.Name = "lblRepeat";
            this.lblRepeat.Size = new System.Drawing.Size(42, 13);
            this.lblRepeat.TabIndex = 6;
            this.lblRepeat.Text = "Repeat";
            // 
            // clbRepeat
            // 
            this.clbRepeat.CheckOnClick = true;
            this.clbRepeat.Enabled = false;
            this.clbRepeat.FormattingEnabled = true;
            this.clbRepeat.Items.AddRange(new object[] {
            "Everyday",
            "Once",
            "Weekdays",
            "Monday",
            "Tuesday",
            "Wednesday",
            "Thursday",
            "Friday",
            "Saturday",
            "Sunday"});
            this.clbRepeat.Location = new System.Drawing.Point(403, 77);
            this.clbRepeat.Name = "clbRepeat";
            this.clbRepeat.Size = new System.Drawing.Size(122, 154);
            this.clbRepeat.TabIndex = 5;
            this.clbRepeat.SelectedValueChanged += new System.EventHandler(this.clbRepeat_SelectedValueChanged);
            // 
            // lblSnooze
            // 
            this.lblSnooze.AutoSize = true;
            this.lblSnooze.Enabled = false;
            this.lblSnooze.Location = new System.Drawing.Point(290, 240);
            this.lblSnooze.Name = "lblSnooze";
            this.lblSnooze.Size = new System.Drawing.Size(96, 13);
            this.lblSnooze.TabIndex = 8;
            this.lblSnooze.Text = "Snooze (spacebar)";
            // 
            // cbSnooze
            // 
            this.cbSnooze.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSnooze.Enabled = false;
            this.cbSnooze.FormattingEnabled = true;
            this.cbSnooze.Items.AddRange(new object[] {
            "None",
            "1",
            "5",
            "10",
            "15"});
            this.cbSnooze.Location = new System.Drawing.Point(403, 237);
            this.cbSnooze.Name = "cbSnooze";
            this.cbSnooze.Size = new System.Drawing.Size(122, 21);
            this.cbSnooze.TabIndex = 6;
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Enabled = false;
            this.lblTime.Location = new System.Drawing.Point(290, 28);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(30, 13);
            this.lblTime.TabIndex = 10;
            this.lblTime.Text = "Time";
            // 
            // tbTime
            // 
            this.tbTime.Enabled = false;
            this.tbTime.Location = new System.Drawing.Point(403, 25);
            this.tbTime.Mask = "90:00";
            this.tbTime.Name = "tbTime";
            this.tbTime.PromptChar = ' ';
            this.tbTime.Size = new System.Drawing.Size(46, 20);
            this.tbTime.TabIndex = 1;
            this.tbTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbTime.ValidatingType = typeof(System.DateTime);
            this.tbTime.Leave += new System.EventHandler(this.tbTime_Leave);
            this.tbTime.Validating += new System.ComponentModel.CancelEventHandler(this.tbTime_Validating);
            // 
            // lblTone
            // 
            this.lblTone.AutoSize = true;
            this.lblTone.Enabled = false;
            this.lblTone.Location = new System.Drawing.Point(290, 293);
            this.lblTone.Name = "lblTone";
            this.lblTone.Size = new System.Drawing.Size(32, 13);
            this.lblTone.TabIndex = 12;
            this.lblTone.Text = "Tone";
            // 
            // cbTone
            // 
            this.cbTone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTone.Enabled = false;
            this.cbTone.FormattingEnabled = true;
            this.cbTone.Items.AddRange(new object[] {
            "Alarm 1",
            "Alarm 2",
            "Alarm 3",
            "Alarm 4",
            "browse"});
            this.cbTone.Location = new System.Drawing.Point(403, 290);
            this.cbTone.Name = "cbTone";
            this.cbTone.Size = new System.Drawing.Size(99, 21);
            this.cbTone.TabIndex = 7;
            this.cbTone.SelectedIndexChanged += new System.EventHandler(this.cbTone_SelectedIndexChanged);
            // 
            // btnToTray
            // 
            this.btnToTray.BackColor = System.Drawing.Color.White;
            this.btnToTray.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnToTray.BackgroundImage")));
            this.btnToTray.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnToTray.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnToTray.Location = new System.Drawing.Point(4, 378);
            this.btnToTray.Name = "btnToTray";
            this.btnToTray.Size = new System.Drawing.Size(23, 23);
            this.btnToTray.TabIndex = 12;
            this.btnToTray.UseVisualStyleBackColor = false;
            this.btnToTray.Click += new System.EventHandler(this.btnToTray_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "Alarm Clock";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(112, 26);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(111, 22);
            this.toolStripMenuItem1.Text = "Close";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSave.BackgroundImage")));
            this.btnSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSave.Location = new System.Drawing.Point(512, 378);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(23, 23);
            this.btnSave.TabIndex = 9;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btn30more
            // 
            this.btn30more.Enabled = false;
            this.btn30more.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn30more.Location = new System.Drawing.Point(492, 25);
            this.btn30more.Name = "btn30more";
            this.btn30more.Size = new System.Drawing.Size(33, 19);
            this.btn30more.TabIndex = 3;
            this.btn30more.TabStop = false;
            this.btn30more.Text = "+30";
            this.btn30more.UseVisualStyleBackColor = true;
            this.btn30more.Click += new System.EventHandler(this.btn30more_Click);
            // 
            // cbAmPm
            // 
            this.cbAmPm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAmPm.Enabled = false;
            this.cbAmPm.FormattingEnabled = true;
            this.cbAmPm.Items.AddRange(new object[] {
            "AM",
            "PM"});
            this.cbAmPm.Location = new System.Drawing.Point(451, 25);
            this.cbAmPm.Name = "cbAmPm";
            this.cbAmPm.Size = new System.Drawing.Size(39, 21);
            this.cbAmPm.TabIndex = 2;
            this.cbAmPm.TabStop = false;
            // 
            // tbMP3
            // 
            this.tbMP3.BackColor = System.Drawing.Color.White;
            this.tbMP3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbMP3.Enabled = false;
            this.tbMP3.Location = new System.Drawing.Point(290, 317);
            this.tbMP3.Multiline = true;
            this.tbMP3.Name = "tbMP3";
            this.tbMP3.Size = new System.Drawing.Size(220, 48);
            this.tbMP3.TabIndex = 8;
            this.tbMP3.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Location = new System.Drawing.Point(483, 378);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(23, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPlay
            // 
            this.btnPlay.BackColor = System.Drawing.Color.Transparent;
            this.btnPlay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPlay.BackgroundImage")));
            this.btnPlay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPlay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPlay.ForeColor = System.Drawing.Color.White;
            this.btnPlay.Location = new System.Drawing.Point(504, 289);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(21, 20);
            this.btnPlay.TabIndex = 14;
            this.btnPlay.UseVisualStyleBackColor = false;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // btnStop
            // 
            this.btnStop.BackColor = System.Drawing.Color.Transparent;
            this.btnStop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnStop.BackgroundImage")));
            this.btnStop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStop.ForeColor = System.Drawing.Color.White;
            this.btnStop.Location = new System.Drawing.Point(504, 289);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(21, 20);
            this.btnStop.TabIndex = 15;
            this.btnStop.UseVisualStyleBackColor = false;
            this.btnStop.Visible = false;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // lblAlarmTime
            // 
            this.lblAlarmTime.AutoSize = true;
            this.lblAlarmTime.Enabled = false;
            this.lblAlarmTime.Location = new System.Drawing.Point(290, 267);
            this.lblAlarmTime.Name = "lblAlarmTime";
            this.lblAlarmTime.Size = new System.Drawing.Size(167, 13);
            this.lblAlarmTime.TabIndex = 16;
            this.lblAlarmTime.Text = "Non canceled alarm run time [min]";
            // 
            // tbAlarmTime
            // 
            this.tbAlarmTime.Enabled = false;
            this.tbAlarmTime.Location = new System.Drawing.Point(478, 264);
            this.tbAlarmTime.Name = "tbAlarmTime";
            this.tbAlarmTime.Size = new System.Drawing.Size(47, 20);
            this.tbAlarmTime.TabIndex = 17;
            this.tbAlarmTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbAlarmTime_KeyPress);
            // 
            // label1
            // 
            this.label1.Enabled = false;
            this.label1.Location = new System.Drawing.Point(506, 334);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 41);
            this.label1.TabIndex = 18;
            this.label1.Text = " Add Alarm      \\/";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(546, 407);
            this.Controls.Add(this.tbAlarmTime);
            this.Controls.Add(this.lblAlarmTime);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbAmPm);
            this.Controls.Add(this.tbMP3);
            this.Controls.Add(this.btn30more);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnPlay);
            this.Controls.Add(this.cbTone);
            this.Controls.Add(this.lblTone);
            this.Controls.Add(this.tbTime);
            this.Controls.Add(this.btnToTray);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.cbSnooze);
            this.Controls.Add(this.lblSnooze);
            this.Controls.Add(this.clbRepeat);
            this.Controls.Add(this.lblRepeat);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.dgvAlarms);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnRemove);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "www.wakeup-timer.example";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlarms)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.DataGridView dgvAlarms;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label lblRepeat;
        private System.Windows.Forms.CheckedListBox clbRepeat;
        private System.Windows.Forms.Label lblSnooze;
        private System.Windows.Forms.ComboBox cbSnooze;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.MaskedTextBox tbTime;
        private System.Windows.Forms.Label lblTone;
        private System.Windows.Forms.ComboBox cbTone;
        private System.Windows.Forms.Button btnToTray;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btn30more;
        private System.Windows.Forms.ComboBox cbAmPm;
        private System.Windows.Forms.DataGridViewTextBoxColumn Alarm;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Active;
        private System.Windows.Forms.TextBox tbMP3;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnPlay;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Label lblAlarmTime;
        private System.Windows.Forms.TextBox tbAlarmTime;
    }
}
