namespace sybevan.BaseForms
{
    partial class _FrmBase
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(_FrmBase));
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barList = new DevExpress.XtraBars.Bar();
            this.barStaticView = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonView = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barStaticInsert = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonInsert = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barStaticDelete = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonDelete = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barStaticCancel = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonCancel = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barStaticPrint = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonPrint = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barStaticRefresh = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonRefresh = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barStaticFilter = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonFilter = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barStaticRevise = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonRevise = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barStaticAuthorize = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonAuthorize = new DevExpress.XtraBars.BarLargeButtonItem();
            this.popupMenuAuthorize = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barStaticValidate = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonValidate = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barButtonSet = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barStatus = new DevExpress.XtraBars.Bar();
            this.barDetail = new DevExpress.XtraBars.Bar();
            this.barButtonSave = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barStaticSaveClose = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonSaveClose = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barStaticSaveNew = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonSaveNew = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barStaticPrintB = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonReviseB = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barButtonPrintB = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barStaticReviseB = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonUndo = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barStaticItem3 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonExit = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barStaticItem10 = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barStaticItem8 = new DevExpress.XtraBars.BarStaticItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.splitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.panelChild = new DevExpress.XtraEditors.PanelControl();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.panelParent = new DevExpress.XtraEditors.PanelControl();
            this.panelHeader = new DevExpress.XtraEditors.PanelControl();
            this.titleLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.controlNavigator = new DevExpress.XtraEditors.ControlNavigator();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.sybevanDataSet = new sybevan.DataSets.sybevanDataSet();
            this.QueriesTableAdapter = new sybevan.DataSets.sybevanDataSetTableAdapters.QueriesTableAdapter();
            this.popupMenuPrint = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuRevise = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAuthorize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelChild)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelParent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sybevanDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuRevise)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barList,
            this.barStatus,
            this.barDetail});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonDelete,
            this.barButtonSave,
            this.barButtonUndo,
            this.barButtonRefresh,
            this.barButtonExit,
            this.barButtonView,
            this.barButtonInsert,
            this.barButtonPrint,
            this.barButtonSaveClose,
            this.barStaticSaveClose,
            this.barStaticReviseB,
            this.barStaticItem3,
            this.barButtonSaveNew,
            this.barStaticSaveNew,
            this.barStaticInsert,
            this.barStaticDelete,
            this.barStaticRefresh,
            this.barStaticItem8,
            this.barStaticPrint,
            this.barStaticView,
            this.barStaticItem10,
            this.barButtonPrintB,
            this.barStaticPrintB,
            this.barStaticFilter,
            this.barButtonFilter,
            this.barButtonRevise,
            this.barStaticRevise,
            this.barButtonCancel,
            this.barStaticCancel,
            this.barButtonAuthorize,
            this.barStaticAuthorize,
            this.barButtonValidate,
            this.barStaticValidate,
            this.barButtonReviseB,
            this.barButtonSet});
            this.barManager.MaxItemId = 48;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.barManager.StatusBar = this.barStatus;
            // 
            // barList
            // 
            this.barList.BarName = "List Bar";
            this.barList.DockCol = 0;
            this.barList.DockRow = 0;
            this.barList.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barList.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticView),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonView, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticInsert),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonInsert, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticDelete),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonDelete, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticCancel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonCancel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticPrint),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonPrint, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticRefresh),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonRefresh, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticFilter),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonFilter),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticRevise),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonRevise),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticAuthorize),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonAuthorize),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticValidate),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonValidate, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonSet, "", false, false, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.barList.OptionsBar.AllowQuickCustomization = false;
            this.barList.OptionsBar.DisableCustomization = true;
            this.barList.OptionsBar.DrawDragBorder = false;
            this.barList.OptionsBar.MultiLine = true;
            this.barList.OptionsBar.UseWholeRow = true;
            this.barList.Text = "List Bar";
            // 
            // barStaticView
            // 
            this.barStaticView.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticView.Caption = " ";
            this.barStaticView.Id = 30;
            this.barStaticView.Name = "barStaticView";
            this.barStaticView.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonView
            // 
            this.barButtonView.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.barButtonView.Caption = "&Lihat";
            this.barButtonView.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Right;
            this.barButtonView.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonView.Glyph")));
            this.barButtonView.Id = 14;
            this.barButtonView.MinSize = new System.Drawing.Size(80, 0);
            this.barButtonView.Name = "barButtonView";
            this.barButtonView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonView_ItemClick);
            // 
            // barStaticInsert
            // 
            this.barStaticInsert.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticInsert.Caption = " ";
            this.barStaticInsert.Id = 25;
            this.barStaticInsert.Name = "barStaticInsert";
            this.barStaticInsert.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonInsert
            // 
            this.barButtonInsert.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.barButtonInsert.Caption = "&Baru";
            this.barButtonInsert.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Right;
            this.barButtonInsert.Glyph = global::sybevan.Properties.Resources.insert;
            this.barButtonInsert.Id = 16;
            this.barButtonInsert.MinSize = new System.Drawing.Size(80, 0);
            this.barButtonInsert.Name = "barButtonInsert";
            this.barButtonInsert.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonInsert_ItemClick);
            // 
            // barStaticDelete
            // 
            this.barStaticDelete.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticDelete.Caption = " ";
            this.barStaticDelete.Id = 26;
            this.barStaticDelete.Name = "barStaticDelete";
            this.barStaticDelete.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonDelete
            // 
            this.barButtonDelete.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.barButtonDelete.Caption = "&Hapus";
            this.barButtonDelete.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Right;
            this.barButtonDelete.Glyph = global::sybevan.Properties.Resources.delete;
            this.barButtonDelete.Id = 7;
            this.barButtonDelete.MinSize = new System.Drawing.Size(80, 0);
            this.barButtonDelete.Name = "barButtonDelete";
            this.barButtonDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonDelete_ItemClick);
            // 
            // barStaticCancel
            // 
            this.barStaticCancel.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticCancel.Caption = " ";
            this.barStaticCancel.Id = 41;
            this.barStaticCancel.Name = "barStaticCancel";
            this.barStaticCancel.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonCancel
            // 
            this.barButtonCancel.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.barButtonCancel.Caption = "Batal";
            this.barButtonCancel.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Right;
            this.barButtonCancel.Glyph = global::sybevan.Properties.Resources.cancel;
            this.barButtonCancel.Id = 40;
            this.barButtonCancel.MinSize = new System.Drawing.Size(80, 0);
            this.barButtonCancel.Name = "barButtonCancel";
            this.barButtonCancel.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonCancel_ItemClick);
            // 
            // barStaticPrint
            // 
            this.barStaticPrint.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticPrint.Caption = " ";
            this.barStaticPrint.Id = 29;
            this.barStaticPrint.Name = "barStaticPrint";
            this.barStaticPrint.TextAlignment = System.Drawing.StringAlignment.Near;
            this.barStaticPrint.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonPrint
            // 
            this.barButtonPrint.AccessibleName = "";
            this.barButtonPrint.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.barButtonPrint.Caption = "&Cetak";
            this.barButtonPrint.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Right;
            this.barButtonPrint.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonPrint.Glyph")));
            this.barButtonPrint.Id = 18;
            this.barButtonPrint.MinSize = new System.Drawing.Size(80, 0);
            this.barButtonPrint.Name = "barButtonPrint";
            this.barButtonPrint.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonPrint_ItemClick);
            // 
            // barStaticRefresh
            // 
            this.barStaticRefresh.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticRefresh.Caption = " ";
            this.barStaticRefresh.Id = 27;
            this.barStaticRefresh.Name = "barStaticRefresh";
            this.barStaticRefresh.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonRefresh
            // 
            this.barButtonRefresh.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.barButtonRefresh.Caption = "&Refresh";
            this.barButtonRefresh.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Right;
            this.barButtonRefresh.Glyph = global::sybevan.Properties.Resources.refresh_24;
            this.barButtonRefresh.Id = 10;
            this.barButtonRefresh.MinSize = new System.Drawing.Size(80, 0);
            this.barButtonRefresh.Name = "barButtonRefresh";
            this.barButtonRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonRefresh_ItemClick);
            // 
            // barStaticFilter
            // 
            this.barStaticFilter.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticFilter.Caption = " ";
            this.barStaticFilter.Id = 35;
            this.barStaticFilter.Name = "barStaticFilter";
            this.barStaticFilter.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonFilter
            // 
            this.barButtonFilter.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.barButtonFilter.Caption = "&Filter";
            this.barButtonFilter.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Right;
            this.barButtonFilter.Glyph = global::sybevan.Properties.Resources.filter;
            this.barButtonFilter.Id = 37;
            this.barButtonFilter.MinSize = new System.Drawing.Size(80, 0);
            this.barButtonFilter.Name = "barButtonFilter";
            this.barButtonFilter.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonFilter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonFilter_ItemClick);
            // 
            // barStaticRevise
            // 
            this.barStaticRevise.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticRevise.Caption = " ";
            this.barStaticRevise.Id = 39;
            this.barStaticRevise.Name = "barStaticRevise";
            this.barStaticRevise.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonRevise
            // 
            this.barButtonRevise.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.barButtonRevise.Caption = "Revisi";
            this.barButtonRevise.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Right;
            this.barButtonRevise.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonRevise.Glyph")));
            this.barButtonRevise.Id = 38;
            this.barButtonRevise.MinSize = new System.Drawing.Size(80, 0);
            this.barButtonRevise.Name = "barButtonRevise";
            this.barButtonRevise.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonRevise.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonRevise_ItemClick);
            // 
            // barStaticAuthorize
            // 
            this.barStaticAuthorize.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticAuthorize.Caption = " ";
            this.barStaticAuthorize.Id = 43;
            this.barStaticAuthorize.Name = "barStaticAuthorize";
            this.barStaticAuthorize.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonAuthorize
            // 
            this.barButtonAuthorize.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.barButtonAuthorize.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.barButtonAuthorize.Caption = "Otorisasi";
            this.barButtonAuthorize.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Right;
            this.barButtonAuthorize.DropDownControl = this.popupMenuAuthorize;
            this.barButtonAuthorize.Glyph = global::sybevan.Properties.Resources.key;
            this.barButtonAuthorize.Id = 42;
            this.barButtonAuthorize.Name = "barButtonAuthorize";
            this.barButtonAuthorize.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonAuthorize.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonAuthorize_ItemClick);
            // 
            // popupMenuAuthorize
            // 
            this.popupMenuAuthorize.Manager = this.barManager;
            this.popupMenuAuthorize.Name = "popupMenuAuthorize";
            // 
            // barStaticValidate
            // 
            this.barStaticValidate.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticValidate.Caption = " ";
            this.barStaticValidate.Id = 45;
            this.barStaticValidate.Name = "barStaticValidate";
            this.barStaticValidate.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonValidate
            // 
            this.barButtonValidate.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.barButtonValidate.Caption = "Validasi";
            this.barButtonValidate.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Right;
            this.barButtonValidate.Glyph = global::sybevan.Properties.Resources.ok;
            this.barButtonValidate.Id = 44;
            this.barButtonValidate.MinSize = new System.Drawing.Size(80, 0);
            this.barButtonValidate.Name = "barButtonValidate";
            this.barButtonValidate.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonValidate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonValidate_ItemClick);
            // 
            // barButtonSet
            // 
            this.barButtonSet.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.barButtonSet.Caption = "Set Status";
            this.barButtonSet.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Right;
            this.barButtonSet.Glyph = global::sybevan.Properties.Resources.ok;
            this.barButtonSet.Id = 47;
            this.barButtonSet.Name = "barButtonSet";
            this.barButtonSet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSet_ItemClick);
            // 
            // barStatus
            // 
            this.barStatus.BarName = "Status bar";
            this.barStatus.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.barStatus.DockCol = 0;
            this.barStatus.DockRow = 0;
            this.barStatus.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barStatus.OptionsBar.AllowQuickCustomization = false;
            this.barStatus.OptionsBar.DrawDragBorder = false;
            this.barStatus.OptionsBar.UseWholeRow = true;
            this.barStatus.Text = "Status bar";
            this.barStatus.Visible = false;
            // 
            // barDetail
            // 
            this.barDetail.BarName = "Detail Bar";
            this.barDetail.DockCol = 0;
            this.barDetail.DockRow = 1;
            this.barDetail.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barDetail.FloatLocation = new System.Drawing.Point(140, 581);
            this.barDetail.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonSave, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticSaveClose),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonSaveClose),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticSaveNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonSaveNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticPrintB),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonReviseB, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonPrintB),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticReviseB),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonUndo, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem3),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonExit, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem10)});
            this.barDetail.OptionsBar.AllowQuickCustomization = false;
            this.barDetail.OptionsBar.DisableClose = true;
            this.barDetail.OptionsBar.DisableCustomization = true;
            this.barDetail.OptionsBar.DrawDragBorder = false;
            this.barDetail.OptionsBar.RotateWhenVertical = false;
            this.barDetail.OptionsBar.UseWholeRow = true;
            this.barDetail.Text = "Detail Bar";
            this.barDetail.Visible = false;
            // 
            // barButtonSave
            // 
            this.barButtonSave.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barButtonSave.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.barButtonSave.Caption = "&Simpan";
            this.barButtonSave.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Right;
            this.barButtonSave.Glyph = global::sybevan.Properties.Resources.save;
            this.barButtonSave.Id = 8;
            this.barButtonSave.MinSize = new System.Drawing.Size(80, 0);
            this.barButtonSave.Name = "barButtonSave";
            this.barButtonSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSave_ItemClick);
            // 
            // barStaticSaveClose
            // 
            this.barStaticSaveClose.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticSaveClose.Caption = " ";
            this.barStaticSaveClose.Id = 20;
            this.barStaticSaveClose.Name = "barStaticSaveClose";
            this.barStaticSaveClose.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonSaveClose
            // 
            this.barButtonSaveClose.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barButtonSaveClose.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.barButtonSaveClose.Caption = "Simpan && &Tutup";
            this.barButtonSaveClose.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Right;
            this.barButtonSaveClose.Glyph = global::sybevan.Properties.Resources.saveclose_24;
            this.barButtonSaveClose.Id = 19;
            this.barButtonSaveClose.Name = "barButtonSaveClose";
            this.barButtonSaveClose.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonSaveClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSaveClose_ItemClick);
            // 
            // barStaticSaveNew
            // 
            this.barStaticSaveNew.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticSaveNew.Caption = " ";
            this.barStaticSaveNew.Id = 24;
            this.barStaticSaveNew.Name = "barStaticSaveNew";
            this.barStaticSaveNew.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonSaveNew
            // 
            this.barButtonSaveNew.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barButtonSaveNew.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.barButtonSaveNew.Caption = "Simpan && &Baru";
            this.barButtonSaveNew.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Right;
            this.barButtonSaveNew.Glyph = global::sybevan.Properties.Resources.savenew_24;
            this.barButtonSaveNew.Id = 23;
            this.barButtonSaveNew.Name = "barButtonSaveNew";
            this.barButtonSaveNew.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonSaveNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSaveNew_ItemClick);
            // 
            // barStaticPrintB
            // 
            this.barStaticPrintB.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticPrintB.Caption = " ";
            this.barStaticPrintB.Id = 34;
            this.barStaticPrintB.Name = "barStaticPrintB";
            this.barStaticPrintB.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonReviseB
            // 
            this.barButtonReviseB.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barButtonReviseB.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.barButtonReviseB.Caption = "Revisi";
            this.barButtonReviseB.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Right;
            this.barButtonReviseB.Glyph = global::sybevan.Properties.Resources.edit;
            this.barButtonReviseB.Id = 46;
            this.barButtonReviseB.Name = "barButtonReviseB";
            this.barButtonReviseB.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonRevise_ItemClick);
            // 
            // barButtonPrintB
            // 
            this.barButtonPrintB.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barButtonPrintB.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.barButtonPrintB.Caption = "Cetak";
            this.barButtonPrintB.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Right;
            this.barButtonPrintB.Glyph = global::sybevan.Properties.Resources.printer;
            this.barButtonPrintB.Id = 33;
            this.barButtonPrintB.MinSize = new System.Drawing.Size(80, 0);
            this.barButtonPrintB.Name = "barButtonPrintB";
            this.barButtonPrintB.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonPrintB.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonPrint_ItemClick);
            // 
            // barStaticReviseB
            // 
            this.barStaticReviseB.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticReviseB.Caption = " ";
            this.barStaticReviseB.Id = 21;
            this.barStaticReviseB.Name = "barStaticReviseB";
            this.barStaticReviseB.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonUndo
            // 
            this.barButtonUndo.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barButtonUndo.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.barButtonUndo.Caption = "&Undo";
            this.barButtonUndo.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Right;
            this.barButtonUndo.Glyph = global::sybevan.Properties.Resources.undo_24;
            this.barButtonUndo.Id = 9;
            this.barButtonUndo.MinSize = new System.Drawing.Size(80, 0);
            this.barButtonUndo.Name = "barButtonUndo";
            this.barButtonUndo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonUndo_ItemClick);
            // 
            // barStaticItem3
            // 
            this.barStaticItem3.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticItem3.Caption = " ";
            this.barStaticItem3.Id = 22;
            this.barStaticItem3.Name = "barStaticItem3";
            this.barStaticItem3.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonExit
            // 
            this.barButtonExit.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barButtonExit.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.barButtonExit.Caption = "Tutu&p";
            this.barButtonExit.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Right;
            this.barButtonExit.Glyph = global::sybevan.Properties.Resources.cancel;
            this.barButtonExit.Id = 12;
            this.barButtonExit.MinSize = new System.Drawing.Size(80, 0);
            this.barButtonExit.Name = "barButtonExit";
            this.barButtonExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonExit_ItemClick);
            // 
            // barStaticItem10
            // 
            this.barStaticItem10.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticItem10.Caption = " ";
            this.barStaticItem10.Id = 31;
            this.barStaticItem10.Name = "barStaticItem10";
            this.barStaticItem10.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(864, 82);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 382);
            this.barDockControlBottom.Size = new System.Drawing.Size(864, 64);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 82);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 300);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(864, 82);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 300);
            // 
            // barStaticItem8
            // 
            this.barStaticItem8.Caption = " ";
            this.barStaticItem8.Id = 28;
            this.barStaticItem8.Name = "barStaticItem8";
            this.barStaticItem8.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 82);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Text = "Panel1";
            this.splitContainer.Panel2.Controls.Add(this.panelChild);
            this.splitContainer.Panel2.Controls.Add(this.panelBottom);
            this.splitContainer.Panel2.Controls.Add(this.panelParent);
            this.splitContainer.Panel2.Controls.Add(this.panelHeader);
            this.splitContainer.Panel2.Text = "Panel2";
            this.splitContainer.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel2;
            this.splitContainer.Size = new System.Drawing.Size(864, 300);
            this.splitContainer.SplitterPosition = 374;
            this.splitContainer.TabIndex = 4;
            this.splitContainer.Text = "splitContainer";
            // 
            // panelChild
            // 
            this.panelChild.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelChild.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelChild.Location = new System.Drawing.Point(0, 126);
            this.panelChild.Name = "panelChild";
            this.panelChild.Size = new System.Drawing.Size(864, 127);
            this.panelChild.TabIndex = 3;
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 253);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(864, 47);
            this.panelBottom.TabIndex = 4;
            // 
            // panelParent
            // 
            this.panelParent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelParent.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelParent.Location = new System.Drawing.Point(0, 26);
            this.panelParent.Name = "panelParent";
            this.panelParent.Size = new System.Drawing.Size(864, 100);
            this.panelParent.TabIndex = 2;
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.titleLabelControl);
            this.panelHeader.Controls.Add(this.controlNavigator);
            this.panelHeader.Controls.Add(this.simpleButton1);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Margin = new System.Windows.Forms.Padding(0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(864, 26);
            this.panelHeader.TabIndex = 1;
            // 
            // titleLabelControl
            // 
            this.titleLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.titleLabelControl.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.titleLabelControl.Location = new System.Drawing.Point(12, 3);
            this.titleLabelControl.Name = "titleLabelControl";
            this.titleLabelControl.Size = new System.Drawing.Size(7, 19);
            this.titleLabelControl.TabIndex = 3;
            this.titleLabelControl.Text = "-";
            // 
            // controlNavigator
            // 
            this.controlNavigator.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.controlNavigator.Buttons.Append.Visible = false;
            this.controlNavigator.Buttons.CancelEdit.Visible = false;
            this.controlNavigator.Buttons.Edit.Visible = false;
            this.controlNavigator.Buttons.EndEdit.Visible = false;
            this.controlNavigator.Buttons.NextPage.Visible = false;
            this.controlNavigator.Buttons.PrevPage.Visible = false;
            this.controlNavigator.Buttons.Remove.Visible = false;
            this.controlNavigator.Dock = System.Windows.Forms.DockStyle.Right;
            this.controlNavigator.Location = new System.Drawing.Point(693, 2);
            this.controlNavigator.Margin = new System.Windows.Forms.Padding(0);
            this.controlNavigator.Name = "controlNavigator";
            this.controlNavigator.Size = new System.Drawing.Size(147, 22);
            this.controlNavigator.TabIndex = 0;
            this.controlNavigator.Text = "controlNavigator1";
            this.controlNavigator.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.End;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.simpleButton1.Location = new System.Drawing.Point(840, 2);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(22, 22);
            this.simpleButton1.TabIndex = 1;
            this.simpleButton1.TabStop = false;
            this.simpleButton1.Text = "V";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // sybevanDataSet
            // 
            this.sybevanDataSet.DataSetName = "sybevanDataSet";
            this.sybevanDataSet.EnforceConstraints = false;
            this.sybevanDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // popupMenuPrint
            // 
            this.popupMenuPrint.Manager = this.barManager;
            this.popupMenuPrint.Name = "popupMenuPrint";
            // 
            // popupMenuRevise
            // 
            this.popupMenuRevise.Manager = this.barManager;
            this.popupMenuRevise.Name = "popupMenuRevise";
            // 
            // _FrmBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(864, 446);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "_FrmBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "_FrmBase";
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAuthorize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelChild)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelParent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sybevanDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuRevise)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected System.Windows.Forms.BindingSource bindingSourceParent;
        protected System.Data.DataTable DataTableParent;
        private DevExpress.XtraBars.Bar barStatus;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem barButtonUndo;
        private DevExpress.XtraBars.BarLargeButtonItem barButtonRefresh;
        private DevExpress.XtraBars.BarLargeButtonItem barButtonExit;
        private DevExpress.XtraBars.BarLargeButtonItem barButtonView;
        protected DevExpress.XtraEditors.SplitContainerControl splitContainer;
        protected DevExpress.XtraEditors.ControlNavigator controlNavigator;
        protected sybevan.DataSets.sybevanDataSet sybevanDataSet;
        protected DevExpress.XtraEditors.PanelControl panelParent;
        protected DevExpress.XtraEditors.PanelControl panelChild;
        protected DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        protected DevExpress.XtraEditors.PanelControl panelHeader;
        private DevExpress.XtraBars.BarLargeButtonItem barButtonPrint;
        public sybevan.DataSets.sybevanDataSetTableAdapters.QueriesTableAdapter QueriesTableAdapter;
        protected DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar barDetail;
        private DevExpress.XtraBars.BarStaticItem barStaticSaveClose;
        private DevExpress.XtraBars.BarStaticItem barStaticInsert;
        private DevExpress.XtraBars.BarStaticItem barStaticDelete;
        private DevExpress.XtraBars.BarStaticItem barStaticRefresh;
        private DevExpress.XtraBars.BarStaticItem barStaticPrint;
        private DevExpress.XtraBars.BarStaticItem barStaticSaveNew;
        private DevExpress.XtraBars.BarStaticItem barStaticReviseB;
        private DevExpress.XtraBars.BarStaticItem barStaticItem3;
        private DevExpress.XtraBars.BarStaticItem barStaticItem8;
        private DevExpress.XtraBars.BarStaticItem barStaticView;
        private DevExpress.XtraBars.BarStaticItem barStaticItem10;
        protected DevExpress.XtraEditors.LabelControl titleLabelControl;
        private DevExpress.XtraBars.BarLargeButtonItem barButtonPrintB;
        private DevExpress.XtraBars.BarStaticItem barStaticPrintB;
        private DevExpress.XtraBars.BarStaticItem barStaticFilter;
        private DevExpress.XtraBars.BarLargeButtonItem barButtonFilter;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        protected DevExpress.XtraBars.BarLargeButtonItem barButtonInsert;
        protected DevExpress.XtraBars.BarLargeButtonItem barButtonDelete;
        protected DevExpress.XtraBars.BarLargeButtonItem barButtonSave;
        protected DevExpress.XtraBars.BarLargeButtonItem barButtonSaveClose;
        protected DevExpress.XtraBars.BarLargeButtonItem barButtonSaveNew;
        protected DevExpress.XtraBars.Bar barList;
        private DevExpress.XtraBars.BarLargeButtonItem barButtonRevise;
        private DevExpress.XtraBars.BarStaticItem barStaticRevise;
        private DevExpress.XtraBars.BarLargeButtonItem barButtonCancel;
        private DevExpress.XtraBars.BarStaticItem barStaticCancel;
        protected DevExpress.XtraBars.PopupMenu popupMenuPrint;
        private DevExpress.XtraBars.BarLargeButtonItem barButtonAuthorize;
        private DevExpress.XtraBars.BarStaticItem barStaticAuthorize;
        private DevExpress.XtraBars.PopupMenu popupMenuAuthorize;
        private DevExpress.XtraBars.BarLargeButtonItem barButtonValidate;
        private DevExpress.XtraBars.BarStaticItem barStaticValidate;
        private DevExpress.XtraBars.PopupMenu popupMenuRevise;
        private DevExpress.XtraBars.BarLargeButtonItem barButtonReviseB;
        private DevExpress.XtraBars.BarLargeButtonItem barButtonSet;
    }
}
