namespace カテゴリページ更新君
{
    partial class Form1
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.categoryNameGet = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.検索置換ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoom編集ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.コピーToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ペーストToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.選択行チェックToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.選択行チェック外すToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.すべてチェックToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.すべてチェック外すToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.チェック行を絞込ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.お気に入り追加ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.お気に入り削除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.お気に入り絞込ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.カテゴリページを開くToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.更新処理エラー絞込ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.更新処理エラー確認ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.戻すToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.フィールタ解除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.httphttps一括置換ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.categoryGet = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.shop情報ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.楽天RMSログイン情報 = new System.Windows.Forms.ToolStripMenuItem();
            this.zalmeFen認証キーToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ファイルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.書出しToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.読み込みToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.復元ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.バージョンToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.マニュアルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.よくある質問ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bupdate = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.eventLog1 = new System.Diagnostics.EventLog();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ErrorText = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eventLog1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // categoryNameGet
            // 
            this.categoryNameGet.Location = new System.Drawing.Point(6, 29);
            this.categoryNameGet.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.categoryNameGet.Name = "categoryNameGet";
            this.categoryNameGet.Size = new System.Drawing.Size(126, 36);
            this.categoryNameGet.TabIndex = 0;
            this.categoryNameGet.Text = "全カテゴリ一覧取得";
            this.categoryNameGet.UseVisualStyleBackColor = true;
            this.categoryNameGet.Click += new System.EventHandler(this.categoryNameGet_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.Location = new System.Drawing.Point(6, 120);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(746, 435);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView1_CellBeginEdit);
            this.dataGridView1.CellContextMenuStripNeeded += new System.Windows.Forms.DataGridViewCellContextMenuStripNeededEventHandler(this.dataGridView1_CellContextMenuStripNeeded);
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseClick);
            this.dataGridView1.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellMouseEnter);
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            this.dataGridView1.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.dataGridView1_CellToolTipTextNeeded);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.検索置換ToolStripMenuItem,
            this.zoom編集ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.コピーToolStripMenuItem,
            this.ペーストToolStripMenuItem,
            this.toolStripMenuItem2,
            this.選択行チェックToolStripMenuItem,
            this.選択行チェック外すToolStripMenuItem,
            this.すべてチェックToolStripMenuItem,
            this.すべてチェック外すToolStripMenuItem,
            this.チェック行を絞込ToolStripMenuItem,
            this.toolStripMenuItem3,
            this.お気に入り追加ToolStripMenuItem,
            this.お気に入り削除ToolStripMenuItem,
            this.お気に入り絞込ToolStripMenuItem,
            this.toolStripMenuItem5,
            this.カテゴリページを開くToolStripMenuItem,
            this.toolStripMenuItem4,
            this.更新処理エラー絞込ToolStripMenuItem,
            this.更新処理エラー確認ToolStripMenuItem,
            this.toolStripMenuItem6,
            this.戻すToolStripMenuItem,
            this.フィールタ解除ToolStripMenuItem,
            this.httphttps一括置換ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(229, 436);
            // 
            // 検索置換ToolStripMenuItem
            // 
            this.検索置換ToolStripMenuItem.Name = "検索置換ToolStripMenuItem";
            this.検索置換ToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.検索置換ToolStripMenuItem.Text = "検索・置換・絞込";
            this.検索置換ToolStripMenuItem.Click += new System.EventHandler(this.検索置換ToolStripMenuItem_Click);
            // 
            // zoom編集ToolStripMenuItem
            // 
            this.zoom編集ToolStripMenuItem.Name = "zoom編集ToolStripMenuItem";
            this.zoom編集ToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.zoom編集ToolStripMenuItem.Text = "編集画面を開く";
            this.zoom編集ToolStripMenuItem.Click += new System.EventHandler(this.zoom編集ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(225, 6);
            // 
            // コピーToolStripMenuItem
            // 
            this.コピーToolStripMenuItem.Name = "コピーToolStripMenuItem";
            this.コピーToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.コピーToolStripMenuItem.Text = "コピー";
            this.コピーToolStripMenuItem.Click += new System.EventHandler(this.コピーToolStripMenuItem_Click);
            // 
            // ペーストToolStripMenuItem
            // 
            this.ペーストToolStripMenuItem.Name = "ペーストToolStripMenuItem";
            this.ペーストToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.ペーストToolStripMenuItem.Text = "ペースト";
            this.ペーストToolStripMenuItem.Click += new System.EventHandler(this.ペーストToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(225, 6);
            // 
            // 選択行チェックToolStripMenuItem
            // 
            this.選択行チェックToolStripMenuItem.Name = "選択行チェックToolStripMenuItem";
            this.選択行チェックToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.選択行チェックToolStripMenuItem.Text = "選択行チェック";
            this.選択行チェックToolStripMenuItem.Click += new System.EventHandler(this.選択行チェックToolStripMenuItem_Click);
            // 
            // 選択行チェック外すToolStripMenuItem
            // 
            this.選択行チェック外すToolStripMenuItem.Name = "選択行チェック外すToolStripMenuItem";
            this.選択行チェック外すToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.選択行チェック外すToolStripMenuItem.Text = "選択行チェック外す";
            this.選択行チェック外すToolStripMenuItem.Click += new System.EventHandler(this.選択行チェック外すToolStripMenuItem_Click);
            // 
            // すべてチェックToolStripMenuItem
            // 
            this.すべてチェックToolStripMenuItem.Name = "すべてチェックToolStripMenuItem";
            this.すべてチェックToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.すべてチェックToolStripMenuItem.Text = "すべてチェック";
            this.すべてチェックToolStripMenuItem.Click += new System.EventHandler(this.すべてチェックToolStripMenuItem_Click);
            // 
            // すべてチェック外すToolStripMenuItem
            // 
            this.すべてチェック外すToolStripMenuItem.Name = "すべてチェック外すToolStripMenuItem";
            this.すべてチェック外すToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.すべてチェック外すToolStripMenuItem.Text = "すべてチェック外す";
            this.すべてチェック外すToolStripMenuItem.Click += new System.EventHandler(this.すべてチェック外すToolStripMenuItem_Click);
            // 
            // チェック行を絞込ToolStripMenuItem
            // 
            this.チェック行を絞込ToolStripMenuItem.Name = "チェック行を絞込ToolStripMenuItem";
            this.チェック行を絞込ToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.チェック行を絞込ToolStripMenuItem.Text = "チェック行を絞込";
            this.チェック行を絞込ToolStripMenuItem.Click += new System.EventHandler(this.チェック行を絞込ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(225, 6);
            // 
            // お気に入り追加ToolStripMenuItem
            // 
            this.お気に入り追加ToolStripMenuItem.Name = "お気に入り追加ToolStripMenuItem";
            this.お気に入り追加ToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.お気に入り追加ToolStripMenuItem.Text = "お気に入り追加";
            this.お気に入り追加ToolStripMenuItem.Click += new System.EventHandler(this.お気に入り追加ToolStripMenuItem_Click);
            // 
            // お気に入り削除ToolStripMenuItem
            // 
            this.お気に入り削除ToolStripMenuItem.Name = "お気に入り削除ToolStripMenuItem";
            this.お気に入り削除ToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.お気に入り削除ToolStripMenuItem.Text = "お気に入り削除";
            this.お気に入り削除ToolStripMenuItem.Click += new System.EventHandler(this.お気に入り削除ToolStripMenuItem_Click);
            // 
            // お気に入り絞込ToolStripMenuItem
            // 
            this.お気に入り絞込ToolStripMenuItem.Name = "お気に入り絞込ToolStripMenuItem";
            this.お気に入り絞込ToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.お気に入り絞込ToolStripMenuItem.Text = "お気に入り絞込";
            this.お気に入り絞込ToolStripMenuItem.Click += new System.EventHandler(this.お気に入り絞込ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(225, 6);
            // 
            // カテゴリページを開くToolStripMenuItem
            // 
            this.カテゴリページを開くToolStripMenuItem.Name = "カテゴリページを開くToolStripMenuItem";
            this.カテゴリページを開くToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.カテゴリページを開くToolStripMenuItem.Text = "カテゴリページを開く";
            this.カテゴリページを開くToolStripMenuItem.Visible = false;
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(225, 6);
            this.toolStripMenuItem4.Visible = false;
            // 
            // 更新処理エラー絞込ToolStripMenuItem
            // 
            this.更新処理エラー絞込ToolStripMenuItem.Name = "更新処理エラー絞込ToolStripMenuItem";
            this.更新処理エラー絞込ToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.更新処理エラー絞込ToolStripMenuItem.Text = "エラー絞り込み";
            this.更新処理エラー絞込ToolStripMenuItem.Click += new System.EventHandler(this.更新処理エラー絞込ToolStripMenuItem_Click);
            // 
            // 更新処理エラー確認ToolStripMenuItem
            // 
            this.更新処理エラー確認ToolStripMenuItem.Name = "更新処理エラー確認ToolStripMenuItem";
            this.更新処理エラー確認ToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.更新処理エラー確認ToolStripMenuItem.Text = "エラー確認";
            this.更新処理エラー確認ToolStripMenuItem.Click += new System.EventHandler(this.更新処理エラー確認ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(225, 6);
            // 
            // 戻すToolStripMenuItem
            // 
            this.戻すToolStripMenuItem.Name = "戻すToolStripMenuItem";
            this.戻すToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.戻すToolStripMenuItem.Text = "元に戻す";
            this.戻すToolStripMenuItem.Click += new System.EventHandler(this.戻すToolStripMenuItem_Click);
            // 
            // フィールタ解除ToolStripMenuItem
            // 
            this.フィールタ解除ToolStripMenuItem.Name = "フィールタ解除ToolStripMenuItem";
            this.フィールタ解除ToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.フィールタ解除ToolStripMenuItem.Text = "絞込解除";
            this.フィールタ解除ToolStripMenuItem.Click += new System.EventHandler(this.フィールタ解除ToolStripMenuItem_Click);
            // 
            // httphttps一括置換ToolStripMenuItem
            // 
            this.httphttps一括置換ToolStripMenuItem.Name = "httphttps一括置換ToolStripMenuItem";
            this.httphttps一括置換ToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.httphttps一括置換ToolStripMenuItem.Text = "[http:] → [https:]一括置換";
            this.httphttps一括置換ToolStripMenuItem.Visible = false;
            this.httphttps一括置換ToolStripMenuItem.Click += new System.EventHandler(this.httphttps一括置換ToolStripMenuItem_Click);
            // 
            // categoryGet
            // 
            this.categoryGet.Location = new System.Drawing.Point(138, 28);
            this.categoryGet.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.categoryGet.Name = "categoryGet";
            this.categoryGet.Size = new System.Drawing.Size(173, 36);
            this.categoryGet.TabIndex = 3;
            this.categoryGet.Text = "チェックカテゴリ詳細取得";
            this.categoryGet.UseVisualStyleBackColor = true;
            this.categoryGet.Click += new System.EventHandler(this.categoryGet_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(587, 74);
            this.button1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(133, 36);
            this.button1.TabIndex = 4;
            this.button1.Text = "カテゴリTEST";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(12, 562);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 18);
            this.label1.TabIndex = 5;
            this.label1.Text = "xxx";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(1216, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 18);
            this.label2.TabIndex = 6;
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.shop情報ToolStripMenuItem,
            this.ファイルToolStripMenuItem,
            this.復元ToolStripMenuItem,
            this.ヘルプToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(762, 24);
            this.menuStrip1.TabIndex = 7;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // shop情報ToolStripMenuItem
            // 
            this.shop情報ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.楽天RMSログイン情報,
            this.zalmeFen認証キーToolStripMenuItem});
            this.shop情報ToolStripMenuItem.Name = "shop情報ToolStripMenuItem";
            this.shop情報ToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
            this.shop情報ToolStripMenuItem.Text = "設定";
            this.shop情報ToolStripMenuItem.Click += new System.EventHandler(this.shop情報ToolStripMenuItem_Click);
            // 
            // 楽天RMSログイン情報
            // 
            this.楽天RMSログイン情報.Name = "楽天RMSログイン情報";
            this.楽天RMSログイン情報.Size = new System.Drawing.Size(158, 22);
            this.楽天RMSログイン情報.Text = "楽天ログイン情報";
            this.楽天RMSログイン情報.Click += new System.EventHandler(this.楽天RMSログイン情報_Click);
            // 
            // zalmeFen認証キーToolStripMenuItem
            // 
            this.zalmeFen認証キーToolStripMenuItem.Name = "zalmeFen認証キーToolStripMenuItem";
            this.zalmeFen認証キーToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.zalmeFen認証キーToolStripMenuItem.Text = "認証キー";
            this.zalmeFen認証キーToolStripMenuItem.Click += new System.EventHandler(this.zalmeFen認証キーToolStripMenuItem_Click);
            // 
            // ファイルToolStripMenuItem
            // 
            this.ファイルToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.書出しToolStripMenuItem,
            this.読み込みToolStripMenuItem});
            this.ファイルToolStripMenuItem.Name = "ファイルToolStripMenuItem";
            this.ファイルToolStripMenuItem.Size = new System.Drawing.Size(53, 20);
            this.ファイルToolStripMenuItem.Text = "ファイル";
            this.ファイルToolStripMenuItem.Visible = false;
            // 
            // 書出しToolStripMenuItem
            // 
            this.書出しToolStripMenuItem.Name = "書出しToolStripMenuItem";
            this.書出しToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.書出しToolStripMenuItem.Text = "書き出し";
            this.書出しToolStripMenuItem.Click += new System.EventHandler(this.書出しToolStripMenuItem_Click);
            // 
            // 読み込みToolStripMenuItem
            // 
            this.読み込みToolStripMenuItem.Name = "読み込みToolStripMenuItem";
            this.読み込みToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.読み込みToolStripMenuItem.Text = "読み込み";
            this.読み込みToolStripMenuItem.Click += new System.EventHandler(this.読み込みToolStripMenuItem_Click);
            // 
            // 復元ToolStripMenuItem
            // 
            this.復元ToolStripMenuItem.Name = "復元ToolStripMenuItem";
            this.復元ToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
            this.復元ToolStripMenuItem.Text = "復元";
            this.復元ToolStripMenuItem.Click += new System.EventHandler(this.復元ToolStripMenuItem_Click);
            // 
            // ヘルプToolStripMenuItem
            // 
            this.ヘルプToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.バージョンToolStripMenuItem,
            this.マニュアルToolStripMenuItem,
            this.よくある質問ToolStripMenuItem});
            this.ヘルプToolStripMenuItem.Name = "ヘルプToolStripMenuItem";
            this.ヘルプToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.ヘルプToolStripMenuItem.Text = "ヘルプ";
            this.ヘルプToolStripMenuItem.Click += new System.EventHandler(this.ヘルプToolStripMenuItem_Click);
            // 
            // バージョンToolStripMenuItem
            // 
            this.バージョンToolStripMenuItem.Name = "バージョンToolStripMenuItem";
            this.バージョンToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.バージョンToolStripMenuItem.Text = "バージョン";
            this.バージョンToolStripMenuItem.Click += new System.EventHandler(this.バージョンToolStripMenuItem_Click);
            // 
            // マニュアルToolStripMenuItem
            // 
            this.マニュアルToolStripMenuItem.Name = "マニュアルToolStripMenuItem";
            this.マニュアルToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.マニュアルToolStripMenuItem.Text = "マニュアル";
            this.マニュアルToolStripMenuItem.Click += new System.EventHandler(this.マニュアルToolStripMenuItem_Click);
            // 
            // よくある質問ToolStripMenuItem
            // 
            this.よくある質問ToolStripMenuItem.Name = "よくある質問ToolStripMenuItem";
            this.よくある質問ToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.よくある質問ToolStripMenuItem.Text = "よくある質問";
            this.よくある質問ToolStripMenuItem.Click += new System.EventHandler(this.よくある質問ToolStripMenuItem_Click);
            // 
            // bupdate
            // 
            this.bupdate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.bupdate.ForeColor = System.Drawing.Color.White;
            this.bupdate.Location = new System.Drawing.Point(6, 77);
            this.bupdate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bupdate.Name = "bupdate";
            this.bupdate.Size = new System.Drawing.Size(110, 36);
            this.bupdate.TabIndex = 9;
            this.bupdate.Text = "RMSに反映";
            this.bupdate.UseVisualStyleBackColor = false;
            this.bupdate.Click += new System.EventHandler(this.bupdate_Click);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(390, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 18);
            this.label3.TabIndex = 10;
            this.label3.Text = "20200720";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.label3.Visible = false;
            // 
            // eventLog1
            // 
            this.eventLog1.SynchronizingObject = this;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(178, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0, 18);
            this.label4.TabIndex = 11;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownWidth = 400;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(328, 34);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(253, 26);
            this.comboBox1.TabIndex = 14;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(6, 133);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(172, 163);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 16;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(57, 562);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(356, 18);
            this.label5.TabIndex = 17;
            this.label5.Text = "※説明文をダブルクリックすると説明文の編集画面を開きます。";
            // 
            // ErrorText
            // 
            this.ErrorText.Location = new System.Drawing.Point(438, 70);
            this.ErrorText.Multiline = true;
            this.ErrorText.Name = "ErrorText";
            this.ErrorText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ErrorText.Size = new System.Drawing.Size(312, 43);
            this.ErrorText.TabIndex = 18;
            // 
            // button2
            // 
            this.button2.Font = new System.Drawing.Font("メイリオ", 8F);
            this.button2.Location = new System.Drawing.Point(587, 29);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(147, 36);
            this.button2.TabIndex = 19;
            this.button2.Text = "セットカテゴリ一覧取得";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button5
            // 
            this.button5.ForeColor = System.Drawing.Color.Blue;
            this.button5.Location = new System.Drawing.Point(340, 83);
            this.button5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(89, 25);
            this.button5.TabIndex = 38;
            this.button5.Text = "削除タグ復元";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button4
            // 
            this.button4.ForeColor = System.Drawing.Color.Red;
            this.button4.Location = new System.Drawing.Point(241, 83);
            this.button4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(89, 25);
            this.button4.TabIndex = 37;
            this.button4.Text = "禁止タグ削除";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(53)))), ((int)(((byte)(59)))));
            this.button3.Enabled = false;
            this.button3.ForeColor = System.Drawing.Color.White;
            this.button3.Location = new System.Drawing.Point(120, 77);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(110, 36);
            this.button3.TabIndex = 39;
            this.button3.Text = "中止";
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(658, -21);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(163, 70);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(762, 583);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.categoryNameGet);
            this.Controls.Add(this.categoryGet);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.ErrorText);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.bupdate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.label5);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "カテゴリページ更新君(R)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.SizeChanged += new System.EventHandler(this.Form1_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eventLog1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button categoryNameGet;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button categoryGet;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem shop情報ToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 検索置換ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 選択行チェックToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 選択行チェック外すToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem すべてチェックToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem すべてチェック外すToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.Button bupdate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripMenuItem コピーToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ペーストToolStripMenuItem;
        private System.Diagnostics.EventLog eventLog1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ToolStripMenuItem フィールタ解除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem カテゴリページを開くToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 戻すToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem チェック行を絞込ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem お気に入り追加ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem お気に入り削除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem お気に入り絞込ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoom編集ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem 更新処理エラー確認ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem 更新処理エラー絞込ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem httphttps一括置換ToolStripMenuItem;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.ToolStripMenuItem ファイルToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 書出しToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 読み込みToolStripMenuItem;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ToolStripMenuItem zalmeFen認証キーToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 楽天RMSログイン情報;
        private System.Windows.Forms.TextBox ErrorText;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.ToolStripMenuItem 復元ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ヘルプToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem バージョンToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem マニュアルToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem よくある質問ToolStripMenuItem;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
