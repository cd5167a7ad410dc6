namespace VelriTo
{
    partial class Main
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
            this.lblSite = new System.Windows.Forms.Label();
            this.cmbSite = new System.Windows.Forms.ComboBox();
            this.lblList = new System.Windows.Forms.Label();
            this.cmbList = new System.Windows.Forms.ComboBox();
            this.lblKeyword = new System.Windows.Forms.Label();
            this.txtKeyword = new System.Windows.Forms.TextBox();
            this.lblLimit = new System.Windows.Forms.Label();
            this.numLimit = new System.Windows.Forms.NumericUpDown();
            this.chkExtractMore = new System.Windows.Forms.CheckBox();
            this.lblSort = new System.Windows.Forms.Label();
            this.cmbSort = new System.Windows.Forms.ComboBox();
            this.lblPrice = new System.Windows.Forms.Label();
            this.numMinPrice = new System.Windows.Forms.NumericUpDown();
            this.lblPriceTo = new System.Windows.Forms.Label();
            this.numMaxPrice = new System.Windows.Forms.NumericUpDown();
            this.lblRating = new System.Windows.Forms.Label();
            this.cmbRating = new System.Windows.Forms.ComboBox();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.cmbDiscount = new System.Windows.Forms.ComboBox();
            this.btnBestSellers = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnAdvancedSearch = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnSettings = new System.Windows.Forms.Button();
            this.lblFilter = new System.Windows.Forms.Label();
            this.cmbFilterColumn = new System.Windows.Forms.ComboBox();
            this.cmbFilterCondition = new System.Windows.Forms.ComboBox();
            this.txtFilterValue = new System.Windows.Forms.TextBox();
            this.btnFilter = new System.Windows.Forms.Button();
            this.btnClearFilter = new System.Windows.Forms.Button();
            this.dgvResults = new System.Windows.Forms.DataGridView();
            this.colRank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colASIN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMainCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMainRank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSalePrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRating = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReviews = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShipBy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotalOffers = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDimensions = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFBASize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOpportunites = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsResults = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopyProductLink = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopyReviewLink = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopyASIN = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWeight = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDimensions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPounds = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGrams = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuKilograms = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOunces = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInches = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCentimetres = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.numLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).BeginInit();
            this.cmsResults.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSite
            // 
            this.lblSite.AutoSize = true;
            this.lblSite.Location = new System.Drawing.Point(12, 15);
            this.lblSite.Name = "lblSite";
            this.lblSite.TabIndex = 0;
            this.lblSite.Text = "Site";
            // 
            // cmbSite
            // 
            this.cmbSite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSite.FormattingEnabled = true;
            this.cmbSite.Items.AddRange(new object[] {
            "amazon.com",
            "amazon.co.uk"});
            this.cmbSite.Location = new System.Drawing.Point(60, 12);
            this.cmbSite.Name = "cmbSite";
            this.cmbSite.Size = new System.Drawing.Size(120, 21);
            this.cmbSite.TabIndex = 1;
            // 
            // lblList
            // 
            this.lblList.AutoSize = true;
            this.lblList.Location = new System.Drawing.Point(195, 15);
            this.lblList.Name = "lblList";
            this.lblList.TabIndex = 2;
            this.lblList.Text = "List";
            // 
            // cmbList
            // 
            this.cmbList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbList.FormattingEnabled = true;
            this.cmbList.Items.AddRange(new object[] {
            "Best Sellers",
            "Hot New Releases",
            "Movers And Shakers"});
            this.cmbList.Location = new System.Drawing.Point(235, 12);
            this.cmbList.Name = "cmbList";
            this.cmbList.Size = new System.Drawing.Size(150, 21);
            this.cmbList.TabIndex = 3;
            // 
            // lblKeyword
            // 
            this.lblKeyword.AutoSize = true;
            this.lblKeyword.Location = new System.Drawing.Point(400, 15);
            this.lblKeyword.Name = "lblKeyword";
            this.lblKeyword.TabIndex = 4;
            this.lblKeyword.Text = "Keyword";
            // 
            // txtKeyword
            // 
            this.txtKeyword.Location = new System.Drawing.Point(460, 12);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(200, 20);
            this.txtKeyword.TabIndex = 5;
            // 
            // lblLimit
            // 
            this.lblLimit.AutoSize = true;
            this.lblLimit.Location = new System.Drawing.Point(675, 15);
            this.lblLimit.Name = "lblLimit";
            this.lblLimit.TabIndex = 6;
            this.lblLimit.Text = "Limit";
            // 
            // numLimit
            // 
            this.numLimit.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numLimit.Location = new System.Drawing.Point(715, 12);
            this.numLimit.Name = "numLimit";
            this.numLimit.Size = new System.Drawing.Size(70, 20);
            this.numLimit.TabIndex = 7;
            // 
            // chkExtractMore
            // 
            this.chkExtractMore.AutoSize = true;
            this.chkExtractMore.Location = new System.Drawing.Point(800, 14);
            this.chkExtractMore.Name = "chkExtractMore";
            this.chkExtractMore.TabIndex = 8;
            this.chkExtractMore.Text = "Extract more";
            this.chkExtractMore.UseVisualStyleBackColor = true;
            // 
            // lblSort
            // 
            this.lblSort.AutoSize = true;
            this.lblSort.Location = new System.Drawing.Point(12, 45);
            this.lblSort.Name = "lblSort";
            this.lblSort.TabIndex = 9;
            this.lblSort.Text = "Sort";
            // 
            // cmbSort
            // 
            this.cmbSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSort.FormattingEnabled = true;
            this.cmbSort.Items.AddRange(new object[] {
            "Relevance",
            "Featured",
            "Price Low to High",
            "Price High to Low",
            "Avg. Customer Review",
            "Newest Arrivals"});
            this.cmbSort.Location = new System.Drawing.Point(60, 42);
            this.cmbSort.Name = "cmbSort";
            this.cmbSort.Size = new System.Drawing.Size(150, 21);
            this.cmbSort.TabIndex = 10;
            // 
            // lblPrice
            // 
            this.lblPrice.AutoSize = true;
            this.lblPrice.Location = new System.Drawing.Point(225, 45);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.TabIndex = 11;
            this.lblPrice.Text = "Price";
            // 
            // numMinPrice
            // 
            this.numMinPrice.DecimalPlaces = 2;
            this.numMinPrice.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numMinPrice.Location = new System.Drawing.Point(265, 42);
            this.numMinPrice.Name = "numMinPrice";
            this.numMinPrice.Size = new System.Drawing.Size(80, 20);
            this.numMinPrice.TabIndex = 12;
            // 
            // lblPriceTo
            // 
            this.lblPriceTo.AutoSize = true;
            this.lblPriceTo.Location = new System.Drawing.Point(350, 45);
            this.lblPriceTo.Name = "lblPriceTo";
            this.lblPriceTo.TabIndex = 13;
            this.lblPriceTo.Text = "to";
            // 
            // numMaxPrice
            // 
            this.numMaxPrice.DecimalPlaces = 2;
            this.numMaxPrice.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numMaxPrice.Location = new System.Drawing.Point(370, 42);
            this.numMaxPrice.Name = "numMaxPrice";
            this.numMaxPrice.Size = new System.Drawing.Size(80, 20);
            this.numMaxPrice.TabIndex = 14;
            // 
            // lblRating
            // 
            this.lblRating.AutoSize = true;
            this.lblRating.Location = new System.Drawing.Point(465, 45);
            this.lblRating.Name = "lblRating";
            this.lblRating.TabIndex = 15;
            this.lblRating.Text = "Rating";
            // 
            // cmbRating
            // 
            this.cmbRating.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRating.FormattingEnabled = true;
            this.cmbRating.Items.AddRange(new object[] {
            "All",
            "1 star & up",
            "2 stars & up",
            "3 stars & up",
            "4 stars & up"});
            this.cmbRating.Location = new System.Drawing.Point(515, 42);
            this.cmbRating.Name = "cmbRating";
            this.cmbRating.Size = new System.Drawing.Size(120, 21);
            this.cmbRating.TabIndex = 16;
            // 
            // lblDiscount
            // 
            this.lblDiscount.AutoSize = true;
            this.lblDiscount.Location = new System.Drawing.Point(650, 45);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.TabIndex = 17;
            this.lblDiscount.Text = "Discount";
            // 
            // cmbDiscount
            // 
            this.cmbDiscount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDiscount.FormattingEnabled = true;
            this.cmbDiscount.Items.AddRange(new object[] {
            "All",
            "10% off or more",
            "25% off or more",
            "50% off or more",
            "70% off or more",
            "80% off or more",
            "90% off or more"});
            this.cmbDiscount.Location = new System.Drawing.Point(710, 42);
            this.cmbDiscount.Name = "cmbDiscount";
            this.cmbDiscount.Size = new System.Drawing.Size(120, 21);
            this.cmbDiscount.TabIndex = 18;
            // 
            // btnBestSellers
            // 
            this.btnBestSellers.Location = new System.Drawing.Point(12, 72);
            this.btnBestSellers.Name = "btnBestSellers";
            this.btnBestSellers.Size = new System.Drawing.Size(110, 23);
            this.btnBestSellers.TabIndex = 19;
            this.btnBestSellers.Text = "Best Sellers";
            this.btnBestSellers.UseVisualStyleBackColor = true;
            this.btnBestSellers.Click += new System.EventHandler(this.btnBestSellers_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(130, 72);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(110, 23);
            this.btnSearch.TabIndex = 20;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnAdvancedSearch
            // 
            this.btnAdvancedSearch.Location = new System.Drawing.Point(248, 72);
            this.btnAdvancedSearch.Name = "btnAdvancedSearch";
            this.btnAdvancedSearch.Size = new System.Drawing.Size(120, 23);
            this.btnAdvancedSearch.TabIndex = 21;
            this.btnAdvancedSearch.Text = "Advanced Search";
            this.btnAdvancedSearch.UseVisualStyleBackColor = true;
            this.btnAdvancedSearch.Click += new System.EventHandler(this.btnAdvancedSearch_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(600, 72);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(80, 23);
            this.btnImport.TabIndex = 22;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(688, 72);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(80, 23);
            this.btnExport.TabIndex = 23;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Location = new System.Drawing.Point(776, 72);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(80, 23);
            this.btnSettings.TabIndex = 24;
            this.btnSettings.Text = "Settings";
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Location = new System.Drawing.Point(12, 107);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.TabIndex = 25;
            this.lblFilter.Text = "Filter";
            // 
            // cmbFilterColumn
            // 
            this.cmbFilterColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFilterColumn.FormattingEnabled = true;
            this.cmbFilterColumn.Items.AddRange(new object[] {
            "Title",
            "Category",
            "Sale Price",
            "Rating",
            "Reviews"});
            this.cmbFilterColumn.Location = new System.Drawing.Point(60, 104);
            this.cmbFilterColumn.Name = "cmbFilterColumn";
            this.cmbFilterColumn.Size = new System.Drawing.Size(120, 21);
            this.cmbFilterColumn.TabIndex = 26;
            // 
            // cmbFilterCondition
            // 
            this.cmbFilterCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFilterCondition.FormattingEnabled = true;
            this.cmbFilterCondition.Items.AddRange(new object[] {
            "Contains",
            "Not Contain",
            "Less Than",
            "Greater Than",
            "Equal To"});
            this.cmbFilterCondition.Location = new System.Drawing.Point(188, 104);
            this.cmbFilterCondition.Name = "cmbFilterCondition";
            this.cmbFilterCondition.Size = new System.Drawing.Size(120, 21);
            this.cmbFilterCondition.TabIndex = 27;
            // 
            // txtFilterValue
            // 
            this.txtFilterValue.Location = new System.Drawing.Point(316, 104);
            this.txtFilterValue.Name = "txtFilterValue";
            this.txtFilterValue.Size = new System.Drawing.Size(150, 20);
            this.txtFilterValue.TabIndex = 28;
            // 
            // btnFilter
            // 
            this.btnFilter.Location = new System.Drawing.Point(474, 102);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(80, 23);
            this.btnFilter.TabIndex = 29;
            this.btnFilter.Text = "Filter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // btnClearFilter
            // 
            this.btnClearFilter.Location = new System.Drawing.Point(562, 102);
            this.btnClearFilter.Name = "btnClearFilter";
            this.btnClearFilter.Size = new System.Drawing.Size(80, 23);
            this.btnClearFilter.TabIndex = 30;
            this.btnClearFilter.Text = "Clear";
            this.btnClearFilter.UseVisualStyleBackColor = true;
            this.btnClearFilter.Click += new System.EventHandler(this.btnClearFilter_Click);
            // 
            // dgvResults
            // 
            this.dgvResults.AllowUserToAddRows = false;
            this.dgvResults.AllowUserToDeleteRows = false;
            this.dgvResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colRank,
            this.colCategory,
            this.colASIN,
            this.colMainCategory,
            this.colTitle,
            this.colMainRank,
            this.colSalePrice,
            this.colRating,
            this.colReviews,
            this.colWeight,
            this.colShipBy,
            this.colSite,
            this.colTotalOffers,
            this.colDimensions,
            this.colFBASize,
            this.colOpportunites});
            this.dgvResults.ContextMenuStrip = this.cmsResults;
            this.dgvResults.Location = new System.Drawing.Point(12, 134);
            this.dgvResults.Name = "dgvResults";
            this.dgvResults.ReadOnly = true;
            this.dgvResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResults.Size = new System.Drawing.Size(960, 415);
            this.dgvResults.TabIndex = 31;
            // 
            // colRank
            // 
            this.colRank.HeaderText = "#";
            this.colRank.Name = "colRank";
            this.colRank.ReadOnly = true;
            // 
            // colCategory
            // 
            this.colCategory.HeaderText = "Category";
            this.colCategory.Name = "colCategory";
            this.colCategory.ReadOnly = true;
            // 
            // colASIN
            // 
            this.colASIN.HeaderText = "ASIN";
            this.colASIN.Name = "colASIN";
            this.colASIN.ReadOnly = true;
            // 
            // colMainCategory
            // 
            this.colMainCategory.HeaderText = "Main Category";
            this.colMainCategory.Name = "colMainCategory";
            this.colMainCategory.ReadOnly = true;
            // 
            // colTitle
            // 
            this.colTitle.HeaderText = "Title";
            this.colTitle.Name = "colTitle";
            this.colTitle.ReadOnly = true;
            // 
            // colMainRank
            // 
            this.colMainRank.HeaderText = "Main Rank";
            this.colMainRank.Name = "colMainRank";
            this.colMainRank.ReadOnly = true;
            // 
            // colSalePrice
            // 
            this.colSalePrice.HeaderText = "Sale Price";
            this.colSalePrice.Name = "colSalePrice";
            this.colSalePrice.ReadOnly = true;
            // 
            // colRating
            // 
            this.colRating.HeaderText = "Rating";
            this.colRating.Name = "colRating";
            this.colRating.ReadOnly = true;
            // 
            // colReviews
            // 
            this.colReviews.HeaderText = "Reviews";
            this.colReviews.Name = "colReviews";
            this.colReviews.ReadOnly = true;
            // 
            // colWeight
            // 
            this.colWeight.HeaderText = "Weight";
            this.colWeight.Name = "colWeight";
            this.colWeight.ReadOnly = true;
            // 
            // colShipBy
            // 
            this.colShipBy.HeaderText = "Ship By";
            this.colShipBy.Name = "colShipBy";
            this.colShipBy.ReadOnly = true;
            // 
            // colSite
            // 
            this.colSite.HeaderText = "Site";
            this.colSite.Name = "colSite";
            this.colSite.ReadOnly = true;
            // 
            // colTotalOffers
            // 
            this.colTotalOffers.HeaderText = "Total Offers";
            this.colTotalOffers.Name = "colTotalOffers";
            this.colTotalOffers.ReadOnly = true;
            // 
            // colDimensions
            // 
            this.colDimensions.HeaderText = "Dimensions";
            this.colDimensions.Name = "colDimensions";
            this.colDimensions.ReadOnly = true;
            // 
            // colFBASize
            // 
            this.colFBASize.HeaderText = "FBA Size";
            this.colFBASize.Name = "colFBASize";
            this.colFBASize.ReadOnly = true;
            // 
            // colOpportunites
            // 
            this.colOpportunites.HeaderText = "Opportunites";
            this.colOpportunites.Name = "colOpportunites";
            this.colOpportunites.ReadOnly = true;
            // 
            // cmsResults
            // 
            this.cmsResults.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCopy,
            this.mnuCopyProductLink,
            this.mnuCopyReviewLink,
            this.mnuCopyASIN,
            this.mnuWeight,
            this.mnuDimensions});
            this.cmsResults.Name = "cmsResults";
            // 
            // mnuCopy
            // 
            this.mnuCopy.Name = "mnuCopy";
            this.mnuCopy.Text = "Copy";
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // mnuCopyProductLink
            // 
            this.mnuCopyProductLink.Name = "mnuCopyProductLink";
            this.mnuCopyProductLink.Text = "Copy Product Link";
            this.mnuCopyProductLink.Click += new System.EventHandler(this.mnuCopyProductLink_Click);
            // 
            // mnuCopyReviewLink
            // 
            this.mnuCopyReviewLink.Name = "mnuCopyReviewLink";
            this.mnuCopyReviewLink.Text = "Copy Review Link";
            this.mnuCopyReviewLink.Click += new System.EventHandler(this.mnuCopyReviewLink_Click);
            // 
            // mnuCopyASIN
            // 
            this.mnuCopyASIN.Name = "mnuCopyASIN";
            this.mnuCopyASIN.Text = "Copy ASIN";
            this.mnuCopyASIN.Click += new System.EventHandler(this.mnuCopyASIN_Click);
            // 
            // mnuWeight
            // 
            this.mnuWeight.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPounds,
            this.mnuGrams,
            this.mnuKilograms,
            this.mnuOunces});
            this.mnuWeight.Name = "mnuWeight";
            this.mnuWeight.Text = "Weight";
            // 
            // mnuDimensions
            // 
            this.mnuDimensions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuInches,
            this.mnuCentimetres});
            this.mnuDimensions.Name = "mnuDimensions";
            this.mnuDimensions.Text = "Dimensions";
            // 
            // mnuPounds
            // 
            this.mnuPounds.Name = "mnuPounds";
            this.mnuPounds.Text = "Pounds";
            this.mnuPounds.Click += new System.EventHandler(this.mnuPounds_Click);
            // 
            // mnuGrams
            // 
            this.mnuGrams.Name = "mnuGrams";
            this.mnuGrams.Text = "Grams";
            this.mnuGrams.Click += new System.EventHandler(this.mnuGrams_Click);
            // 
            // mnuKilograms
            // 
            this.mnuKilograms.Name = "mnuKilograms";
            this.mnuKilograms.Text = "Kilograms";
            this.mnuKilograms.Click += new System.EventHandler(this.mnuKilograms_Click);
            // 
            // mnuOunces
            // 
            this.mnuOunces.Name = "mnuOunces";
            this.mnuOunces.Text = "Ounces";
            this.mnuOunces.Click += new System.EventHandler(this.mnuOunces_Click);
            // 
            // mnuInches
            // 
            this.mnuInches.Name = "mnuInches";
            this.mnuInches.Text = "Inches";
            this.mnuInches.Click += new System.EventHandler(this.mnuInches_Click);
            // 
            // mnuCentimetres
            // 
            this.mnuCentimetres.Name = "mnuCentimetres";
            this.mnuCentimetres.Text = "Centimetres";
            this.mnuCentimetres.Click += new System.EventHandler(this.mnuCentimetres_Click);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 561);
            this.Controls.Add(this.dgvResults);
            this.Controls.Add(this.btnClearFilter);
            this.Controls.Add(this.btnFilter);
            this.Controls.Add(this.txtFilterValue);
            this.Controls.Add(this.cmbFilterCondition);
            this.Controls.Add(this.cmbFilterColumn);
            this.Controls.Add(this.lblFilter);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnAdvancedSearch);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnBestSellers);
            this.Controls.Add(this.cmbDiscount);
            this.Controls.Add(this.lblDiscount);
            this.Controls.Add(this.cmbRating);
            this.Controls.Add(this.lblRating);
            this.Controls.Add(this.numMaxPrice);
            this.Controls.Add(this.lblPriceTo);
            this.Controls.Add(this.numMinPrice);
            this.Controls.Add(this.lblPrice);
            this.Controls.Add(this.cmbSort);
            this.Controls.Add(this.lblSort);
            this.Controls.Add(this.chkExtractMore);
            this.Controls.Add(this.numLimit);
            this.Controls.Add(this.lblLimit);
            this.Controls.Add(this.txtKeyword);
            this.Controls.Add(this.lblKeyword);
            this.Controls.Add(this.cmbList);
            this.Controls.Add(this.lblList);
            this.Controls.Add(this.cmbSite);
            this.Controls.Add(this.lblSite);
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VelriTo";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.numLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).EndInit();
            this.cmsResults.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSite;
        private System.Windows.Forms.ComboBox cmbSite;
        private System.Windows.Forms.Label lblList;
        private System.Windows.Forms.ComboBox cmbList;
        private System.Windows.Forms.Label lblKeyword;
        private System.Windows.Forms.TextBox txtKeyword;
        private System.Windows.Forms.Label lblLimit;
        private System.Windows.Forms.NumericUpDown numLimit;
        private System.Windows.Forms.CheckBox chkExtractMore;
        private System.Windows.Forms.Label lblSort;
        private System.Windows.Forms.ComboBox cmbSort;
        private System.Windows.Forms.Label lblPrice;
        private System.Windows.Forms.NumericUpDown numMinPrice;
        private System.Windows.Forms.Label lblPriceTo;
        private System.Windows.Forms.NumericUpDown numMaxPrice;
        private System.Windows.Forms.Label lblRating;
        private System.Windows.Forms.ComboBox cmbRating;
        private System.Windows.Forms.Label lblDiscount;
        private System.Windows.Forms.ComboBox cmbDiscount;
        private System.Windows.Forms.Button btnBestSellers;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnAdvancedSearch;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.Label lblFilter;
        private System.Windows.Forms.ComboBox cmbFilterColumn;
        private System.Windows.Forms.ComboBox cmbFilterCondition;
        private System.Windows.Forms.TextBox txtFilterValue;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Button btnClearFilter;
        private System.Windows.Forms.DataGridView dgvResults;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRank;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCategory;
        private System.Windows.Forms.DataGridViewTextBoxColumn colASIN;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMainCategory;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMainRank;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSalePrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRating;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReviews;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWeight;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShipBy;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSite;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotalOffers;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDimensions;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFBASize;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOpportunites;
        private System.Windows.Forms.ContextMenuStrip cmsResults;
        private System.Windows.Forms.ToolStripMenuItem mnuCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyProductLink;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyReviewLink;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyASIN;
        private System.Windows.Forms.ToolStripMenuItem mnuWeight;
        private System.Windows.Forms.ToolStripMenuItem mnuDimensions;
        private System.Windows.Forms.ToolStripMenuItem mnuPounds;
        private System.Windows.Forms.ToolStripMenuItem mnuGrams;
        private System.Windows.Forms.ToolStripMenuItem mnuKilograms;
        private System.Windows.Forms.ToolStripMenuItem mnuOunces;
        private System.Windows.Forms.ToolStripMenuItem mnuInches;
        private System.Windows.Forms.ToolStripMenuItem mnuCentimetres;
    }
}
