namespace カテゴリページ更新君
{
    partial class serach
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(serach));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.bserch = new System.Windows.Forms.Button();
            this.bfilter = new System.Windows.Forms.Button();
            this.beforAppend = new System.Windows.Forms.Button();
            this.afterAppend = new System.Windows.Forms.Button();
            this.replaceB = new System.Windows.Forms.Button();
            this.checkseiki = new System.Windows.Forms.CheckBox();
            this.checkNot = new System.Windows.Forms.CheckBox();
            this.bcancell = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.bupdate = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.Button zoom1 = new System.Windows.Forms.Button();
            System.Windows.Forms.Button zoom2 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // zoom1
            // 
            zoom1.AccessibleDescription = "227, 130, 25";
            zoom1.Font = new System.Drawing.Font("メイリオ", 8F);
            zoom1.Location = new System.Drawing.Point(376, 37);
            zoom1.Margin = new System.Windows.Forms.Padding(0);
            zoom1.Name = "zoom1";
            zoom1.Size = new System.Drawing.Size(66, 25);
            zoom1.TabIndex = 13;
            zoom1.Text = "編集画面";
            zoom1.UseVisualStyleBackColor = true;
            zoom1.Click += new System.EventHandler(this.zoom1_Click);
            // 
            // zoom2
            // 
            zoom2.AccessibleDescription = "227, 130, 25";
            zoom2.Font = new System.Drawing.Font("メイリオ", 8F);
            zoom2.Location = new System.Drawing.Point(376, 146);
            zoom2.Margin = new System.Windows.Forms.Padding(0);
            zoom2.Name = "zoom2";
            zoom2.Size = new System.Drawing.Size(66, 25);
            zoom2.TabIndex = 14;
            zoom2.Text = "編集画面";
            zoom2.UseVisualStyleBackColor = true;
            zoom2.Click += new System.EventHandler(this.zoom2_Click);
            // 
            // textBox1
            // 
            this.textBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBox1.Location = new System.Drawing.Point(12, 37);
            this.textBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(357, 25);
            this.textBox1.TabIndex = 0;
            this.textBox1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textBox1_MouseDoubleClick);
            // 
            // textBox2
            // 
            this.textBox2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBox2.Location = new System.Drawing.Point(12, 145);
            this.textBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(357, 25);
            this.textBox2.TabIndex = 1;
            this.textBox2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textBox2_MouseDoubleClick);
            // 
            // bserch
            // 
            this.bserch.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.bserch.Location = new System.Drawing.Point(174, 68);
            this.bserch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bserch.Name = "bserch";
            this.bserch.Size = new System.Drawing.Size(65, 28);
            this.bserch.TabIndex = 6;
            this.bserch.Text = "検索";
            this.bserch.UseVisualStyleBackColor = true;
            this.bserch.Click += new System.EventHandler(this.bserch_Click);
            // 
            // bfilter
            // 
            this.bfilter.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.bfilter.Location = new System.Drawing.Point(279, 97);
            this.bfilter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bfilter.Name = "bfilter";
            this.bfilter.Size = new System.Drawing.Size(65, 28);
            this.bfilter.TabIndex = 9;
            this.bfilter.Text = "絞込";
            this.bfilter.UseVisualStyleBackColor = true;
            this.bfilter.Click += new System.EventHandler(this.bfilter_Click);
            // 
            // beforAppend
            // 
            this.beforAppend.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.beforAppend.Location = new System.Drawing.Point(9, 69);
            this.beforAppend.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.beforAppend.Name = "beforAppend";
            this.beforAppend.Size = new System.Drawing.Size(99, 28);
            this.beforAppend.TabIndex = 4;
            this.beforAppend.Text = "前に追加";
            this.beforAppend.UseVisualStyleBackColor = true;
            this.beforAppend.Click += new System.EventHandler(this.beforAppend_Click);
            // 
            // afterAppend
            // 
            this.afterAppend.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.afterAppend.Location = new System.Drawing.Point(9, 106);
            this.afterAppend.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.afterAppend.Name = "afterAppend";
            this.afterAppend.Size = new System.Drawing.Size(99, 28);
            this.afterAppend.TabIndex = 5;
            this.afterAppend.Text = "後ろに追加";
            this.afterAppend.UseVisualStyleBackColor = true;
            this.afterAppend.Click += new System.EventHandler(this.afterAppend_Click);
            // 
            // replaceB
            // 
            this.replaceB.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.replaceB.Location = new System.Drawing.Point(24, 176);
            this.replaceB.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.replaceB.Name = "replaceB";
            this.replaceB.Size = new System.Drawing.Size(65, 28);
            this.replaceB.TabIndex = 11;
            this.replaceB.Text = "置換";
            this.replaceB.UseVisualStyleBackColor = true;
            this.replaceB.Click += new System.EventHandler(this.replaceB_Click);
            // 
            // checkseiki
            // 
            this.checkseiki.AutoSize = true;
            this.checkseiki.ForeColor = System.Drawing.Color.Black;
            this.checkseiki.Location = new System.Drawing.Point(96, 179);
            this.checkseiki.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkseiki.Name = "checkseiki";
            this.checkseiki.Size = new System.Drawing.Size(75, 22);
            this.checkseiki.TabIndex = 12;
            this.checkseiki.Text = "正規表現";
            this.checkseiki.UseVisualStyleBackColor = true;
            // 
            // checkNot
            // 
            this.checkNot.AutoSize = true;
            this.checkNot.ForeColor = System.Drawing.Color.Black;
            this.checkNot.Location = new System.Drawing.Point(282, 73);
            this.checkNot.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkNot.Name = "checkNot";
            this.checkNot.Size = new System.Drawing.Size(53, 22);
            this.checkNot.TabIndex = 15;
            this.checkNot.Text = "NOT";
            this.checkNot.UseVisualStyleBackColor = true;
            // 
            // bcancell
            // 
            this.bcancell.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.bcancell.Location = new System.Drawing.Point(350, 97);
            this.bcancell.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bcancell.Name = "bcancell";
            this.bcancell.Size = new System.Drawing.Size(65, 28);
            this.bcancell.TabIndex = 10;
            this.bcancell.Text = "解除";
            this.bcancell.UseVisualStyleBackColor = true;
            this.bcancell.Click += new System.EventHandler(this.bcancell_Click);
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(272, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(151, 66);
            this.label1.TabIndex = 8;
            // 
            // bupdate
            // 
            this.bupdate.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.bupdate.Location = new System.Drawing.Point(141, 106);
            this.bupdate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bupdate.Name = "bupdate";
            this.bupdate.Size = new System.Drawing.Size(99, 28);
            this.bupdate.TabIndex = 7;
            this.bupdate.Text = "↑に変更";
            this.bupdate.UseVisualStyleBackColor = true;
            this.bupdate.Click += new System.EventHandler(this.bupdate_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBox2);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Location = new System.Drawing.Point(12, -8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(250, 38);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.ForeColor = System.Drawing.Color.Black;
            this.checkBox2.Location = new System.Drawing.Point(142, 13);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(99, 22);
            this.checkBox2.TabIndex = 1;
            this.checkBox2.Text = "選択行に適用";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.ForeColor = System.Drawing.Color.Black;
            this.checkBox1.Location = new System.Drawing.Point(9, 13);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(123, 22);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "すべての行に適用";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(12, 37);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(357, 26);
            this.comboBox1.TabIndex = 2;
            // 
            // comboBox2
            // 
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(12, 145);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(357, 26);
            this.comboBox2.TabIndex = 3;
            // 
            // serach
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(443, 213);
            this.Controls.Add(zoom2);
            this.Controls.Add(zoom1);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.bupdate);
            this.Controls.Add(this.bcancell);
            this.Controls.Add(this.checkNot);
            this.Controls.Add(this.checkseiki);
            this.Controls.Add(this.replaceB);
            this.Controls.Add(this.afterAppend);
            this.Controls.Add(this.beforAppend);
            this.Controls.Add(this.bfilter);
            this.Controls.Add(this.bserch);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "serach";
            this.Text = "検索・置換・絞込";
            this.Activated += new System.EventHandler(this.serach_Activated);
            this.Load += new System.EventHandler(this.serach_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button bserch;
        private System.Windows.Forms.Button bfilter;
        private System.Windows.Forms.Button beforAppend;
        private System.Windows.Forms.Button afterAppend;
        private System.Windows.Forms.Button replaceB;
        private System.Windows.Forms.CheckBox checkseiki;
        private System.Windows.Forms.CheckBox checkNot;
        private System.Windows.Forms.Button bcancell;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bupdate;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ComboBox comboBox2;
    }
}
