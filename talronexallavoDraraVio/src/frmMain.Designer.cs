namespace talronex.allavo.DraraVio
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
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabMoneyS3 = new System.Windows.Forms.TabPage();
            this.groupBatchDownload = new System.Windows.Forms.GroupBox();
            this.groupMoneyObd = new System.Windows.Forms.GroupBox();
            this.dtMoneyDokAll = new System.Windows.Forms.DateTimePicker();
            this.rbMoneyDokAll = new System.Windows.Forms.RadioButton();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.rbMoneyLastDoklad = new System.Windows.Forms.RadioButton();
            this.groupMoneyTypDok = new System.Windows.Forms.GroupBox();
            this.rbMoneyPrijemka = new System.Windows.Forms.RadioButton();
            this.rbMoneyInv = new System.Windows.Forms.RadioButton();
            this.txtMoneyInv = new System.Windows.Forms.TextBox();
            this.rbMoneyVydajka = new System.Windows.Forms.RadioButton();
            this.rbMoneyDLPrijem = new System.Windows.Forms.RadioButton();
            this.rbMoneyDLVydaj = new System.Windows.Forms.RadioButton();
            this.btnMoneyDownload = new System.Windows.Forms.Button();
            this.btnChooseOutputXML = new System.Windows.Forms.Button();
            this.lblOutputXML = new System.Windows.Forms.Label();
            this.txtMoneyOutputXML = new System.Windows.Forms.TextBox();
            this.groupSyncProducts = new System.Windows.Forms.GroupBox();
            this.btnMoneyUpload = new System.Windows.Forms.Button();
            this.btnChooseInputXML = new System.Windows.Forms.Button();
            this.txtMoneyInputXML = new System.Windows.Forms.TextBox();
            this.lblInputXML = new System.Windows.Forms.Label();
            this.tabErrors = new System.Windows.Forms.TabPage();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.tabSettings = new System.Windows.Forms.TabPage();
            this.richSettings = new System.Windows.Forms.RichTextBox();
            this.tsSettings = new System.Windows.Forms.ToolStrip();
            this.tsSettingsTestLogin = new System.Windows.Forms.ToolStripButton();
            this.panelNewVersion = new System.Windows.Forms.Panel();
            this.lblNewVersion = new System.Windows.Forms.Label();
            this.btnDownloadNewVersion = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.openFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDlg = new System.Windows.Forms.SaveFileDialog();
            this.groupAdvanced = new System.Windows.Forms.GroupBox();
            this.ckOpenFolder = new System.Windows.Forms.CheckBox();
            this.tabControl.SuspendLayout();
            this.tabMoneyS3.SuspendLayout();
            this.groupBatchDownload.SuspendLayout();
            this.groupMoneyObd.SuspendLayout();
            this.groupMoneyTypDok.SuspendLayout();
            this.groupSyncProducts.SuspendLayout();
            this.tabErrors.SuspendLayout();
            this.tabSettings.SuspendLayout();
            this.tsSettings.SuspendLayout();
            this.panelNewVersion.SuspendLayout();
            this.groupAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabMoneyS3);
            this.tabControl.Controls.Add(this.tabErrors);
            this.tabControl.Controls.Add(this.tabSettings);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.ImageList = this.imgList;
            this.tabControl.ItemSize = new System.Drawing.Size(82, 30);
            this.tabControl.Location = new System.Drawing.Point(0, 34);
            this.tabControl.Margin = new System.Windows.Forms.Padding(2);
            this.tabControl.Name = "tabControl";
            this.tabControl.Padding = new System.Drawing.Point(15, 3);
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(1062, 396);
            this.tabControl.TabIndex = 3;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabMoneyS3
            // 
            this.tabMoneyS3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(210)))));
            this.tabMoneyS3.Controls.Add(this.groupBatchDownload);
            this.tabMoneyS3.Controls.Add(this.groupSyncProducts);
            this.tabMoneyS3.ImageIndex = 1;
            this.tabMoneyS3.Location = new System.Drawing.Point(4, 34);
            this.tabMoneyS3.Margin = new System.Windows.Forms.Padding(2);
            this.tabMoneyS3.Name = "tabMoneyS3";
            this.tabMoneyS3.Padding = new System.Windows.Forms.Padding(2);
            this.tabMoneyS3.Size = new System.Drawing.Size(1054, 358);
            this.tabMoneyS3.TabIndex = 0;
            this.tabMoneyS3.Text = "Money S3";
            // 
            // groupBatchDownload
            // 
            this.groupBatchDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.groupBatchDownload.Controls.Add(this.groupAdvanced);
            this.groupBatchDownload.Controls.Add(this.groupMoneyObd);
            this.groupBatchDownload.Controls.Add(this.groupMoneyTypDok);
            this.groupBatchDownload.Controls.Add(this.btnMoneyDownload);
            this.groupBatchDownload.Controls.Add(this.btnChooseOutputXML);
            this.groupBatchDownload.Controls.Add(this.lblOutputXML);
            this.groupBatchDownload.Controls.Add(this.txtMoneyOutputXML);
            this.groupBatchDownload.Location = new System.Drawing.Point(4, 117);
            this.groupBatchDownload.Margin = new System.Windows.Forms.Padding(2);
            this.groupBatchDownload.Name = "groupBatchDownload";
            this.groupBatchDownload.Padding = new System.Windows.Forms.Padding(2);
            this.groupBatchDownload.Size = new System.Drawing.Size(1046, 222);
            this.groupBatchDownload.TabIndex = 1;
            this.groupBatchDownload.TabStop = false;
            this.groupBatchDownload.Text = "Dáta (export)";
            // 
            // groupMoneyObd
            // 
            this.groupMoneyObd.Controls.Add(this.dtMoneyDokAll);
            this.groupMoneyObd.Controls.Add(this.rbMoneyDokAll);
            this.groupMoneyObd.Controls.Add(this.rbMoneyLastDoklad);
            this.groupMoneyObd.Location = new System.Drawing.Point(417, 45);
            this.groupMoneyObd.Name = "groupMoneyObd";
            this.groupMoneyObd.Size = new System.Drawing.Size(414, 81);
            this.groupMoneyObd.TabIndex = 13;
            this.groupMoneyObd.TabStop = false;
            this.groupMoneyObd.Text = "Výber dokladu";
            // 
            // dtMoneyDokAll
            // 
            this.dtMoneyDokAll.CustomFormat = "dd.MM.yyyy HH:mm:ss";
            this.dtMoneyDokAll.Enabled = false;
            this.dtMoneyDokAll.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtMoneyDokAll.Location = new System.Drawing.Point(190, 47);
            this.dtMoneyDokAll.Name = "dtMoneyDokAll";
            this.dtMoneyDokAll.Size = new System.Drawing.Size(145, 20);
            this.dtMoneyDokAll.TabIndex = 10;
            // 
            // rbMoneyDokAll
            // 
            this.rbMoneyDokAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbMoneyDokAll.ImageList = this.imgList;
            this.rbMoneyDokAll.Location = new System.Drawing.Point(6, 47);
            this.rbMoneyDokAll.Margin = new System.Windows.Forms.Padding(2);
            this.rbMoneyDokAll.Name = "rbMoneyDokAll";
            this.rbMoneyDokAll.Size = new System.Drawing.Size(180, 25);
            this.rbMoneyDokAll.TabIndex = 9;
            this.rbMoneyDokAll.Text = "2. Všetky doklady od";
            this.rbMoneyDokAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbMoneyDokAll.UseVisualStyleBackColor = true;
            this.rbMoneyDokAll.CheckedChanged += new System.EventHandler(this.rbMoneyDokAll_CheckedChanged);
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "application-task.png");
            this.imgList.Images.SetKeyName(1, "moneyS3-small.jpg");
            this.imgList.Images.SetKeyName(2, "blue-document--plus.png");
            this.imgList.Images.SetKeyName(3, "document--plus.png");
            this.imgList.Images.SetKeyName(4, "blue-document--minus.png");
            this.imgList.Images.SetKeyName(5, "document--minus.png");
            this.imgList.Images.SetKeyName(6, "");
            this.imgList.Images.SetKeyName(7, "");
            this.imgList.Images.SetKeyName(8, "gear.png");
            this.imgList.Images.SetKeyName(9, "folder-horizontal-open.png");
            this.imgList.Images.SetKeyName(10, "cross.png");
            this.imgList.Images.SetKeyName(11, "star.png");
            // 
            // rbMoneyLastDoklad
            // 
            this.rbMoneyLastDoklad.Checked = true;
            this.rbMoneyLastDoklad.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbMoneyLastDoklad.ImageList = this.imgList;
            this.rbMoneyLastDoklad.Location = new System.Drawing.Point(6, 18);
            this.rbMoneyLastDoklad.Margin = new System.Windows.Forms.Padding(2);
            this.rbMoneyLastDoklad.Name = "rbMoneyLastDoklad";
            this.rbMoneyLastDoklad.Size = new System.Drawing.Size(180, 25);
            this.rbMoneyLastDoklad.TabIndex = 8;
            this.rbMoneyLastDoklad.TabStop = true;
            this.rbMoneyLastDoklad.Text = "1. Posledný doklad";
            this.rbMoneyLastDoklad.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbMoneyLastDoklad.UseVisualStyleBackColor = true;
            // 
            // groupMoneyTypDok
            // 
            this.groupMoneyTypDok.Controls.Add(this.rbMoneyPrijemka);
            this.groupMoneyTypDok.Controls.Add(this.rbMoneyInv);
            this.groupMoneyTypDok.Controls.Add(this.txtMoneyInv);
            this.groupMoneyTypDok.Controls.Add(this.rbMoneyVydajka);
            this.groupMoneyTypDok.Controls.Add(this.rbMoneyDLPrijem);
            this.groupMoneyTypDok.Controls.Add(this.rbMoneyDLVydaj);
            this.groupMoneyTypDok.Location = new System.Drawing.Point(110, 44);
            this.groupMoneyTypDok.Name = "groupMoneyTypDok";
            this.groupMoneyTypDok.Size = new System.Drawing.Size(301, 169);
            this.groupMoneyTypDok.TabIndex = 12;
            this.groupMoneyTypDok.TabStop = false;
            this.groupMoneyTypDok.Text = "Typ dokladu";
            // 
            // rbMoneyPrijemka
            // 
            this.rbMoneyPrijemka.Checked = true;
            this.rbMoneyPrijemka.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbMoneyPrijemka.ImageIndex = 3;
            this.rbMoneyPrijemka.ImageList = this.imgList;
            this.rbMoneyPrijemka.Location = new System.Drawing.Point(5, 19);
            this.rbMoneyPrijemka.Margin = new System.Windows.Forms.Padding(2);
            this.rbMoneyPrijemka.Name = "rbMoneyPrijemka";
            this.rbMoneyPrijemka.Size = new System.Drawing.Size(210, 25);
            this.rbMoneyPrijemka.TabIndex = 7;
            this.rbMoneyPrijemka.TabStop = true;
            this.rbMoneyPrijemka.Text = "Príjemka";
            this.rbMoneyPrijemka.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbMoneyPrijemka.UseVisualStyleBackColor = true;
            // 
            // rbMoneyInv
            // 
            this.rbMoneyInv.Enabled = false;
            this.rbMoneyInv.Location = new System.Drawing.Point(5, 135);
            this.rbMoneyInv.Margin = new System.Windows.Forms.Padding(2);
            this.rbMoneyInv.Name = "rbMoneyInv";
            this.rbMoneyInv.Size = new System.Drawing.Size(210, 25);
            this.rbMoneyInv.TabIndex = 5;
            this.rbMoneyInv.Text = "Inventúra";
            this.rbMoneyInv.UseVisualStyleBackColor = true;
            this.rbMoneyInv.CheckedChanged += new System.EventHandler(this.rbMoneyInv_CheckedChanged);
            // 
            // txtMoneyInv
            // 
            this.txtMoneyInv.Enabled = false;
            this.txtMoneyInv.Location = new System.Drawing.Point(219, 138);
            this.txtMoneyInv.Margin = new System.Windows.Forms.Padding(2);
            this.txtMoneyInv.Name = "txtMoneyInv";
            this.txtMoneyInv.Size = new System.Drawing.Size(57, 20);
            this.txtMoneyInv.TabIndex = 10;
            // 
            // rbMoneyVydajka
            // 
            this.rbMoneyVydajka.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbMoneyVydajka.ImageIndex = 5;
            this.rbMoneyVydajka.ImageList = this.imgList;
            this.rbMoneyVydajka.Location = new System.Drawing.Point(5, 77);
            this.rbMoneyVydajka.Margin = new System.Windows.Forms.Padding(2);
            this.rbMoneyVydajka.Name = "rbMoneyVydajka";
            this.rbMoneyVydajka.Size = new System.Drawing.Size(210, 25);
            this.rbMoneyVydajka.TabIndex = 6;
            this.rbMoneyVydajka.Text = "Výdajka";
            this.rbMoneyVydajka.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbMoneyVydajka.UseVisualStyleBackColor = true;
            // 
            // rbMoneyDLPrijem
            // 
            this.rbMoneyDLPrijem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbMoneyDLPrijem.ImageIndex = 2;
            this.rbMoneyDLPrijem.ImageList = this.imgList;
            this.rbMoneyDLPrijem.Location = new System.Drawing.Point(5, 48);
            this.rbMoneyDLPrijem.Margin = new System.Windows.Forms.Padding(2);
            this.rbMoneyDLPrijem.Name = "rbMoneyDLPrijem";
            this.rbMoneyDLPrijem.Size = new System.Drawing.Size(210, 25);
            this.rbMoneyDLPrijem.TabIndex = 9;
            this.rbMoneyDLPrijem.Text = "Dodací list prijatý";
            this.rbMoneyDLPrijem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbMoneyDLPrijem.UseVisualStyleBackColor = true;
            // 
            // rbMoneyDLVydaj
            // 
            this.rbMoneyDLVydaj.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbMoneyDLVydaj.ImageIndex = 4;
            this.rbMoneyDLVydaj.ImageList = this.imgList;
            this.rbMoneyDLVydaj.Location = new System.Drawing.Point(5, 106);
            this.rbMoneyDLVydaj.Margin = new System.Windows.Forms.Padding(2);
            this.rbMoneyDLVydaj.Name = "rbMoneyDLVydaj";
            this.rbMoneyDLVydaj.Size = new System.Drawing.Size(210, 25);
            this.rbMoneyDLVydaj.TabIndex = 8;
            this.rbMoneyDLVydaj.Text = "Dodací list vystavený";
            this.rbMoneyDLVydaj.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbMoneyDLVydaj.UseVisualStyleBackColor = true;
            // 
            // btnMoneyDownload
            // 
            this.btnMoneyDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMoneyDownload.ImageIndex = 6;
            this.btnMoneyDownload.ImageList = this.imgList;
            this.btnMoneyDownload.Location = new System.Drawing.Point(836, 49);
            this.btnMoneyDownload.Margin = new System.Windows.Forms.Padding(2);
            this.btnMoneyDownload.Name = "btnMoneyDownload";
            this.btnMoneyDownload.Size = new System.Drawing.Size(163, 51);
            this.btnMoneyDownload.TabIndex = 3;
            this.btnMoneyDownload.Text = "Stiahnuť na disk";
            this.btnMoneyDownload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMoneyDownload.UseVisualStyleBackColor = true;
            this.btnMoneyDownload.Click += new System.EventHandler(this.btnMoneyDownload_Click);
            // 
            // btnChooseOutputXML
            // 
            this.btnChooseOutputXML.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChooseOutputXML.FlatAppearance.BorderSize = 0;
            this.btnChooseOutputXML.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChooseOutputXML.ImageIndex = 9;
            this.btnChooseOutputXML.ImageList = this.imgList;
            this.btnChooseOutputXML.Location = new System.Drawing.Point(1003, 17);
            this.btnChooseOutputXML.Margin = new System.Windows.Forms.Padding(2);
            this.btnChooseOutputXML.Name = "btnChooseOutputXML";
            this.btnChooseOutputXML.Size = new System.Drawing.Size(39, 23);
            this.btnChooseOutputXML.TabIndex = 2;
            this.btnChooseOutputXML.UseVisualStyleBackColor = true;
            this.btnChooseOutputXML.Click += new System.EventHandler(this.btnChooseOutputXML_Click);
            // 
            // lblOutputXML
            // 
            this.lblOutputXML.Location = new System.Drawing.Point(4, 19);
            this.lblOutputXML.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblOutputXML.Name = "lblOutputXML";
            this.lblOutputXML.Size = new System.Drawing.Size(102, 21);
            this.lblOutputXML.TabIndex = 0;
            this.lblOutputXML.Text = "XML súbor:";
            this.lblOutputXML.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMoneyOutputXML
            // 
            this.txtMoneyOutputXML.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMoneyOutputXML.Location = new System.Drawing.Point(110, 19);
            this.txtMoneyOutputXML.Margin = new System.Windows.Forms.Padding(2);
            this.txtMoneyOutputXML.Name = "txtMoneyOutputXML";
            this.txtMoneyOutputXML.Size = new System.Drawing.Size(889, 20);
            this.txtMoneyOutputXML.TabIndex = 1;
            // 
            // groupSyncProducts
            // 
            this.groupSyncProducts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupSyncProducts.Controls.Add(this.btnMoneyUpload);
            this.groupSyncProducts.Controls.Add(this.btnChooseInputXML);
            this.groupSyncProducts.Controls.Add(this.txtMoneyInputXML);
            this.groupSyncProducts.Controls.Add(this.lblInputXML);
            this.groupSyncProducts.Location = new System.Drawing.Point(4, 4);
            this.groupSyncProducts.Margin = new System.Windows.Forms.Padding(2);
            this.groupSyncProducts.Name = "groupSyncProducts";
            this.groupSyncProducts.Padding = new System.Windows.Forms.Padding(2);
            this.groupSyncProducts.Size = new System.Drawing.Size(1046, 109);
            this.groupSyncProducts.TabIndex = 0;
            this.groupSyncProducts.TabStop = false;
            this.groupSyncProducts.Text = "Sortiment (import)";
            // 
            // btnMoneyUpload
            // 
            this.btnMoneyUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMoneyUpload.ImageIndex = 7;
            this.btnMoneyUpload.ImageList = this.imgList;
            this.btnMoneyUpload.Location = new System.Drawing.Point(836, 43);
            this.btnMoneyUpload.Margin = new System.Windows.Forms.Padding(2);
            this.btnMoneyUpload.Name = "btnMoneyUpload";
            this.btnMoneyUpload.Size = new System.Drawing.Size(163, 51);
            this.btnMoneyUpload.TabIndex = 3;
            this.btnMoneyUpload.Text = "Nahrať na server";
            this.btnMoneyUpload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMoneyUpload.UseVisualStyleBackColor = true;
            this.btnMoneyUpload.Click += new System.EventHandler(this.btnMoneyUpload_Click);
            // 
            // btnChooseInputXML
            // 
            this.btnChooseInputXML.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChooseInputXML.FlatAppearance.BorderSize = 0;
            this.btnChooseInputXML.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChooseInputXML.ImageIndex = 9;
            this.btnChooseInputXML.ImageList = this.imgList;
            this.btnChooseInputXML.Location = new System.Drawing.Point(1003, 16);
            this.btnChooseInputXML.Margin = new System.Windows.Forms.Padding(2);
            this.btnChooseInputXML.Name = "btnChooseInputXML";
            this.btnChooseInputXML.Size = new System.Drawing.Size(39, 23);
            this.btnChooseInputXML.TabIndex = 2;
            this.btnChooseInputXML.UseVisualStyleBackColor = true;
            this.btnChooseInputXML.Click += new System.EventHandler(this.btnChooseInputXML_Click);
            // 
            // txtMoneyInputXML
            // 
            this.txtMoneyInputXML.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMoneyInputXML.Location = new System.Drawing.Point(110, 19);
            this.txtMoneyInputXML.Margin = new System.Windows.Forms.Padding(2);
            this.txtMoneyInputXML.Name = "txtMoneyInputXML";
            this.txtMoneyInputXML.Size = new System.Drawing.Size(889, 20);
            this.txtMoneyInputXML.TabIndex = 1;
            // 
            // lblInputXML
            // 
            this.lblInputXML.Location = new System.Drawing.Point(4, 17);
            this.lblInputXML.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblInputXML.Name = "lblInputXML";
            this.lblInputXML.Size = new System.Drawing.Size(102, 20);
            this.lblInputXML.TabIndex = 0;
            this.lblInputXML.Text = "XML súbor:";
            this.lblInputXML.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabErrors
            // 
            this.tabErrors.Controls.Add(this.txtLog);
            this.tabErrors.ImageIndex = 0;
            this.tabErrors.Location = new System.Drawing.Point(4, 34);
            this.tabErrors.Margin = new System.Windows.Forms.Padding(2);
            this.tabErrors.Name = "tabErrors";
            this.tabErrors.Padding = new System.Windows.Forms.Padding(2);
            this.tabErrors.Size = new System.Drawing.Size(1054, 358);
            this.tabErrors.TabIndex = 1;
            this.tabErrors.Text = "Protokol s chybami";
            this.tabErrors.UseVisualStyleBackColor = true;
            // 
            // txtLog
            // 
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLog.Location = new System.Drawing.Point(2, 2);
            this.txtLog.Margin = new System.Windows.Forms.Padding(2);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.Size = new System.Drawing.Size(1050, 354);
            this.txtLog.TabIndex = 0;
            // 
            // tabSettings
            // 
            this.tabSettings.Controls.Add(this.richSettings);
            this.tabSettings.Controls.Add(this.tsSettings);
            this.tabSettings.ImageIndex = 8;
            this.tabSettings.Location = new System.Drawing.Point(4, 34);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabSettings.Size = new System.Drawing.Size(1054, 358);
            this.tabSettings.TabIndex = 2;
            this.tabSettings.Text = "Nastavenia";
            this.tabSettings.UseVisualStyleBackColor = true;
            // 
            // richSettings
            // 
            this.richSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richSettings.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.richSettings.Location = new System.Drawing.Point(3, 28);
            this.richSettings.Name = "richSettings";
            this.richSettings.ReadOnly = true;
            this.richSettings.Size = new System.Drawing.Size(1048, 327);
            this.richSettings.TabIndex = 2;
            this.richSettings.Text = "";
            // 
            // tsSettings
            // 
            this.tsSettings.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsSettingsTestLogin});
            this.tsSettings.Location = new System.Drawing.Point(3, 3);
            this.tsSettings.Name = "tsSettings";
            this.tsSettings.Size = new System.Drawing.Size(1048, 25);
            this.tsSettings.TabIndex = 3;
            this.tsSettings.Text = "toolStrip1";
            // 
            // tsSettingsTestLogin
            // 
            this.tsSettingsTestLogin.Image = global::talronex.allavo.DraraVio.Properties.Resources.user;
            this.tsSettingsTestLogin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSettingsTestLogin.Name = "tsSettingsTestLogin";
            this.tsSettingsTestLogin.Size = new System.Drawing.Size(84, 22);
            this.tsSettingsTestLogin.Text = "Prihlásiť sa";
            this.tsSettingsTestLogin.Click += new System.EventHandler(this.tsSettingsTestLogin_Click);
            // 
            // panelNewVersion
            // 
            this.panelNewVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.panelNewVersion.Controls.Add(this.lblNewVersion);
            this.panelNewVersion.Controls.Add(this.btnDownloadNewVersion);
            this.panelNewVersion.Controls.Add(this.btnClose);
            this.panelNewVersion.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNewVersion.Location = new System.Drawing.Point(0, 0);
            this.panelNewVersion.Name = "panelNewVersion";
            this.panelNewVersion.Padding = new System.Windows.Forms.Padding(3);
            this.panelNewVersion.Size = new System.Drawing.Size(1062, 34);
            this.panelNewVersion.TabIndex = 4;
            this.panelNewVersion.Visible = false;
            // 
            // lblNewVersion
            // 
            this.lblNewVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNewVersion.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNewVersion.ImageIndex = 11;
            this.lblNewVersion.ImageList = this.imgList;
            this.lblNewVersion.Location = new System.Drawing.Point(94, 3);
            this.lblNewVersion.Name = "lblNewVersion";
            this.lblNewVersion.Size = new System.Drawing.Size(802, 28);
            this.lblNewVersion.TabIndex = 5;
            this.lblNewVersion.Text = "       Je k dospozícií nová verzia programu {0}, aktuálne používate verziu {1}. Prosí" +
    "m stiahnite si aktualizáciu.";
            this.lblNewVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnDownloadNewVersion
            // 
            this.btnDownloadNewVersion.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDownloadNewVersion.ImageIndex = 6;
            this.btnDownloadNewVersion.ImageList = this.imgList;
            this.btnDownloadNewVersion.Location = new System.Drawing.Point(896, 3);
            this.btnDownloadNewVersion.Margin = new System.Windows.Forms.Padding(2);
            this.btnDownloadNewVersion.Name = "btnDownloadNewVersion";
            this.btnDownloadNewVersion.Size = new System.Drawing.Size(163, 28);
            this.btnDownloadNewVersion.TabIndex = 4;
            this.btnDownloadNewVersion.Text = "Stiahnuť novú verziu";
            this.btnDownloadNewVersion.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDownloadNewVersion.UseVisualStyleBackColor = true;
            this.btnDownloadNewVersion.Click += new System.EventHandler(this.btnDownloadNewVersion_Click);
            // 
            // btnClose
            // 
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.ImageIndex = 10;
            this.btnClose.ImageList = this.imgList;
            this.btnClose.Location = new System.Drawing.Point(3, 3);
            this.btnClose.Margin = new System.Windows.Forms.Padding(2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(91, 28);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Zavrieť";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // openFileDlg
            // 
            this.openFileDlg.FileName = "openFileDialog1";
            // 
            // groupAdvanced
            // 
            this.groupAdvanced.Controls.Add(this.ckOpenFolder);
            this.groupAdvanced.Location = new System.Drawing.Point(417, 132);
            this.groupAdvanced.Name = "groupAdvanced";
            this.groupAdvanced.Size = new System.Drawing.Size(414, 81);
            this.groupAdvanced.TabIndex = 14;
            this.groupAdvanced.TabStop = false;
            this.groupAdvanced.Text = "Pokročilé nastavenia";
            // 
            // ckOpenFolder
            // 
            this.ckOpenFolder.AutoSize = true;
            this.ckOpenFolder.Checked = true;
            this.ckOpenFolder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckOpenFolder.Location = new System.Drawing.Point(6, 19);
            this.ckOpenFolder.Name = "ckOpenFolder";
            this.ckOpenFolder.Size = new System.Drawing.Size(271, 17);
            this.ckOpenFolder.TabIndex = 0;
            this.ckOpenFolder.Text = "Automaticky otvoriť adresár so súborom po stiahnutí";
            this.ckOpenFolder.UseVisualStyleBackColor = true;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1062, 430);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panelNewVersion);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(400, 200);
            this.Name = "frmMain";
            this.Text = "ALLAVO.house downloader - integrácia";
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.tabControl.ResumeLayout(false);
            this.tabMoneyS3.ResumeLayout(false);
            this.groupBatchDownload.ResumeLayout(false);
            this.groupBatchDownload.PerformLayout();
            this.groupMoneyObd.ResumeLayout(false);
            this.groupMoneyTypDok.ResumeLayout(false);
            this.groupMoneyTypDok.PerformLayout();
            this.groupSyncProducts.ResumeLayout(false);
            this.groupSyncProducts.PerformLayout();
            this.tabErrors.ResumeLayout(false);
            this.tabErrors.PerformLayout();
            this.tabSettings.ResumeLayout(false);
            this.tabSettings.PerformLayout();
            this.tsSettings.ResumeLayout(false);
            this.tsSettings.PerformLayout();
            this.panelNewVersion.ResumeLayout(false);
            this.groupAdvanced.ResumeLayout(false);
            this.groupAdvanced.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabMoneyS3;
        private System.Windows.Forms.GroupBox groupBatchDownload;
        private System.Windows.Forms.TextBox txtMoneyInv;
        private System.Windows.Forms.RadioButton rbMoneyDLPrijem;
        private System.Windows.Forms.RadioButton rbMoneyDLVydaj;
        private System.Windows.Forms.RadioButton rbMoneyPrijemka;
        private System.Windows.Forms.RadioButton rbMoneyVydajka;
        private System.Windows.Forms.RadioButton rbMoneyInv;
        private System.Windows.Forms.Button btnMoneyDownload;
        private System.Windows.Forms.Button btnChooseOutputXML;
        private System.Windows.Forms.Label lblOutputXML;
        private System.Windows.Forms.TextBox txtMoneyOutputXML;
        private System.Windows.Forms.GroupBox groupSyncProducts;
        private System.Windows.Forms.Button btnMoneyUpload;
        private System.Windows.Forms.Button btnChooseInputXML;
        private System.Windows.Forms.TextBox txtMoneyInputXML;
        private System.Windows.Forms.Label lblInputXML;
        private System.Windows.Forms.TabPage tabErrors;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.ImageList imgList;
        private System.Windows.Forms.GroupBox groupMoneyTypDok;
        private System.Windows.Forms.GroupBox groupMoneyObd;
        private System.Windows.Forms.RadioButton rbMoneyLastDoklad;
        private System.Windows.Forms.DateTimePicker dtMoneyDokAll;
        private System.Windows.Forms.RadioButton rbMoneyDokAll;
        private System.Windows.Forms.TabPage tabSettings;
        private System.Windows.Forms.RichTextBox richSettings;
        private System.Windows.Forms.Panel panelNewVersion;
        private System.Windows.Forms.Button btnDownloadNewVersion;
        private System.Windows.Forms.Label lblNewVersion;
        private System.Windows.Forms.OpenFileDialog openFileDlg;
        private System.Windows.Forms.SaveFileDialog saveFileDlg;
        private string downloadLink = "https://allavo.example";

        private System.Windows.Forms.Button btnClose;

        private System.Windows.Forms.ToolStrip tsSettings;
        private System.Windows.Forms.ToolStripButton tsSettingsTestLogin;
        private System.Windows.Forms.GroupBox groupAdvanced;
        private System.Windows.Forms.CheckBox ckOpenFolder;
    }
}
