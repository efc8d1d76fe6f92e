namespace ShiShiBianPai
{
    partial class MainForm
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.tvGU = new System.Windows.Forms.TreeView();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tpBianPai = new System.Windows.Forms.TabPage();
            this.lblXueShengShu = new System.Windows.Forms.Label();
            this.lblShiShiShu = new System.Windows.Forms.Label();
            this.lblZuoWeiShu = new System.Windows.Forms.Label();
            this.lblBianPaiShu = new System.Windows.Forms.Label();
            this.lblCheck = new System.Windows.Forms.Label();
            this.gbCeLue = new System.Windows.Forms.GroupBox();
            this.rbShunXu = new System.Windows.Forms.RadioButton();
            this.rbShuiJi = new System.Windows.Forms.RadioButton();
            this.btnBianPai = new System.Windows.Forms.Button();
            this.dgvView = new System.Windows.Forms.DataGridView();
            this.colKeMu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colZuoWeiShu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKaoShengShu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBianPaiShu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPass = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tpChaXun = new System.Windows.Forms.TabPage();
            this.lblKeMu = new System.Windows.Forms.Label();
            this.cbKeMu = new System.Windows.Forms.ComboBox();
            this.lblZuoWei1 = new System.Windows.Forms.Label();
            this.cbShiShi1 = new System.Windows.Forms.ComboBox();
            this.tbZuoWei1 = new System.Windows.Forms.TextBox();
            this.lblZuoWeiShu1 = new System.Windows.Forms.Label();
            this.lblInfo1 = new System.Windows.Forms.Label();
            this.lblZuoWei2 = new System.Windows.Forms.Label();
            this.cbShiShi2 = new System.Windows.Forms.ComboBox();
            this.tbZuoWei2 = new System.Windows.Forms.TextBox();
            this.lblZuoWeiShu2 = new System.Windows.Forms.Label();
            this.lblInfo2 = new System.Windows.Forms.Label();
            this.btnChaXun = new System.Windows.Forms.Button();
            this.btnDiaoHuan = new System.Windows.Forms.Button();
            this.tpDaoChu = new System.Windows.Forms.TabPage();
            this.lblDaoChuNianJi = new System.Windows.Forms.Label();
            this.cbDaoChuNianJi = new System.Windows.Forms.ComboBox();
            this.btnDaoChu = new System.Windows.Forms.Button();
            this.tpDaYin = new System.Windows.Forms.TabPage();
            this.lblDaYinNianJi = new System.Windows.Forms.Label();
            this.cbDaYinNianJi = new System.Windows.Forms.ComboBox();
            this.lblExamName = new System.Windows.Forms.Label();
            this.tbExamName = new System.Windows.Forms.TextBox();
            this.lblPageCols = new System.Windows.Forms.Label();
            this.nudPageCols = new System.Windows.Forms.NumericUpDown();
            this.lblDaYinLeiXing = new System.Windows.Forms.Label();
            this.cbDaYinLeiXing = new System.Windows.Forms.ComboBox();
            this.btnYuLan = new System.Windows.Forms.Button();
            this.btnDaYin = new System.Windows.Forms.Button();
            this.tabMain.SuspendLayout();
            this.tpBianPai.SuspendLayout();
            this.gbCeLue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvView)).BeginInit();
            this.tpChaXun.SuspendLayout();
            this.tpDaoChu.SuspendLayout();
            this.tpDaYin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPageCols)).BeginInit();
            this.SuspendLayout();
            // 
            // tvGU
            // 
            this.tvGU.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvGU.HideSelection = false;
            this.tvGU.Location = new System.Drawing.Point(0, 0);
            this.tvGU.Name = "tvGU";
            this.tvGU.Size = new System.Drawing.Size(160, 520);
            this.tvGU.TabIndex = 0;
            this.tvGU.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvGU_AfterSelect);
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tpBianPai);
            this.tabMain.Controls.Add(this.tpChaXun);
            this.tabMain.Controls.Add(this.tpDaoChu);
            this.tabMain.Controls.Add(this.tpDaYin);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Location = new System.Drawing.Point(160, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(640, 520);
            this.tabMain.TabIndex = 1;
            // 
            // tpBianPai
            // 
            this.tpBianPai.Controls.Add(this.lblXueShengShu);
            this.tpBianPai.Controls.Add(this.lblShiShiShu);
            this.tpBianPai.Controls.Add(this.lblZuoWeiShu);
            this.tpBianPai.Controls.Add(this.lblBianPaiShu);
            this.tpBianPai.Controls.Add(this.lblCheck);
            this.tpBianPai.Controls.Add(this.gbCeLue);
            this.tpBianPai.Controls.Add(this.btnBianPai);
            this.tpBianPai.Controls.Add(this.dgvView);
            this.tpBianPai.Location = new System.Drawing.Point(4, 26);
            this.tpBianPai.Name = "tpBianPai";
            this.tpBianPai.Size = new System.Drawing.Size(632, 490);
            this.tpBianPai.TabIndex = 0;
            this.tpBianPai.Text = "编排";
            // 
            // lblXueShengShu
            // 
            this.lblXueShengShu.AutoSize = true;
            this.lblXueShengShu.Location = new System.Drawing.Point(12, 12);
            this.lblXueShengShu.Name = "lblXueShengShu";
            this.lblXueShengShu.Text = "考生数：";
            // 
            // lblShiShiShu
            // 
            this.lblShiShiShu.AutoSize = true;
            this.lblShiShiShu.Location = new System.Drawing.Point(160, 12);
            this.lblShiShiShu.Name = "lblShiShiShu";
            this.lblShiShiShu.Text = "考场数：";
            // 
            // lblZuoWeiShu
            // 
            this.lblZuoWeiShu.AutoSize = true;
            this.lblZuoWeiShu.Location = new System.Drawing.Point(308, 12);
            this.lblZuoWeiShu.Name = "lblZuoWeiShu";
            this.lblZuoWeiShu.Text = "座位数：";
            // 
            // lblBianPaiShu
            // 
            this.lblBianPaiShu.AutoSize = true;
            this.lblBianPaiShu.Location = new System.Drawing.Point(456, 12);
            this.lblBianPaiShu.Name = "lblBianPaiShu";
            this.lblBianPaiShu.Text = "已编排：";
            // 
            // lblCheck
            // 
            this.lblCheck.AutoSize = true;
            this.lblCheck.Location = new System.Drawing.Point(12, 40);
            this.lblCheck.Name = "lblCheck";
            this.lblCheck.Text = "座位检查：";
            // 
            // gbCeLue
            // 
            this.gbCeLue.Controls.Add(this.rbShunXu);
            this.gbCeLue.Controls.Add(this.rbShuiJi);
            this.gbCeLue.Location = new System.Drawing.Point(12, 66);
            this.gbCeLue.Name = "gbCeLue";
            this.gbCeLue.Size = new System.Drawing.Size(240, 52);
            this.gbCeLue.TabIndex = 0;
            this.gbCeLue.TabStop = false;
            this.gbCeLue.Text = "编排策略";
            // 
            // rbShunXu
            // 
            this.rbShunXu.AutoSize = true;
            this.rbShunXu.Checked = true;
            this.rbShunXu.Location = new System.Drawing.Point(16, 22);
            this.rbShunXu.Name = "rbShunXu";
            this.rbShunXu.TabIndex = 0;
            this.rbShunXu.TabStop = true;
            this.rbShunXu.Text = "顺序";
            this.rbShunXu.CheckedChanged += new System.EventHandler(this.rbCeLue_CheckedChanged);
            // 
            // rbShuiJi
            // 
            this.rbShuiJi.AutoSize = true;
            this.rbShuiJi.Location = new System.Drawing.Point(120, 22);
            this.rbShuiJi.Name = "rbShuiJi";
            this.rbShuiJi.TabIndex = 1;
            this.rbShuiJi.Text = "随机";
            this.rbShuiJi.CheckedChanged += new System.EventHandler(this.rbCeLue_CheckedChanged);
            // 
            // btnBianPai
            // 
            this.btnBianPai.Location = new System.Drawing.Point(270, 80);
            this.btnBianPai.Name = "btnBianPai";
            this.btnBianPai.Size = new System.Drawing.Size(100, 30);
            this.btnBianPai.TabIndex = 1;
            this.btnBianPai.Text = "编排";
            this.btnBianPai.Click += new System.EventHandler(this.btnBianPai_Click);
            // 
            // dgvView
            // 
            this.dgvView.AllowUserToAddRows = false;
            this.dgvView.AllowUserToDeleteRows = false;
            this.dgvView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvView.AutoGenerateColumns = false;
            this.dgvView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colKeMu,
            this.colZuoWeiShu,
            this.colKaoShengShu,
            this.colBianPaiShu,
            this.colPass});
            this.dgvView.Location = new System.Drawing.Point(12, 130);
            this.dgvView.Name = "dgvView";
            this.dgvView.ReadOnly = true;
            this.dgvView.RowHeadersVisible = false;
            this.dgvView.Size = new System.Drawing.Size(608, 348);
            this.dgvView.TabIndex = 2;
            // 
            // colKeMu
            // 
            this.colKeMu.DataPropertyName = "KeMu";
            this.colKeMu.HeaderText = "科目";
            this.colKeMu.Name = "colKeMu";
            this.colKeMu.Width = 200;
            // 
            // colZuoWeiShu
            // 
            this.colZuoWeiShu.DataPropertyName = "ZuoWeiShu";
            this.colZuoWeiShu.HeaderText = "座位数";
            this.colZuoWeiShu.Name = "colZuoWeiShu";
            // 
            // colKaoShengShu
            // 
            this.colKaoShengShu.DataPropertyName = "KaoShengShu";
            this.colKaoShengShu.HeaderText = "考生数";
            this.colKaoShengShu.Name = "colKaoShengShu";
            // 
            // colBianPaiShu
            // 
            this.colBianPaiShu.DataPropertyName = "BianPaiShu";
            this.colBianPaiShu.HeaderText = "已编排";
            this.colBianPaiShu.Name = "colBianPaiShu";
            // 
            // colPass
            // 
            this.colPass.DataPropertyName = "Pass";
            this.colPass.HeaderText = "座位够";
            this.colPass.Name = "colPass";
            // 
            // tpChaXun
            // 
            this.tpChaXun.Controls.Add(this.lblKeMu);
            this.tpChaXun.Controls.Add(this.cbKeMu);
            this.tpChaXun.Controls.Add(this.lblZuoWei1);
            this.tpChaXun.Controls.Add(this.cbShiShi1);
            this.tpChaXun.Controls.Add(this.tbZuoWei1);
            this.tpChaXun.Controls.Add(this.lblZuoWeiShu1);
            this.tpChaXun.Controls.Add(this.lblInfo1);
            this.tpChaXun.Controls.Add(this.lblZuoWei2);
            this.tpChaXun.Controls.Add(this.cbShiShi2);
            this.tpChaXun.Controls.Add(this.tbZuoWei2);
            this.tpChaXun.Controls.Add(this.lblZuoWeiShu2);
            this.tpChaXun.Controls.Add(this.lblInfo2);
            this.tpChaXun.Controls.Add(this.btnChaXun);
            this.tpChaXun.Controls.Add(this.btnDiaoHuan);
            this.tpChaXun.Location = new System.Drawing.Point(4, 26);
            this.tpChaXun.Name = "tpChaXun";
            this.tpChaXun.Size = new System.Drawing.Size(632, 490);
            this.tpChaXun.TabIndex = 1;
            this.tpChaXun.Text = "查询调换";
            // 
            // lblKeMu
            // 
            this.lblKeMu.AutoSize = true;
            this.lblKeMu.Location = new System.Drawing.Point(12, 16);
            this.lblKeMu.Name = "lblKeMu";
            this.lblKeMu.Text = "科目（可不选）：";
            // 
            // cbKeMu
            // 
            this.cbKeMu.Location = new System.Drawing.Point(130, 12);
            this.cbKeMu.Name = "cbKeMu";
            this.cbKeMu.Size = new System.Drawing.Size(200, 25);
            this.cbKeMu.TabIndex = 0;
            // 
            // lblZuoWei1
            // 
            this.lblZuoWei1.AutoSize = true;
            this.lblZuoWei1.Location = new System.Drawing.Point(12, 56);
            this.lblZuoWei1.Name = "lblZuoWei1";
            this.lblZuoWei1.Text = "座位1  考场/座号：";
            // 
            // cbShiShi1
            // 
            this.cbShiShi1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbShiShi1.Location = new System.Drawing.Point(130, 52);
            this.cbShiShi1.Name = "cbShiShi1";
            this.cbShiShi1.Size = new System.Drawing.Size(100, 25);
            this.cbShiShi1.TabIndex = 1;
            // 
            // tbZuoWei1
            // 
            this.tbZuoWei1.Location = new System.Drawing.Point(240, 52);
            this.tbZuoWei1.Name = "tbZuoWei1";
            this.tbZuoWei1.Size = new System.Drawing.Size(60, 25);
            this.tbZuoWei1.TabIndex = 2;
            // 
            // lblZuoWeiShu1
            // 
            this.lblZuoWeiShu1.AutoSize = true;
            this.lblZuoWeiShu1.Location = new System.Drawing.Point(320, 56);
            this.lblZuoWeiShu1.Name = "lblZuoWeiShu1";
            this.lblZuoWeiShu1.Text = "座位数：";
            // 
            // lblInfo1
            // 
            this.lblInfo1.AutoSize = true;
            this.lblInfo1.Location = new System.Drawing.Point(130, 86);
            this.lblInfo1.Name = "lblInfo1";
            this.lblInfo1.Text = "考生：";
            // 
            // lblZuoWei2
            // 
            this.lblZuoWei2.AutoSize = true;
            this.lblZuoWei2.Location = new System.Drawing.Point(12, 126);
            this.lblZuoWei2.Name = "lblZuoWei2";
            this.lblZuoWei2.Text = "座位2  考场/座号：";
            // 
            // cbShiShi2
            // 
            this.cbShiShi2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbShiShi2.Location = new System.Drawing.Point(130, 122);
            this.cbShiShi2.Name = "cbShiShi2";
            this.cbShiShi2.Size = new System.Drawing.Size(100, 25);
            this.cbShiShi2.TabIndex = 3;
            // 
            // tbZuoWei2
            // 
            this.tbZuoWei2.Location = new System.Drawing.Point(240, 122);
            this.tbZuoWei2.Name = "tbZuoWei2";
            this.tbZuoWei2.Size = new System.Drawing.Size(60, 25);
            this.tbZuoWei2.TabIndex = 4;
            // 
            // lblZuoWeiShu2
            // 
            this.lblZuoWeiShu2.AutoSize = true;
            this.lblZuoWeiShu2.Location = new System.Drawing.Point(320, 126);
            this.lblZuoWeiShu2.Name = "lblZuoWeiShu2";
            this.lblZuoWeiShu2.Text = "座位数：";
            // 
            // lblInfo2
            // 
            this.lblInfo2.AutoSize = true;
            this.lblInfo2.Location = new System.Drawing.Point(130, 156);
            this.lblInfo2.Name = "lblInfo2";
            this.lblInfo2.Text = "考生：";
            // 
            // btnChaXun
            // 
            this.btnChaXun.Location = new System.Drawing.Point(130, 196);
            this.btnChaXun.Name = "btnChaXun";
            this.btnChaXun.Size = new System.Drawing.Size(100, 30);
            this.btnChaXun.TabIndex = 5;
            this.btnChaXun.Text = "查询";
            this.btnChaXun.Click += new System.EventHandler(this.btnChaXun_Click);
            // 
            // btnDiaoHuan
            // 
            this.btnDiaoHuan.Location = new System.Drawing.Point(240, 196);
            this.btnDiaoHuan.Name = "btnDiaoHuan";
            this.btnDiaoHuan.Size = new System.Drawing.Size(100, 30);
            this.btnDiaoHuan.TabIndex = 6;
            this.btnDiaoHuan.Text = "调换";
            this.btnDiaoHuan.Click += new System.EventHandler(this.btnDiaoHuan_Click);
            // 
            // tpDaoChu
            // 
            this.tpDaoChu.Controls.Add(this.lblDaoChuNianJi);
            this.tpDaoChu.Controls.Add(this.cbDaoChuNianJi);
            this.tpDaoChu.Controls.Add(this.btnDaoChu);
            this.tpDaoChu.Location = new System.Drawing.Point(4, 26);
            this.tpDaoChu.Name = "tpDaoChu";
            this.tpDaoChu.Size = new System.Drawing.Size(632, 490);
            this.tpDaoChu.TabIndex = 2;
            this.tpDaoChu.Text = "导出";
            // 
            // lblDaoChuNianJi
            // 
            this.lblDaoChuNianJi.AutoSize = true;
            this.lblDaoChuNianJi.Location = new System.Drawing.Point(12, 16);
            this.lblDaoChuNianJi.Name = "lblDaoChuNianJi";
            this.lblDaoChuNianJi.Text = "年级：";
            // 
            // cbDaoChuNianJi
            // 
            this.cbDaoChuNianJi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDaoChuNianJi.Location = new System.Drawing.Point(100, 12);
            this.cbDaoChuNianJi.Name = "cbDaoChuNianJi";
            this.cbDaoChuNianJi.Size = new System.Drawing.Size(150, 25);
            this.cbDaoChuNianJi.TabIndex = 0;
            // 
            // btnDaoChu
            // 
            this.btnDaoChu.Location = new System.Drawing.Point(270, 10);
            this.btnDaoChu.Name = "btnDaoChu";
            this.btnDaoChu.Size = new System.Drawing.Size(110, 30);
            this.btnDaoChu.TabIndex = 1;
            this.btnDaoChu.Text = "导出 Excel";
            this.btnDaoChu.Click += new System.EventHandler(this.btnDaoChu_Click);
            // 
            // tpDaYin
            // 
            this.tpDaYin.Controls.Add(this.lblDaYinNianJi);
            this.tpDaYin.Controls.Add(this.cbDaYinNianJi);
            this.tpDaYin.Controls.Add(this.lblExamName);
            this.tpDaYin.Controls.Add(this.tbExamName);
            this.tpDaYin.Controls.Add(this.lblPageCols);
            this.tpDaYin.Controls.Add(this.nudPageCols);
            this.tpDaYin.Controls.Add(this.lblDaYinLeiXing);
            this.tpDaYin.Controls.Add(this.cbDaYinLeiXing);
            this.tpDaYin.Controls.Add(this.btnYuLan);
            this.tpDaYin.Controls.Add(this.btnDaYin);
            this.tpDaYin.Location = new System.Drawing.Point(4, 26);
            this.tpDaYin.Name = "tpDaYin";
            this.tpDaYin.Size = new System.Drawing.Size(632, 490);
            this.tpDaYin.TabIndex = 3;
            this.tpDaYin.Text = "打印";
            // 
            // lblDaYinNianJi
            // 
            this.lblDaYinNianJi.AutoSize = true;
            this.lblDaYinNianJi.Location = new System.Drawing.Point(12, 16);
            this.lblDaYinNianJi.Name = "lblDaYinNianJi";
            this.lblDaYinNianJi.Text = "年级：";
            // 
            // cbDaYinNianJi
            // 
            this.cbDaYinNianJi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDaYinNianJi.Location = new System.Drawing.Point(100, 12);
            this.cbDaYinNianJi.Name = "cbDaYinNianJi";
            this.cbDaYinNianJi.Size = new System.Drawing.Size(150, 25);
            this.cbDaYinNianJi.TabIndex = 0;
            // 
            // lblExamName
            // 
            this.lblExamName.AutoSize = true;
            this.lblExamName.Location = new System.Drawing.Point(12, 52);
            this.lblExamName.Name = "lblExamName";
            this.lblExamName.Text = "考试名称：";
            // 
            // tbExamName
            // 
            this.tbExamName.Location = new System.Drawing.Point(100, 48);
            this.tbExamName.Name = "tbExamName";
            this.tbExamName.Size = new System.Drawing.Size(280, 25);
            this.tbExamName.TabIndex = 1;
            this.tbExamName.Text = "期末考试";
            // 
            // lblPageCols
            // 
            this.lblPageCols.AutoSize = true;
            this.lblPageCols.Location = new System.Drawing.Point(12, 88);
            this.lblPageCols.Name = "lblPageCols";
            this.lblPageCols.Text = "每页列数：";
            // 
            // nudPageCols
            // 
            this.nudPageCols.Location = new System.Drawing.Point(100, 84);
            this.nudPageCols.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            this.nudPageCols.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudPageCols.Name = "nudPageCols";
            this.nudPageCols.Size = new System.Drawing.Size(60, 25);
            this.nudPageCols.TabIndex = 2;
            this.nudPageCols.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblDaYinLeiXing
            // 
            this.lblDaYinLeiXing.AutoSize = true;
            this.lblDaYinLeiXing.Location = new System.Drawing.Point(12, 124);
            this.lblDaYinLeiXing.Name = "lblDaYinLeiXing";
            this.lblDaYinLeiXing.Text = "打印内容：";
            // 
            // cbDaYinLeiXing
            // 
            this.cbDaYinLeiXing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDaYinLeiXing.Items.AddRange(new object[] {
            "安排表(1) 按班级",
            "安排表(2) 按考场",
            "座位标签(1)",
            "座位标签(2)",
            "考场概况表"});
            this.cbDaYinLeiXing.Location = new System.Drawing.Point(100, 120);
            this.cbDaYinLeiXing.Name = "cbDaYinLeiXing";
            this.cbDaYinLeiXing.Size = new System.Drawing.Size(200, 25);
            this.cbDaYinLeiXing.TabIndex = 3;
            // 
            // btnYuLan
            // 
            this.btnYuLan.Location = new System.Drawing.Point(100, 160);
            this.btnYuLan.Name = "btnYuLan";
            this.btnYuLan.Size = new System.Drawing.Size(110, 30);
            this.btnYuLan.TabIndex = 4;
            this.btnYuLan.Text = "打印预览";
            this.btnYuLan.Click += new System.EventHandler(this.btnYuLan_Click);
            // 
            // btnDaYin
            // 
            this.btnDaYin.Location = new System.Drawing.Point(220, 160);
            this.btnDaYin.Name = "btnDaYin";
            this.btnDaYin.Size = new System.Drawing.Size(110, 30);
            this.btnDaYin.TabIndex = 5;
            this.btnDaYin.Text = "打印";
            this.btnDaYin.Click += new System.EventHandler(this.btnDaYin_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 520);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.tvGU);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "试室编排";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.tabMain.ResumeLayout(false);
            this.tpBianPai.ResumeLayout(false);
            this.tpBianPai.PerformLayout();
            this.gbCeLue.ResumeLayout(false);
            this.gbCeLue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvView)).EndInit();
            this.tpChaXun.ResumeLayout(false);
            this.tpChaXun.PerformLayout();
            this.tpDaoChu.ResumeLayout(false);
            this.tpDaoChu.PerformLayout();
            this.tpDaYin.ResumeLayout(false);
            this.tpDaYin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPageCols)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.TreeView tvGU;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tpBianPai;
        private System.Windows.Forms.Label lblXueShengShu;
        private System.Windows.Forms.Label lblShiShiShu;
        private System.Windows.Forms.Label lblZuoWeiShu;
        private System.Windows.Forms.Label lblBianPaiShu;
        private System.Windows.Forms.Label lblCheck;
        private System.Windows.Forms.GroupBox gbCeLue;
        private System.Windows.Forms.RadioButton rbShunXu;
        private System.Windows.Forms.RadioButton rbShuiJi;
        internal System.Windows.Forms.Button btnBianPai;
        private System.Windows.Forms.DataGridView dgvView;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKeMu;
        private System.Windows.Forms.DataGridViewTextBoxColumn colZuoWeiShu;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKaoShengShu;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBianPaiShu;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colPass;
        private System.Windows.Forms.TabPage tpChaXun;
        private System.Windows.Forms.Label lblKeMu;
        private System.Windows.Forms.ComboBox cbKeMu;
        private System.Windows.Forms.Label lblZuoWei1;
        private System.Windows.Forms.ComboBox cbShiShi1;
        private System.Windows.Forms.TextBox tbZuoWei1;
        private System.Windows.Forms.Label lblZuoWeiShu1;
        private System.Windows.Forms.Label lblInfo1;
        private System.Windows.Forms.Label lblZuoWei2;
        private System.Windows.Forms.ComboBox cbShiShi2;
        private System.Windows.Forms.TextBox tbZuoWei2;
        private System.Windows.Forms.Label lblZuoWeiShu2;
        private System.Windows.Forms.Label lblInfo2;
        private System.Windows.Forms.Button btnChaXun;
        private System.Windows.Forms.Button btnDiaoHuan;
        private System.Windows.Forms.TabPage tpDaoChu;
        private System.Windows.Forms.Label lblDaoChuNianJi;
        private System.Windows.Forms.ComboBox cbDaoChuNianJi;
        private System.Windows.Forms.Button btnDaoChu;
        private System.Windows.Forms.TabPage tpDaYin;
        private System.Windows.Forms.Label lblDaYinNianJi;
        private System.Windows.Forms.ComboBox cbDaYinNianJi;
        private System.Windows.Forms.Label lblExamName;
        private System.Windows.Forms.TextBox tbExamName;
        private System.Windows.Forms.Label lblPageCols;
        private System.Windows.Forms.NumericUpDown nudPageCols;
        private System.Windows.Forms.Label lblDaYinLeiXing;
        private System.Windows.Forms.ComboBox cbDaYinLeiXing;
        private System.Windows.Forms.Button btnYuLan;
        private System.Windows.Forms.Button btnDaYin;
    }
}
