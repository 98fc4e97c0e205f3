/*
 * Shows a weekly set of allowed access periods as appointments in a one-day DevExpress scheduler,
 * with one resource column for each weekday. Setting AccessTimes copies each day's hour ranges
 * into the scheduler storage as appointments dated today. Reading it empties the seven day
 * collections and rebuilds them from the stored appointments, sorted by resource id. Event
 * handlers stop periods in the same column from overlapping, trim the context menus and skip the
 * appointment form. A check box turns the scheduler and the clear button on or off through
 * UpdateControls, which also swaps the column colour schema.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraScheduler;
using AM.Controls;
using ValroTro.Aom.Generic;
using AM.ObjectModel;
using AM.Language;

namespace AM.Controls
{
  /// <summary>
  /// Control for viewing and editing user access times
  /// </summary>
  public class AccessTimesControl : XtraUserControl
  {
    /// <summary>
    /// Both schemas are built from the current skin on the first UpdateControls call and reused
    /// after that.
    /// </summary>
    private SchedulerColorSchema disabledColourSchema;
    private SchedulerColorSchema enabledColourSchema;
    /// <summary>
    /// Holds the object given to the AccessTimes setter; the getter rewrites this same instance's
    /// collections in place and does not build a new object.
    /// </summary>
    private AccessTimes m_AccessTimes;
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraScheduler.SchedulerStorage schedulerStorage1;
    private DevExpress.XtraScheduler.SchedulerControl schedulerControl1;
    private DevExpress.XtraEditors.SimpleButton buttonClearAll;
    private DevExpress.XtraEditors.CheckEdit checkAccessTimes;
    private DevExpress.XtraLayout.LayoutControl panel1layoutControl;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupPanel;
    private DevExpress.XtraLayout.LayoutControlItem checkAccessTimesitem;
    private DevExpress.XtraLayout.LayoutControlItem buttonClearAllitem;
    private DevExpress.XtraLayout.LayoutControl AccessTimesControllayoutControl;
    private DevExpress.XtraLayout.LayoutControlGroup layoutCGControl;
    private DevExpress.XtraLayout.LayoutControlItem schedulerControl1item;
    private DevExpress.XtraLayout.LayoutControlItem panel1layoutControlLayoutitem;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    private readonly AM.Language.LanguageSupport language = new AM.Language.LanguageSupport();

    /// <summary>
    /// Initializes a new instance of the <see cref="AccessTimesControl"/> class.
    /// </summary>
    public AccessTimesControl()
    {
      InitializeComponent();
      // Must run after InitializeComponent, which creates schedulerStorage1. The resource ids it
      // assigns are DayOfWeek values, and ConvertAppointmentsToAccessTimes casts them back.
      SetupDaysOfWeek();

      // Set up the working period.
      schedulerControl1.Views.DayView.TimeScale = System.TimeSpan.Parse("01:00:00", System.Globalization.CultureInfo.InvariantCulture);
      // Every period lives on today's date. The view opens at 08:00, and the limit interval runs
      // from today 00:00 to tomorrow 00:00. Both conversion methods compare against DateTime.Today
      // and depend on this.
      DateTime today = DateTime.Today;
      var tomorrow = today.AddDays(1);
      schedulerControl1.Start = today.AddHours(8);
      schedulerControl1.LimitInterval.Start = today;
      schedulerControl1.LimitInterval.End = tomorrow;
      schedulerControl1.ResourceNavigator.Visibility = ResourceNavigatorVisibility.Always;
      schedulerControl1.OptionsCustomization.AllowAppointmentConflicts = AppointmentConflictsMode.Forbidden;
      // Applies the check box's initial state to the scheduler, the button and the colours.
      UpdateControls();
    }

    /// <summary>
    /// Gets or sets the access times.
    /// </summary>
    /// <value>The access times.</value>
    public AccessTimes AccessTimes
    {
      get
      {
        // Each read resyncs from the scheduler, so edits made in the UI show up. If nothing was
        // ever set, null is returned and the appointments are not read.
        ConvertAppointmentsToAccessTimes();
        return m_AccessTimes;
      }

      set
      {
        m_AccessTimes = value;
        // The new ranges are added next to whatever the storage already holds; nothing is cleared
        // here. A null value leaves the storage as it is.
        ConvertAccessTimesToAppointments();
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether access times are enabled.
    /// </summary>
    /// <value>
    /// true if access times are enabled; otherwise, false.
    /// </value>
    public bool AccessTimesEnabled
    {
      get
      {
        // The enabled state lives only in the check box. Setting a different value raises
        // CheckedChanged, which refreshes the controls.
        return this.checkAccessTimes.Checked;
      }

      set
      {
        this.checkAccessTimes.Checked = value;
      }
    }

    /// <summary>
    /// Handles the Click event of the buttonClearAll control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void buttonClearAll_Click(object sender, EventArgs e)
    {
      // Empties the storage only; m_AccessTimes keeps its old ranges until the getter next
      // rebuilds them.
      schedulerStorage1.Appointments.Clear();
    }

    /// <summary>
    /// Handles the CheckedChanged event of the checkAccessTimes control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void checkAccessTimes_CheckedChanged(object sender, EventArgs e)
    {
      UpdateControls();
    }

    /// <summary>
    /// Converts the access times to a set of appointments.
    /// </summary>
    private void ConvertAccessTimesToAppointments()
    {
      if (m_AccessTimes == null)
      {
        return;
      }

      ConvertDayTimeRangeToAppointments(m_AccessTimes.MondayTimeRangeCollection, DayOfWeek.Monday);
      ConvertDayTimeRangeToAppointments(m_AccessTimes.TuesdayTimeRangeCollection, DayOfWeek.Tuesday);
      ConvertDayTimeRangeToAppointments(m_AccessTimes.WednesdayTimeRangeCollection, DayOfWeek.Wednesday);
      ConvertDayTimeRangeToAppointments(m_AccessTimes.ThursdayTimeRangeCollection, DayOfWeek.Thursday);
      ConvertDayTimeRangeToAppointments(m_AccessTimes.FridayTimeRangeCollection, DayOfWeek.Friday);
      ConvertDayTimeRangeToAppointments(m_AccessTimes.SaturdayTimeRangeCollection, DayOfWeek.Saturday);
      ConvertDayTimeRangeToAppointments(m_AccessTimes.SundayTimeRangeCollection, DayOfWeek.Sunday);
    }

    /// <summary>
    /// Converts the set of appointments to access times.
    /// </summary>
    private void ConvertAppointmentsToAccessTimes()
    {
      if (m_AccessTimes == null)
      {
        return;
      }

      // All seven collections are emptied first so the rebuild fully replaces their earlier
      // contents rather than adding to them.
      m_AccessTimes.MondayTimeRangeCollection.Clear();
      m_AccessTimes.TuesdayTimeRangeCollection.Clear();
      m_AccessTimes.WednesdayTimeRangeCollection.Clear();
      m_AccessTimes.ThursdayTimeRangeCollection.Clear();
      m_AccessTimes.FridayTimeRangeCollection.Clear();
      m_AccessTimes.SaturdayTimeRangeCollection.Clear();
      m_AccessTimes.SundayTimeRangeCollection.Clear();

      foreach (Appointment appointment in schedulerStorage1.Appointments.Items)
      {
        TimeRange timeRange = TimeRange.ManufactureInstance();
        // All-day appointments become 0..0. ConvertDayTimeRangeToAppointments reads that back as
        // 00:00 to 24:00, a full-day ordinary appointment.
        if (appointment.AllDay)
        {
          timeRange.StartHour = 0;
          timeRange.EndHour = 0;
        }
        else
        {
          // Only whole hours are kept, so 09:30–17:45 is stored as 9..17.
          timeRange.StartHour = appointment.Start.Hour;
          timeRange.EndHour = appointment.End.Hour;

          // if the allowed time period starts some day before the current one, then effectively there is no starting hour
          if (appointment.Start.Date.DayOfYear != DateTime.Today.DayOfYear)
          {
            timeRange.StartHour = 0;
          }

          // if the allowed time period ends some day after the current one, then effectively there is no ending hour
          if (appointment.End.Date.DayOfYear != DateTime.Today.DayOfYear)
          {
            // For example, today 08:00 to tomorrow 00:00 gives StartHour 8 and EndHour 0. The
            // converter turns that back into 08:00 to 24:00.
            timeRange.EndHour = 0;
          }
        }

        // ResourceId holds the DayOfWeek set in SetupDaysOfWeek or
        // ConvertDayTimeRangeToAppointments; the cast picks the matching day's collection.
        switch ((DayOfWeek)appointment.ResourceId)
        {
          case DayOfWeek.Monday:
            m_AccessTimes.MondayTimeRangeCollection.Add(timeRange);
            break;

          case DayOfWeek.Tuesday:
            m_AccessTimes.TuesdayTimeRangeCollection.Add(timeRange);
            break;

          case DayOfWeek.Wednesday:
            m_AccessTimes.WednesdayTimeRangeCollection.Add(timeRange);
            break;

          case DayOfWeek.Thursday:
            m_AccessTimes.ThursdayTimeRangeCollection.Add(timeRange);
            break;

          case DayOfWeek.Friday:
            m_AccessTimes.FridayTimeRangeCollection.Add(timeRange);
            break;

          case DayOfWeek.Saturday:
            m_AccessTimes.SaturdayTimeRangeCollection.Add(timeRange);
            break;

          case DayOfWeek.Sunday:
            m_AccessTimes.SundayTimeRangeCollection.Add(timeRange);
            break;
        }
      }
    }

    /// <summary>
    /// Converts the an object of day range type to a set of appointments.
    /// </summary>
    /// <param name="timeRangeCollection">The time range collection.</param>
    /// <param name="resourceID">The resource ID.</param>
    private void ConvertDayTimeRangeToAppointments(TimeRangeCollection timeRangeCollection, DayOfWeek resourceID)
    {
      foreach (TimeRange timeRange in timeRangeCollection)
      {
        // Each range becomes a Normal appointment on today's date.
        Appointment appointment = schedulerStorage1.CreateAppointment(DevExpress.XtraScheduler.AppointmentType.Normal);
        appointment.Start = System.DateTime.Today.AddHours(timeRange.StartHour);
        // An EndHour of 0 means end of day, so a range of 22..0 becomes 22:00 to tomorrow 00:00
        // and not a backwards interval.
        if (timeRange.EndHour == 0)
        {
          appointment.End = System.DateTime.Today.AddHours(24);
        }
        else
        {
          appointment.End = System.DateTime.Today.AddHours(timeRange.EndHour);
        }
        // The resource id places the appointment in its weekday column, where
        // ShowOnlyResourceAppointments displays it.
        appointment.ResourceId = resourceID;
        appointment.HasReminder = false;
        // Label 2 and the filler subject match what EditAppointmentFormShowing gives new periods,
        // so loaded and drawn periods look the same.
        appointment.LabelKey = 2;
        appointment.Subject = Resources.AllowedTimePeriodFiller;
        schedulerStorage1.Appointments.Add(appointment);
      }
    }

    /// <summary>
    /// Sets up the days of week.
    /// </summary>
    private void SetupDaysOfWeek()
    {
      // Each weekday becomes one resource, with its caption taken from the language strings; its
      // id is the DayOfWeek value itself.
      Resource resourceMonday = schedulerStorage1.CreateResource(DayOfWeek.Monday, language.GetString("AccessTimesDlgMonday"));
      schedulerStorage1.Resources.Items.Add(resourceMonday);

      Resource resourceTuesday = schedulerStorage1.CreateResource(DayOfWeek.Tuesday, language.GetString("AccessTimesDlgTuesday"));
      schedulerStorage1.Resources.Items.Add(resourceTuesday);

      Resource resourceWednesday = schedulerStorage1.CreateResource(DayOfWeek.Wednesday, language.GetString("AccessTimesDlgWednesday"));
      schedulerStorage1.Resources.Items.Add(resourceWednesday);

      Resource resourceThursday = schedulerStorage1.CreateResource(DayOfWeek.Thursday, language.GetString("AccessTimesDlgThursday"));
      schedulerStorage1.Resources.Items.Add(resourceThursday);

      Resource resourceFriday = schedulerStorage1.CreateResource(DayOfWeek.Friday, language.GetString("AccessTimesDlgFriday"));
      schedulerStorage1.Resources.Items.Add(resourceFriday);

      Resource resourceSaturday = schedulerStorage1.CreateResource(DayOfWeek.Saturday, language.GetString("AccessTimesDlgSaturday"));
      schedulerStorage1.Resources.Items.Add(resourceSaturday);

      Resource resourceSunday = schedulerStorage1.CreateResource(DayOfWeek.Sunday, language.GetString("AccessTimesDlgSunday"));
      schedulerStorage1.Resources.Items.Add(resourceSunday);
    }

    /// <summary>
    /// Updates the controls on the dialog
    /// </summary>
    private void UpdateControls()
    {
      // The skin is looked up on every call but used only while the two schemas are still unbuilt.
      Skin currentSkin = CommonSkins.GetSkin(this.schedulerControl1.LookAndFeel);
      this.schedulerControl1.Enabled = AccessTimesEnabled;
      this.buttonClearAll.Enabled = AccessTimesEnabled;
      // While disabled, the selection highlight is hidden so the greyed scheduler shows no active
      // cell.
      this.schedulerControl1.OptionsView.HideSelection = !AccessTimesEnabled;
      if (this.enabledColourSchema == null)
      {
        this.enabledColourSchema = new SchedulerColorSchema(currentSkin.Colors.GetColor(CommonColors.Window));
        this.disabledColourSchema = new SchedulerColorSchema(currentSkin.Colors.GetColor(CommonColors.DisabledControl));
      }
      // Clearing before the add leaves exactly one schema, so every resource column shares the
      // enabled or disabled colour.
      this.schedulerControl1.Views.DayView.Control.ResourceColorSchemas.Clear();

      if (AccessTimesEnabled)
      {
        this.schedulerControl1.Views.DayView.Control.ResourceColorSchemas.Add(this.enabledColourSchema);
      }
      else
      {
        this.schedulerControl1.Views.DayView.Control.ResourceColorSchemas.Add(this.disabledColourSchema);
      }
    }

    /// <summary>
    /// AllowAppointmentCreate is set to Custom in InitializeComponent, so creation is decided here.
    /// It is allowed only when the selected interval overlaps no appointment in the selected
    /// column. IntersectsWithExcludingBounds lets periods touch: 12:00–14:00 beside 09:00–12:00 is
    /// allowed, 11:00–13:00 is not.
    /// </summary>
    private void schedulerControl1_AllowAppointmentCreate(object sender, AppointmentOperationEventArgs e)
    {
      TimeInterval interval = schedulerControl1.ActiveView.SelectedInterval;
      Resource selectedResource = schedulerControl1.ActiveView.SelectedResource;
      AppointmentCollection aptCollection = schedulerControl1.Storage.Appointments.Items;
      e.Allow = !aptCollection.Any(apt => (object.Equals(apt.ResourceId, selectedResource.Id)
                                           && new TimeInterval(apt.Start, apt.End).IntersectsWithExcludingBounds(interval)));
    }

    /// <summary>
    /// A resize that shrinks a period to zero length is refused. Otherwise the new interval must
    /// not overlap another appointment in the same column. The source appointment is skipped
    /// because it still sits in storage at its old size and would always clash.
    /// </summary>
    private void schedulerControl1_AppointmentResizing(object sender, AppointmentResizeEventArgs e)
    {
      Appointment editedAppointment = e.EditedAppointment;
      TimeInterval editedAppointmentInterval = new TimeInterval(editedAppointment.Start, editedAppointment.End);
      e.Allow = editedAppointmentInterval.Duration != TimeSpan.Zero;
      if (e.Allow)
      {
        AppointmentCollection aptCollection = schedulerControl1.Storage.Appointments.Items;
        e.Allow = !aptCollection.Any(apt => (apt != e.SourceAppointment && object.Equals(apt.ResourceId, editedAppointment.ResourceId)
                                            && new TimeInterval(apt.Start, apt.End).IntersectsWithExcludingBounds(editedAppointmentInterval)));
      }
      // Handled makes the scheduler use the Allow value set above in place of its own check.
      e.Handled = true;
    }

    /// <summary>
    /// Since the form is never shown, a drawn period is finished here instead. It gets the shared
    /// label, the filler subject and the Busy status, and is added straight to storage. OK tells
    /// the scheduler the edit was accepted.
    /// </summary>
    private void schedulerControl1_EditAppointmentFormShowing(
      object sender,
      AppointmentFormEventArgs e)
    {
      e.Appointment.LabelKey = 2;
      e.Appointment.Subject = Resources.AllowedTimePeriodFiller;
      e.Appointment.StatusKey = schedulerStorage1.Appointments.Statuses.GetByType(AppointmentStatusType.Busy).Id;
      schedulerStorage1.Appointments.Add(e.Appointment);
      e.DialogResult = DialogResult.OK;
      e.Handled = true;
    }

    /// <summary>
    /// Menus are cut down to plain one-day periods: recurrence, all-day events, date navigation and
    /// view switching are removed, and the New Appointment item is relabelled as a new allowed
    /// period.
    /// </summary>
    private void schedulerControl1_PreparePopupMenu(object sender, PopupMenuShowingEventArgs e)
    {
      if (e.Menu.Id == SchedulerMenuItemId.DefaultMenu)
      {
        e.Menu.RemoveMenuItem(SchedulerMenuItemId.NewRecurringAppointment);
        e.Menu.RemoveMenuItem(SchedulerMenuItemId.NewRecurringEvent);
        e.Menu.RemoveMenuItem(SchedulerMenuItemId.GotoToday);
        e.Menu.RemoveMenuItem(SchedulerMenuItemId.GotoDate);
        e.Menu.RemoveMenuItem(SchedulerMenuItemId.SwitchViewMenu);
        e.Menu.RemoveMenuItem(SchedulerMenuItemId.NewAllDayEvent);

        SchedulerMenuItem newAppointmentItem = e.Menu.GetMenuItemById(SchedulerMenuItemId.NewAppointment);
        if (newAppointmentItem != null)
        {
          newAppointmentItem.Caption = (string)Phrase.TimeLimitContextMenuCaptionNewAllowedPeriod;
        }
      }
      else if (e.Menu.Id == SchedulerMenuItemId.AppointmentMenu)
      {
        // On an existing period only deletion-type actions remain; opening, label and status
        // changes are removed because the form is bypassed and label and status are fixed.
        e.Menu.RemoveMenuItem(SchedulerMenuItemId.OpenAppointment);
        e.Menu.RemoveMenuItem(SchedulerMenuItemId.LabelSubMenu);
        e.Menu.RemoveMenuItem(SchedulerMenuItemId.StatusSubMenu);
      }
      else if (e.Menu.Id == SchedulerMenuItemId.RulerMenu)
      {
        e.Menu.RemoveMenuItem(SchedulerMenuItemId.NewRecurringAppointment);
        e.Menu.RemoveMenuItem(SchedulerMenuItemId.NewRecurringEvent);
        e.Menu.RemoveMenuItem(SchedulerMenuItemId.SwitchViewMenu);
        e.Menu.RemoveMenuItem(SchedulerMenuItemId.NewAllDayEvent);
        e.Menu.RemoveMenuItem(SchedulerMenuItemId.CustomizeTimeRuler);

        var newAppointmentItem = e.Menu.GetMenuItemById(SchedulerMenuItemId.NewAppointment);
        if (newAppointmentItem != null)
        {
          newAppointmentItem.Caption = (string)Phrase.TimeLimitContextMenuCaptionNewAllowedPeriod;
        }

        // Any check item still in the ruler menu is hidden rather than removed by id.
        foreach (DevExpress.Utils.Menu.DXMenuItem menuItem in e.Menu.Items)
        {
          if (menuItem is SchedulerMenuCheckItem)
          {
            menuItem.Visible = false;
          }
        }
      }
    }

    /// <summary>
    /// Handles the AppointmentViewInfoCustomizing event of the schedulerControl1 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="DevExpress.XtraScheduler.AppointmentViewInfoCustomizingEventArgs"/> instance containing the event data.</param>
    private void schedulerControl1_AppointmentViewInfoCustomizing(
      object sender,
      DevExpress.XtraScheduler.AppointmentViewInfoCustomizingEventArgs e)
    {
      // The disabled state is read from the scheduler, which UpdateControls sets. Periods then
      // take the skin's disabled colours, so they match the greyed columns.
      if (!this.schedulerControl1.Enabled)
      {
        Skin currentSkin = CommonSkins.GetSkin(this.schedulerControl1.LookAndFeel);
        e.ViewInfo.Appearance.BackColor = currentSkin.Colors.GetColor(CommonColors.DisabledControl);
        e.ViewInfo.Appearance.ForeColor = currentSkin.Colors.GetColor(CommonColors.DisabledText);

      }
    }

    /// <summary>
    /// Handles the CustomizeAppointmentFlyout event of the schedulerControl1 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="DevExpress.XtraScheduler.CustomizeAppointmentFlyoutEventArgs"/> instance containing the event data.</param>
    private void schedulerControl1_CustomizeAppointmentFlyout(
        object sender,
        DevExpress.XtraScheduler.CustomizeAppointmentFlyoutEventArgs e)
    {
      // No reminder is shown, since periods are created with HasReminder off. The flyout uses the
      // skin's normal control colours.
      e.ShowReminder = false;
      Skin currentSkin = CommonSkins.GetSkin(this.schedulerControl1.LookAndFeel);
      e.Appearance.BackColor = currentSkin.Colors.GetColor(CommonColors.Control);
      e.Appearance.ForeColor = currentSkin.Colors.GetColor(CommonColors.ControlText);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // Designer components are released only on an explicit Dispose, not during finalisation.
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccessTimesControl));
      DevExpress.XtraScheduler.TimeRuler timeRuler1 = new DevExpress.XtraScheduler.TimeRuler();
      DevExpress.XtraScheduler.TimeRuler timeRuler2 = new DevExpress.XtraScheduler.TimeRuler();
      this.schedulerStorage1 = new DevExpress.XtraScheduler.SchedulerStorage();
      this.schedulerControl1 = new DevExpress.XtraScheduler.SchedulerControl();
      this.checkAccessTimes = new DevExpress.XtraEditors.CheckEdit();
      this.panel1layoutControl = new DevExpress.XtraLayout.LayoutControl();
      this.buttonClearAll = new DevExpress.XtraEditors.SimpleButton();
      this.layoutControlGroupPanel = new DevExpress.XtraLayout.LayoutControlGroup();
      this.checkAccessTimesitem = new DevExpress.XtraLayout.LayoutControlItem();
      this.buttonClearAllitem = new DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.AccessTimesControllayoutControl = new DevExpress.XtraLayout.LayoutControl();
      this.layoutCGControl = new DevExpress.XtraLayout.LayoutControlGroup();
      this.schedulerControl1item = new DevExpress.XtraLayout.LayoutControlItem();
      this.panel1layoutControlLayoutitem = new DevExpress.XtraLayout.LayoutControlItem();
      ((System.ComponentModel.ISupportInitialize)(this.schedulerStorage1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.schedulerControl1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkAccessTimes.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panel1layoutControl)).BeginInit();
      this.panel1layoutControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPanel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkAccessTimesitem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.buttonClearAllitem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.AccessTimesControllayoutControl)).BeginInit();
      this.AccessTimesControllayoutControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.layoutCGControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.schedulerControl1item)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panel1layoutControlLayoutitem)).BeginInit();
      this.SuspendLayout();
      // 
      // schedulerControl1
      // 
      resources.ApplyResources(this.schedulerControl1, "schedulerControl1");
      this.schedulerControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.schedulerControl1.DataStorage = this.schedulerStorage1;
      this.schedulerControl1.DateNavigationBar.Visible = false;
      this.schedulerControl1.GroupType = DevExpress.XtraScheduler.SchedulerGroupType.Resource;
      this.schedulerControl1.Name = "schedulerControl1";
      this.schedulerControl1.OptionsBehavior.ShowRemindersForm = false;
      this.schedulerControl1.OptionsCustomization.AllowAppointmentConflicts = DevExpress.XtraScheduler.AppointmentConflictsMode.Forbidden;
      this.schedulerControl1.OptionsCustomization.AllowAppointmentCreate = DevExpress.XtraScheduler.UsedAppointmentType.Custom;
      this.schedulerControl1.OptionsCustomization.AllowDisplayAppointmentForm = DevExpress.XtraScheduler.AllowDisplayAppointmentForm.Never;
      this.schedulerControl1.OptionsCustomization.AllowInplaceEditor = DevExpress.XtraScheduler.UsedAppointmentType.None;
      this.schedulerControl1.OptionsView.ShowOnlyResourceAppointments = true;
      this.schedulerControl1.Start = new System.DateTime(2008, 4, 14, 0, 0, 0, 0);
      this.schedulerControl1.Views.DayView.AppointmentDisplayOptions.ShowRecurrence = false;
      this.schedulerControl1.Views.DayView.AppointmentDisplayOptions.ShowReminder = false;
      this.schedulerControl1.Views.DayView.AppointmentDisplayOptions.ShowShadows = false;
      this.schedulerControl1.Views.DayView.AppointmentDisplayOptions.StatusDisplayType = DevExpress.XtraScheduler.AppointmentStatusDisplayType.Never;
      this.schedulerControl1.Views.DayView.NavigationButtonVisibility = DevExpress.XtraScheduler.NavigationButtonVisibility.Never;
      this.schedulerControl1.Views.DayView.ShowDayHeaders = false;
      this.schedulerControl1.Views.DayView.ShowMoreButtons = false;
      timeRuler1.TimeMarkerVisibility = DevExpress.XtraScheduler.TimeMarkerVisibility.Never;
      timeRuler1.UseClientTimeZone = false;
      this.schedulerControl1.Views.DayView.TimeRulers.Add(timeRuler1);
      this.schedulerControl1.Views.MonthView.Enabled = false;
      this.schedulerControl1.Views.TimelineView.Enabled = false;
      this.schedulerControl1.Views.WeekView.Enabled = false;
      this.schedulerControl1.Views.WorkWeekView.Enabled = false;
      timeRuler2.UseClientTimeZone = false;
      this.schedulerControl1.Views.WorkWeekView.TimeRulers.Add(timeRuler2);
      this.schedulerControl1.AppointmentViewInfoCustomizing += new DevExpress.XtraScheduler.AppointmentViewInfoCustomizingEventHandler(this.schedulerControl1_AppointmentViewInfoCustomizing);
      this.schedulerControl1.AllowAppointmentCreate += new DevExpress.XtraScheduler.AppointmentOperationEventHandler(this.schedulerControl1_AllowAppointmentCreate);
      this.schedulerControl1.AppointmentResizing += new DevExpress.XtraScheduler.AppointmentResizeEventHandler(this.schedulerControl1_AppointmentResizing);
      this.schedulerControl1.PopupMenuShowing += new DevExpress.XtraScheduler.PopupMenuShowingEventHandler(this.schedulerControl1_PreparePopupMenu);
      this.schedulerControl1.CustomizeAppointmentFlyout += new DevExpress.XtraScheduler.CustomizeAppointmentFlyoutEventHandler(this.schedulerControl1_CustomizeAppointmentFlyout);
      this.schedulerControl1.EditAppointmentFormShowing += new DevExpress.XtraScheduler.AppointmentFormEventHandler(this.schedulerControl1_EditAppointmentFormShowing);
      // 
      // checkAccessTimes
      // 
      resources.ApplyResources(this.checkAccessTimes, "checkAccessTimes");
      this.checkAccessTimes.Name = "checkAccessTimes";
      this.checkAccessTimes.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
      this.checkAccessTimes.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("checkAccessTimes.Properties.Appearance.Font")));
      this.checkAccessTimes.Properties.Appearance.Options.UseFont = true;
      this.checkAccessTimes.Properties.Caption = resources.GetString("checkAccessTimes.Properties.Caption");
      this.checkAccessTimes.StyleController = this.panel1layoutControl;
      this.checkAccessTimes.CheckedChanged += new System.EventHandler(this.checkAccessTimes_CheckedChanged);
      // 
      // panel1layoutControl
      // 
      this.panel1layoutControl.AllowCustomization = false;
      this.panel1layoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
      this.panel1layoutControl.Controls.Add(this.checkAccessTimes);
      this.panel1layoutControl.Controls.Add(this.buttonClearAll);
      resources.ApplyResources(this.panel1layoutControl, "panel1layoutControl");
      this.panel1layoutControl.Name = "panel1layoutControl";
      this.panel1layoutControl.Root = this.layoutControlGroupPanel;
      // 
      // buttonClearAll
      // 
      resources.ApplyResources(this.buttonClearAll, "buttonClearAll");
      this.buttonClearAll.AutoWidthInLayoutControl = true;
      this.buttonClearAll.Name = "buttonClearAll";
      this.buttonClearAll.StyleController = this.panel1layoutControl;
      this.buttonClearAll.Click += new System.EventHandler(this.buttonClearAll_Click);
      // 
      // layoutControlGroupPanel
      // 
      this.layoutControlGroupPanel.AllowCustomizeChildren = false;
      this.layoutControlGroupPanel.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.layoutControlGroupPanel.GroupBordersVisible = false;
      this.layoutControlGroupPanel.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.checkAccessTimesitem,
            this.buttonClearAllitem,
            this.emptySpaceItem1});
      this.layoutControlGroupPanel.Name = "layoutControlGroupPanel";
      this.layoutControlGroupPanel.ShowInCustomizationForm = false;
      this.layoutControlGroupPanel.Size = new System.Drawing.Size(1372, 120);
      resources.ApplyResources(this.layoutControlGroupPanel, "layoutControlGroupPanel");
      this.layoutControlGroupPanel.TextVisible = false;
      // 
      // checkAccessTimesitem
      // 
      this.checkAccessTimesitem.Control = this.checkAccessTimes;
      this.checkAccessTimesitem.Location = new System.Drawing.Point(0, 0);
      this.checkAccessTimesitem.Name = "checkAccessTimesitem";
      this.checkAccessTimesitem.ShowInCustomizationForm = false;
      this.checkAccessTimesitem.Size = new System.Drawing.Size(1352, 23);
      this.checkAccessTimesitem.TextLocation = DevExpress.Utils.Locations.Bottom;
      this.checkAccessTimesitem.TextSize = new System.Drawing.Size(0, 0);
      this.checkAccessTimesitem.TextVisible = false;
      // 
      // buttonClearAllitem
      // 
      this.buttonClearAllitem.Control = this.buttonClearAll;
      this.buttonClearAllitem.Location = new System.Drawing.Point(1273, 23);
      this.buttonClearAllitem.Name = "buttonClearAllitem";
      this.buttonClearAllitem.ShowInCustomizationForm = false;
      this.buttonClearAllitem.Size = new System.Drawing.Size(79, 77);
      this.buttonClearAllitem.TextSize = new System.Drawing.Size(0, 0);
      this.buttonClearAllitem.TextVisible = false;
      // 
      // emptySpaceItem1
      // 
      this.emptySpaceItem1.AllowHotTrack = false;
      this.emptySpaceItem1.Location = new System.Drawing.Point(0, 23);
      this.emptySpaceItem1.Name = "emptySpaceItem1";
      this.emptySpaceItem1.ShowInCustomizationForm = false;
      this.emptySpaceItem1.Size = new System.Drawing.Size(1273, 77);
      this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
      // 
      // AccessTimesControllayoutControl
      // 
      this.AccessTimesControllayoutControl.AllowCustomization = false;
      resources.ApplyResources(this.AccessTimesControllayoutControl, "AccessTimesControllayoutControl");
      this.AccessTimesControllayoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
      this.AccessTimesControllayoutControl.Controls.Add(this.schedulerControl1);
      this.AccessTimesControllayoutControl.Controls.Add(this.panel1layoutControl);
      this.AccessTimesControllayoutControl.Name = "AccessTimesControllayoutControl";
      this.AccessTimesControllayoutControl.Root = this.layoutCGControl;
      // 
      // layoutCGControl
      // 
      this.layoutCGControl.AllowCustomizeChildren = false;
      resources.ApplyResources(this.layoutCGControl, "layoutCGControl");
      this.layoutCGControl.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.layoutCGControl.GroupBordersVisible = false;
      this.layoutCGControl.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.schedulerControl1item,
            this.panel1layoutControlLayoutitem});
      this.layoutCGControl.Name = "layoutCGControl";
      this.layoutCGControl.ShowInCustomizationForm = false;
      this.layoutCGControl.Size = new System.Drawing.Size(1396, 1000);
      this.layoutCGControl.TextVisible = false;
      // 
      // schedulerControl1item
      // 
      this.schedulerControl1item.Control = this.schedulerControl1;
      this.schedulerControl1item.Location = new System.Drawing.Point(0, 124);
      this.schedulerControl1item.Name = "schedulerControl1item";
      this.schedulerControl1item.ShowInCustomizationForm = false;
      this.schedulerControl1item.Size = new System.Drawing.Size(1376, 856);
      this.schedulerControl1item.TextSize = new System.Drawing.Size(0, 0);
      this.schedulerControl1item.TextVisible = false;
      // 
      // panel1layoutControlLayoutitem
      // 
      this.panel1layoutControlLayoutitem.Control = this.panel1layoutControl;
      this.panel1layoutControlLayoutitem.Location = new System.Drawing.Point(0, 0);
      this.panel1layoutControlLayoutitem.Name = "panel1layoutControlLayoutitem";
      this.panel1layoutControlLayoutitem.ShowInCustomizationForm = false;
      this.panel1layoutControlLayoutitem.Size = new System.Drawing.Size(1376, 124);
      this.panel1layoutControlLayoutitem.TextSize = new System.Drawing.Size(0, 0);
      this.panel1layoutControlLayoutitem.TextVisible = false;
      // 
      // AccessTimesControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.AccessTimesControllayoutControl);
      this.Name = "AccessTimesControl";
      ((System.ComponentModel.ISupportInitialize)(this.schedulerStorage1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.schedulerControl1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkAccessTimes.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panel1layoutControl)).EndInit();
      this.panel1layoutControl.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPanel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkAccessTimesitem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.buttonClearAllitem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.AccessTimesControllayoutControl)).EndInit();
      this.AccessTimesControllayoutControl.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.layoutCGControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.schedulerControl1item)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panel1layoutControlLayoutitem)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
  }
}
