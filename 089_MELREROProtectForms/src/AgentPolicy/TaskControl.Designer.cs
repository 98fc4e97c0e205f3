namespace MELRERO.Protect.Forms.AgentPolicy
{
    using System.ComponentModel;

    using DevExpress.XtraEditors.DXErrorProvider;
    using MELRERO.UI.UserControls;

    public partial class TaskControl
    {
        private IContainer? components;
#pragma warning disable CS0649
        private DXErrorProvider? ep;
        private STLayoutControl? pnlTaskBackground;
        private STTextBox? txtTaskName;
        private STLayoutControlGroup? grpTask;
        private DevExpress.XtraLayout.LayoutControlItem? lcTaskName;
        protected STPanel? pnlContainer;
        private DevExpress.XtraLayout.LayoutControlItem? lcContainer;
        private DevExpress.XtraLayout.EmptySpaceItem? emptySpaceItem1;
        private STLabel? btnArrow;
        private DevExpress.XtraLayout.LayoutControlItem? lcArrow;
        private DevExpress.XtraEditors.PictureEdit? peIcon;
        private DevExpress.XtraLayout.LayoutControlItem? lcPeIcon;
        private STSimpleButton? btnDelete;
        private DevExpress.XtraLayout.LayoutControlItem? lcBtnDelete;
#pragma warning restore CS0649

        private void InitializeComponent()
        {
            components = new Container();

            var resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskControl));

            ep = new DXErrorProvider(components);

            pnlTaskBackground = new STLayoutControl();
            btnDelete = new STSimpleButton();
            peIcon = new DevExpress.XtraEditors.PictureEdit();
            btnArrow = new STLabel();
            pnlContainer = new STPanel();
            txtTaskName = new STTextBox();
            grpTask = new STLayoutControlGroup();
            lcContainer = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            lcArrow = new DevExpress.XtraLayout.LayoutControlItem();
            lcTaskName = new DevExpress.XtraLayout.LayoutControlItem();
            lcPeIcon = new DevExpress.XtraLayout.LayoutControlItem();
            lcBtnDelete = new DevExpress.XtraLayout.LayoutControlItem();

            ((ISupportInitialize)ep).BeginInit();
            ((ISupportInitialize)pnlTaskBackground!).BeginInit();
            pnlTaskBackground!.SuspendLayout();
            ((ISupportInitialize)peIcon.Properties!).BeginInit();
            ((ISupportInitialize)pnlContainer!).BeginInit();
            ((ISupportInitialize)txtTaskName!.Properties!).BeginInit();
            ((ISupportInitialize)grpTask!).BeginInit();
            ((ISupportInitialize)lcContainer!).BeginInit();
            ((ISupportInitialize)emptySpaceItem1!).BeginInit();
            ((ISupportInitialize)lcArrow!).BeginInit();
            ((ISupportInitialize)lcTaskName!).BeginInit();
            ((ISupportInitialize)lcPeIcon!).BeginInit();
            ((ISupportInitialize)lcBtnDelete!).BeginInit();

            SuspendLayout();

            ep!.ContainerControl = this;

            pnlTaskBackground!.AllowCustomization = false;
            resources.ApplyResources(pnlTaskBackground, "pnlTaskBackground");
            pnlTaskBackground!.Controls.Add(btnDelete);
            pnlTaskBackground!.Controls.Add(peIcon);
            pnlTaskBackground!.Controls.Add(btnArrow);
            pnlTaskBackground!.Controls.Add(pnlContainer);
            pnlTaskBackground!.Controls.Add(txtTaskName);
            pnlTaskBackground!.Name = "pnlTaskBackground";
            pnlTaskBackground!.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1509, 123, 650, 400);
            pnlTaskBackground!.OptionsView.UseDefaultDragAndDropRendering = false;
            pnlTaskBackground!.Root = grpTask;

            btnDelete!.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnDelete, "btnDelete");
            btnDelete!.Name = "btnDelete";
            btnDelete!.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            btnDelete!.StyleController = pnlTaskBackground;
            btnDelete!.Click += LnkDeleteOpenLink!;
            resources.ApplyResources(peIcon, "peIcon");
            peIcon!.Name = "peIcon";
            peIcon!.Properties!.Appearance!.BackColor = System.Drawing.Color.Transparent;
            peIcon!.Properties!.Appearance!.Options!.UseBackColor = true;
            peIcon.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Never;
            peIcon!.StyleController = pnlTaskBackground;
            resources.ApplyResources(btnArrow, "btnArrow");
            btnArrow!.CausesValidation = false;
            btnArrow!.Name = "btnArrow";
            btnArrow!.StyleController = pnlTaskBackground;
            btnArrow!.Click += TaskNameTextClicked!;
            pnlContainer!.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(pnlContainer, "pnlContainer");
            pnlContainer!.Name = "pnlContainer";
            resources.ApplyResources(txtTaskName, "txtTaskName");
            txtTaskName!.MaxLength = 200;
            txtTaskName!.Name = "txtTaskName";
            txtTaskName!.Properties!.MaxLength = 200;
            txtTaskName!.StyleController = pnlTaskBackground;
            txtTaskName!.UseSystemPasswordChar = false;
            txtTaskName!.EditValueChanged += LblItemNameEditValueChanged!;
            txtTaskName!.Validating += NameValidating!;

            resources.ApplyResources(grpTask, "grpTask");
            grpTask!.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            grpTask!.GroupBordersVisible = false;
            grpTask!.Items.AddRange([lcContainer, emptySpaceItem1, lcArrow!, lcTaskName, lcPeIcon, lcBtnDelete]);
            grpTask!.Name = "Root";
            grpTask!.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            grpTask!.Size = new System.Drawing.Size(1037, 263);
            grpTask!.TextVisible = false;
            lcContainer!.Control = pnlContainer;
            lcContainer!.Location = new System.Drawing.Point(0, 56);
            lcContainer!.Name = "lcContainer";
            lcContainer!.Size = new System.Drawing.Size(1037, 207);
            lcContainer!.TextSize = new System.Drawing.Size(0, 0);
            lcContainer!.TextVisible = false;
            emptySpaceItem1!.AllowHotTrack = false;
            emptySpaceItem1!.BestFitWeight = 1000;
            emptySpaceItem1!.Location = new System.Drawing.Point(137, 0);
            emptySpaceItem1!.Name = "emptySpaceItem1";
            emptySpaceItem1!.Size = new System.Drawing.Size(900, 28);
            emptySpaceItem1!.TextSize = new System.Drawing.Size(0, 0);
            lcArrow!.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcArrow!.Control = btnArrow;
            resources.ApplyResources(lcArrow, "lcArrow");
            lcArrow!.Location = new System.Drawing.Point(28, 0);
            lcArrow!.Name = "lcArrow";
            lcArrow!.Size = new System.Drawing.Size(67, 28);
            lcArrow!.TextSize = new System.Drawing.Size(0, 0);
            lcArrow!.TextVisible = false;
            lcTaskName!.AppearanceItemCaption!.Options!.UseTextOptions = true;
            lcTaskName!.AppearanceItemCaption!.TextOptions!.VAlignment = DevExpress.Utils.VertAlignment.Center;
            lcTaskName!.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcTaskName!.Control = txtTaskName;
            resources.ApplyResources(lcTaskName, "lcTaskName");
            lcTaskName!.Location = new System.Drawing.Point(0, 28);
            lcTaskName!.Name = "lcTaskName";
            lcTaskName!.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 6, 2);
            lcTaskName!.Size = new System.Drawing.Size(1037, 28);
            lcTaskName!.TextSize = new System.Drawing.Size(31, 13);
            lcTaskName!.DoubleClick += LblItemNameItemDoubleClick!;
            lcPeIcon!.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcPeIcon!.Control = peIcon;
            resources.ApplyResources(lcPeIcon, "lcPeIcon");
            lcPeIcon!.Location = new System.Drawing.Point(0, 0);
            lcPeIcon!.Name = "lcPeIcon";
            lcPeIcon!.Size = new System.Drawing.Size(28, 28);
            lcPeIcon!.TextSize = new System.Drawing.Size(0, 0);
            lcPeIcon!.TextVisible = false;
            lcBtnDelete!.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcBtnDelete!.Control = btnDelete;
            resources.ApplyResources(lcBtnDelete, "lcBtnDelete");
            lcBtnDelete!.Location = new System.Drawing.Point(95, 0);
            lcBtnDelete!.Name = "lcBtnDelete";
            lcBtnDelete!.Size = new System.Drawing.Size(42, 28);
            lcBtnDelete!.TextSize = new System.Drawing.Size(0, 0);
            lcBtnDelete!.TextVisible = false;

            resources.ApplyResources(this, "$this");
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Controls.Add(pnlTaskBackground);
            Name = "TaskControl";

            ((ISupportInitialize)ep).EndInit();
            ((ISupportInitialize)pnlTaskBackground).EndInit();
            pnlTaskBackground!.ResumeLayout(false);
            ((ISupportInitialize)peIcon.Properties).EndInit();
            ((ISupportInitialize)pnlContainer).EndInit();
            ((ISupportInitialize)txtTaskName.Properties).EndInit();
            ((ISupportInitialize)grpTask).EndInit();
            ((ISupportInitialize)lcContainer).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ((ISupportInitialize)lcArrow).EndInit();
            ((ISupportInitialize)lcTaskName).EndInit();
            ((ISupportInitialize)lcPeIcon).EndInit();
            ((ISupportInitialize)lcBtnDelete).EndInit();
            ResumeLayout(false);
        }
    }
}
