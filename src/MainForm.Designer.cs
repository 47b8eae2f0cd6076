namespace BlindPartsTool
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.TextBox txtSearchWord;
        private System.Windows.Forms.Button btnExecute;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkTopMost;
        private System.Windows.Forms.DataGridView dgvFavorites;
        private System.Windows.Forms.Button btnAddFavorite;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbBlindNonMatched;
        private System.Windows.Forms.RadioButton rbBlindMatched;
        private System.Windows.Forms.Button btnBlindSelected;
        private System.Windows.Forms.Button btnBlindOutside;
        private System.Windows.Forms.Button btnUnblindSelected;
        private System.Windows.Forms.Button btnUnblindAll;
        private System.Windows.Forms.Button btnBlindAllExecute;
        private System.Windows.Forms.Label lblVersion;

        private System.Windows.Forms.ComboBox cmbMatchMode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbSearchTarget;

        private System.Windows.Forms.DataGridViewTextBoxColumn colNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKeyword;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTarget;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.lblSearch = new System.Windows.Forms.Label();
            this.txtSearchWord = new System.Windows.Forms.TextBox();
            this.btnExecute = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkTopMost = new System.Windows.Forms.CheckBox();
            this.dgvFavorites = new System.Windows.Forms.DataGridView();
            this.btnAddFavorite = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbBlindNonMatched = new System.Windows.Forms.RadioButton();
            this.rbBlindMatched = new System.Windows.Forms.RadioButton();
            this.btnBlindSelected = new System.Windows.Forms.Button();
            this.btnBlindOutside = new System.Windows.Forms.Button();
            this.btnUnblindSelected = new System.Windows.Forms.Button();
            this.btnUnblindAll = new System.Windows.Forms.Button();
            this.btnBlindAllExecute = new System.Windows.Forms.Button();
            this.lblVersion = new System.Windows.Forms.Label();
            this.cmbMatchMode = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbSearchTarget = new System.Windows.Forms.ComboBox();

            this.colNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKeyword = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTarget = new System.Windows.Forms.DataGridViewTextBoxColumn();

            this.statusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFavorites)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();

            // lblSearch
            this.lblSearch.AutoSize = true;
            this.lblSearch.Location = new System.Drawing.Point(12, 9);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(63, 12);
            this.lblSearch.TabIndex = 0;
            this.lblSearch.Text = "検索ワード：";

            // txtSearchWord
            this.txtSearchWord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearchWord.Location = new System.Drawing.Point(81, 6);
            this.txtSearchWord.Name = "txtSearchWord";
            this.txtSearchWord.Size = new System.Drawing.Size(201, 19);
            this.txtSearchWord.TabIndex = 0;

            // cmbMatchMode
            this.cmbMatchMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMatchMode.FormattingEnabled = true;
            this.cmbMatchMode.Location = new System.Drawing.Point(81, 29);
            this.cmbMatchMode.Name = "cmbMatchMode";
            this.cmbMatchMode.Size = new System.Drawing.Size(121, 20);
            this.cmbMatchMode.TabIndex = 18;

            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 12);
            this.label1.TabIndex = 19;
            this.label1.Text = "検索モード：";

            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 101);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 21;
            this.label2.Text = "検索対象：";

            // cmbSearchTarget
            this.cmbSearchTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSearchTarget.FormattingEnabled = true;
            this.cmbSearchTarget.Location = new System.Drawing.Point(81, 98);
            this.cmbSearchTarget.Name = "cmbSearchTarget";
            this.cmbSearchTarget.Size = new System.Drawing.Size(121, 20);
            this.cmbSearchTarget.TabIndex = 20;

            // btnExecute
            this.btnExecute.Location = new System.Drawing.Point(12, 124);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(155, 36);
            this.btnExecute.TabIndex = 4;
            this.btnExecute.Text = "実行";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);

            // statusStrip
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripStatusLabel });
            this.statusStrip.Location = new System.Drawing.Point(0, 516);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(294, 22);
            this.statusStrip.TabIndex = 5;
            this.statusStrip.Text = "statusStrip1";

            // toolStripStatusLabel
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(55, 17);
            this.toolStripStatusLabel.Text = "準備完了";

            // btnCancel
            this.btnCancel.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.btnCancel.Location = new System.Drawing.Point(173, 124);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 36);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "中断";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            // chkTopMost
            this.chkTopMost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkTopMost.AutoSize = true;
            this.chkTopMost.Location = new System.Drawing.Point(14, 491);
            this.chkTopMost.Name = "chkTopMost";
            this.chkTopMost.Size = new System.Drawing.Size(114, 16);
            this.chkTopMost.TabIndex = 7;
            this.chkTopMost.Text = "常に最前面に表示";
            this.chkTopMost.UseVisualStyleBackColor = true;
            this.chkTopMost.CheckedChanged += new System.EventHandler(this.chkTopMost_CheckedChanged);

            // dgvFavorites
            this.dgvFavorites.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvFavorites.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFavorites.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colNo, this.colKeyword, this.colMode, this.colType, this.colTarget });
            this.dgvFavorites.Location = new System.Drawing.Point(14, 195);
            this.dgvFavorites.Name = "dgvFavorites";
            this.dgvFavorites.ReadOnly = true;
            this.dgvFavorites.RowHeadersVisible = false;
            this.dgvFavorites.RowTemplate.Height = 21;
            this.dgvFavorites.Size = new System.Drawing.Size(270, 212);
            this.dgvFavorites.TabIndex = 9;
            this.dgvFavorites.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFavorites_CellDoubleClick);
            this.dgvFavorites.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvFavorites_MouseDown);
            this.dgvFavorites.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dgvFavorites_MouseMove);
            this.dgvFavorites.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvFavorites_MouseClick);
            this.dgvFavorites.DragOver += new System.Windows.Forms.DragEventHandler(this.dgvFavorites_DragOver);
            this.dgvFavorites.DragDrop += new System.Windows.Forms.DragEventHandler(this.dgvFavorites_DragDrop);

            this.dgvFavorites.AllowDrop = true;
            this.dgvFavorites.AllowUserToAddRows = false;
            this.dgvFavorites.AllowUserToResizeRows = false;
            this.dgvFavorites.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvFavorites.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFavorites.MultiSelect = false;

            // btnAddFavorite
            this.btnAddFavorite.Location = new System.Drawing.Point(12, 166);
            this.btnAddFavorite.Name = "btnAddFavorite";
            this.btnAddFavorite.Size = new System.Drawing.Size(114, 23);
            this.btnAddFavorite.TabIndex = 10;
            this.btnAddFavorite.Text = "お気に入りに追加";
            this.btnAddFavorite.UseVisualStyleBackColor = true;
            this.btnAddFavorite.Click += new System.EventHandler(this.btnAddFavorite_Click);

            // groupBox1
            this.groupBox1.Controls.Add(this.rbBlindNonMatched);
            this.groupBox1.Controls.Add(this.rbBlindMatched);
            this.groupBox1.Location = new System.Drawing.Point(12, 55);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(230, 43);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ブラインド化モード";

            // rbBlindNonMatched
            this.rbBlindNonMatched.AutoSize = true;
            this.rbBlindNonMatched.Location = new System.Drawing.Point(116, 17);
            this.rbBlindNonMatched.Name = "rbBlindNonMatched";
            this.rbBlindNonMatched.Size = new System.Drawing.Size(103, 16);
            this.rbBlindNonMatched.TabIndex = 1;
            this.rbBlindNonMatched.Text = "ブラインド化解除";
            this.rbBlindNonMatched.UseVisualStyleBackColor = true;

            // rbBlindMatched
            this.rbBlindMatched.AutoSize = true;
            this.rbBlindMatched.Checked = true;
            this.rbBlindMatched.Location = new System.Drawing.Point(7, 17);
            this.rbBlindMatched.Name = "rbBlindMatched";
            this.rbBlindMatched.Size = new System.Drawing.Size(103, 16);
            this.rbBlindMatched.TabIndex = 0;
            this.rbBlindMatched.TabStop = true;
            this.rbBlindMatched.Text = "ブラインド化実施";
            this.rbBlindMatched.UseVisualStyleBackColor = true;

            // btnBlindSelected ~ btnBlindAllExecute
            this.btnBlindSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBlindSelected.Location = new System.Drawing.Point(14, 413);
            this.btnBlindSelected.Name = "btnBlindSelected";
            this.btnBlindSelected.Size = new System.Drawing.Size(71, 23);
            this.btnBlindSelected.TabIndex = 12;
            this.btnBlindSelected.Text = "指定実行";
            this.btnBlindSelected.UseVisualStyleBackColor = true;
            this.btnBlindSelected.Click += new System.EventHandler(this.btnBlindSelected_Click);

            this.btnBlindOutside.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBlindOutside.Location = new System.Drawing.Point(91, 413);
            this.btnBlindOutside.Name = "btnBlindOutside";
            this.btnBlindOutside.Size = new System.Drawing.Size(76, 23);
            this.btnBlindOutside.TabIndex = 13;
            this.btnBlindOutside.Text = "指定外実行";
            this.btnBlindOutside.UseVisualStyleBackColor = true;
            this.btnBlindOutside.Click += new System.EventHandler(this.btnBlindOutside_Click);

            this.btnUnblindSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUnblindSelected.Location = new System.Drawing.Point(173, 413);
            this.btnUnblindSelected.Name = "btnUnblindSelected";
            this.btnUnblindSelected.Size = new System.Drawing.Size(71, 23);
            this.btnUnblindSelected.TabIndex = 14;
            this.btnUnblindSelected.Text = "指定解除";
            this.btnUnblindSelected.UseVisualStyleBackColor = true;
            this.btnUnblindSelected.Click += new System.EventHandler(this.btnUnblindSelected_Click);

            this.btnUnblindAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUnblindAll.Location = new System.Drawing.Point(132, 442);
            this.btnUnblindAll.Name = "btnUnblindAll";
            this.btnUnblindAll.Size = new System.Drawing.Size(112, 23);
            this.btnUnblindAll.TabIndex = 15;
            this.btnUnblindAll.Text = "全パーツ解除";
            this.btnUnblindAll.UseVisualStyleBackColor = true;
            this.btnUnblindAll.Click += new System.EventHandler(this.btnUnblindAll_Click);

            this.btnBlindAllExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBlindAllExecute.Location = new System.Drawing.Point(14, 442);
            this.btnBlindAllExecute.Name = "btnBlindAllExecute";
            this.btnBlindAllExecute.Size = new System.Drawing.Size(112, 23);
            this.btnBlindAllExecute.TabIndex = 16;
            this.btnBlindAllExecute.Text = "全パーツ実行";
            this.btnBlindAllExecute.UseVisualStyleBackColor = true;
            this.btnBlindAllExecute.Click += new System.EventHandler(this.btnBlindAllExecute_Click);

            // lblVersion
            this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVersion.AutoSize = true;
            this.lblVersion.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblVersion.Location = new System.Drawing.Point(234, 496);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(50, 11);
            this.lblVersion.TabIndex = 17;
            this.lblVersion.Text = "Ver X.X.X";

            // DataGridViewカラム初期化
            this.colNo.FillWeight = 60.91371F;
            this.colNo.HeaderText = "No";
            this.colNo.Name = "colNo";
            this.colNo.ReadOnly = true;

            this.colKeyword.FillWeight = 153.4818F;
            this.colKeyword.HeaderText = "キーワード";
            this.colKeyword.Name = "colKeyword";
            this.colKeyword.ReadOnly = true;

            this.colMode.FillWeight = 102.052F;
            this.colMode.HeaderText = "検索";
            this.colMode.Name = "colMode";
            this.colMode.ReadOnly = true;

            this.colType.FillWeight = 83.55255F;
            this.colType.HeaderText = "ﾌﾞﾗｲﾝﾄﾞ";
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;

            this.colTarget.HeaderText = "対象";
            this.colTarget.Name = "colTarget";
            this.colTarget.ReadOnly = true;

            // MainForm
            this.AcceptButton = this.btnExecute;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(294, 538);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbSearchTarget);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbMatchMode);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnBlindAllExecute);
            this.Controls.Add(this.btnUnblindAll);
            this.Controls.Add(this.btnUnblindSelected);
            this.Controls.Add(this.btnBlindOutside);
            this.Controls.Add(this.btnBlindSelected);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnAddFavorite);
            this.Controls.Add(this.dgvFavorites);
            this.Controls.Add(this.chkTopMost);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.btnExecute);
            this.Controls.Add(this.txtSearchWord);
            this.Controls.Add(this.lblSearch);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ブラインドパーツツール";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);

            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFavorites)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
