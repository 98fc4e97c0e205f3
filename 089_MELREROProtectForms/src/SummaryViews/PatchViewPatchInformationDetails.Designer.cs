using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.SummaryViews
{
    internal sealed partial class PatchViewPatchInformationDetails
    {
        private PatchCompositeTextDetails patchDetailView;
        private AffectedMachineGridView uxMachines;
        private STPanel pnlPatchSelectOne;
        private NoItemsMessageContainer uxPatchMessage;
        private STTabControl navPatchInformation;
        private XtraTabPage tpPatchInformation;
        private XtraTabPage tpMachines;
        private XtraTabPage tpPatchGroups;
        private Bar bar2;
        private PatchGroupListView uxPatchGroups;
        private STPanel pnlMachinesSelectOne;
        private NoItemsMessageContainer uxMachinesMessage;
        private PopupMenu cmMachines;
        private BarButtonItem miExportSelected;
        private STBarManager bm;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PatchViewPatchInformationDetails));
            pnlPatchSelectOne = new STPanel();
            uxPatchMessage = new NoItemsMessageContainer();
            patchDetailView = new PatchCompositeTextDetails();
            uxMachines = new AffectedMachineGridView();
            navPatchInformation = new STTabControl();
            tpPatchInformation = new XtraTabPage();
            tpPatchGroups = new XtraTabPage();
            uxPatchGroups = new PatchGroupListView();
            tpMachines = new XtraTabPage();
            pnlMachinesSelectOne = new STPanel();
            uxMachinesMessage = new NoItemsMessageContainer();
            bar2 = new Bar();
            cmMachines = new PopupMenu();
            miExportSelected = new BarButtonItem();
            bm = new STBarManager();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            ((ISupportInitialize)pnlPatchSelectOne).BeginInit();
            pnlPatchSelectOne.SuspendLayout();
            ((ISupportInitialize)navPatchInformation).BeginInit();
            navPatchInformation.SuspendLayout();
            tpPatchInformation.SuspendLayout();
            tpPatchGroups.SuspendLayout();
            tpMachines.SuspendLayout();
            ((ISupportInitialize)pnlMachinesSelectOne).BeginInit();
            pnlMachinesSelectOne.SuspendLayout();
            ((ISupportInitialize)cmMachines).BeginInit();
            ((ISupportInitialize)bm).BeginInit();
            SuspendLayout();
            // 
            // pnlPatchSelectOne
            // 
            pnlPatchSelectOne.BorderStyle = BorderStyles.NoBorder;
            pnlPatchSelectOne.Controls.Add(uxPatchMessage);
            resources.ApplyResources(pnlPatchSelectOne, "pnlPatchSelectOne");
            pnlPatchSelectOne.Name = "pnlPatchSelectOne";
            // 
            // uxPatchMessage
            // 
            resources.ApplyResources(uxPatchMessage, "uxPatchMessage");
            uxPatchMessage.Name = "uxPatchMessage";
            // 
            // patchDetailView
            // 
            resources.ApplyResources(patchDetailView, "patchDetailView");
            patchDetailView.Name = "patchDetailView";
            // 
            // uxMachines
            // 
            resources.ApplyResources(uxMachines, "uxMachines");
            uxMachines.Name = "uxMachines";
            // 
            // navPatchInformation
            // 
            resources.ApplyResources(navPatchInformation, "navPatchInformation");
            navPatchInformation.Name = "navPatchInformation";
            navPatchInformation.SelectedTabPage = tpPatchInformation;
            navPatchInformation.TabPages.AddRange(new XtraTabPage[] { tpPatchGroups, tpPatchInformation, tpMachines });
            // 
            // tpPatchInformation
            // 
            tpPatchInformation.Controls.Add(pnlPatchSelectOne);
            tpPatchInformation.Controls.Add(patchDetailView);
            tpPatchInformation.Name = "tpPatchInformation";
            resources.ApplyResources(tpPatchInformation, "tpPatchInformation");
            // 
            // tpPatchGroups
            // 
            tpPatchGroups.Controls.Add(uxPatchGroups);
            tpPatchGroups.Name = "tpPatchGroups";
            resources.ApplyResources(tpPatchGroups, "tpPatchGroups");
            // 
            // uxPatchGroups
            // 
            resources.ApplyResources(uxPatchGroups, "uxPatchGroups");
            uxPatchGroups.Name = "uxPatchGroups";
            // 
            // tpMachines
            // 
            tpMachines.Controls.Add(pnlMachinesSelectOne);
            tpMachines.Controls.Add(uxMachines);
            tpMachines.Name = "tpMachines";
            resources.ApplyResources(tpMachines, "tpMachines");
            // 
            // pnlMachinesSelectOne
            // 
            pnlMachinesSelectOne.BorderStyle = BorderStyles.NoBorder;
            pnlMachinesSelectOne.Controls.Add(uxMachinesMessage);
            resources.ApplyResources(pnlMachinesSelectOne, "pnlMachinesSelectOne");
            pnlMachinesSelectOne.Name = "pnlMachinesSelectOne";
            // 
            // uxMachinesMessage
            // 
            resources.ApplyResources(uxMachinesMessage, "uxMachinesMessage");
            uxMachinesMessage.Name = "uxMachinesMessage";
            // 
            // bar2
            // 
            bar2.BarName = "Custom 3";
            bar2.DockCol = 0;
            bar2.DockRow = 0;
            bar2.DockStyle = BarDockStyle.Standalone;
            bar2.OptionsBar.AllowQuickCustomization = false;
            bar2.OptionsBar.DisableClose = true;
            bar2.OptionsBar.DisableCustomization = true;
            bar2.OptionsBar.DrawDragBorder = false;
            bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(bar2, "bar2");
            // 
            // cmMachines
            // 
            cmMachines.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(miExportSelected) });
            cmMachines.Manager = bm;
            cmMachines.Name = "cmMachines";
            // 
            // miExportSelected
            // 
            resources.ApplyResources(miExportSelected, "miExportSelected");
            miExportSelected.Id = 0;
            miExportSelected.Name = "miExportSelected";
            miExportSelected.ItemClick += MiExportMachinesClick;
            // 
            // bm
            // 
            bm.DockControls.Add(barDockControlTop);
            bm.DockControls.Add(barDockControlBottom);
            bm.DockControls.Add(barDockControlLeft);
            bm.DockControls.Add(barDockControlRight);
            bm.Form = this;
            bm.Items.AddRange(new BarItem[] { miExportSelected });
            bm.MaxItemId = 1;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            barDockControlTop.Manager = bm;
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            barDockControlBottom.Manager = bm;
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            barDockControlLeft.Manager = bm;
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            barDockControlRight.Manager = bm;
            // 
            // PatchViewPatchInformationDetails
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(navPatchInformation);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "PatchInformationDetails";
            ((ISupportInitialize)pnlPatchSelectOne).EndInit();
            pnlPatchSelectOne.ResumeLayout(false);
            ((ISupportInitialize)navPatchInformation).EndInit();
            navPatchInformation.ResumeLayout(false);
            tpPatchInformation.ResumeLayout(false);
            tpPatchInformation.PerformLayout();
            tpPatchGroups.ResumeLayout(false);
            tpMachines.ResumeLayout(false);
            ((ISupportInitialize)pnlMachinesSelectOne).EndInit();
            pnlMachinesSelectOne.ResumeLayout(false);
            ((ISupportInitialize)cmMachines).EndInit();
            ((ISupportInitialize)bm).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
