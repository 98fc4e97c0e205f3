/*
 * Holds an event query's time window, either as a fixed period relative to now or as a custom
 * begin/end pair. A FixedTime of None marks custom mode. Setting a fixed period clears the custom
 * times, and SetCustomTime switches to None and stores both ends in UTC. TimeRange turns either
 * mode into a (begin, end) tuple, working out a fixed period from the current UTC time on every
 * read. ToDisplayString builds the localised label from the same resource strings used for the
 * combo items.
 */
using MELRERO.AC.EventViewer.Properties;
using MELRERO.Data.Protect.ApplicationControl;
using MELRERO.UI.UserControls;
using System;
using System.Globalization;
namespace MELRERO.AC.EventViewer
{
  internal class QueryTimePeriod
  {
    /// <summary>
    /// Matches the field's initial value, so a new instance starts in fixed mode over the last 24
    /// hours.
    /// </summary>
    internal const MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType FixedTimeDefault = FixedTimePeriodType.Last24Hours;
    /// <summary>
    /// None here is what IsFixedTime reads as custom mode.
    /// </summary>
    private MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType _fixedTime = MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType.Last24Hours;

    /// <summary>
    /// Stored in UTC, and null whenever a fixed period is active.
    /// </summary>
    internal DateTime? CustomTimeBegin { get; private set; }

    internal DateTime? CustomTimeEnd { get; private set; }

    internal MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType FixedTime
    {
      get => this._fixedTime;
      set
      {
        // None is refused because it would select custom mode without any custom times. Custom
        // mode can be entered only through SetCustomTime.
        if( value == MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType.None )
          throw new InvalidOperationException();
        this._fixedTime = value;
        // Clearing keeps old custom values from reappearing alongside a fixed period.
        this.ClearCustomTimes();
      }
    }

    internal bool IsFixedTime => this._fixedTime != MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType.None;

    /// <summary>
    /// Example: with LastHour at 12:00 UTC this yields (11:00 UTC, null). In custom mode it returns
    /// the stored UTC pair.
    /// </summary>
    internal Tuple<DateTime?, DateTime?> TimeRange => !this.IsFixedTime ? new Tuple<DateTime?, DateTime?>(this.CustomTimeBegin, this.CustomTimeEnd) : this.CurrentFixedTimeRange();

    /// <summary>
    /// A new array is built on each call, and its order sets the combo order. Last24Hours is
    /// included, so FixedTimeDefault can be selected.
    /// </summary>
    internal static ComboBoxItem<MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType>[] FixedTimePeriodItems() => new ComboBoxItem<MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType>[6]
    {
      new ComboBoxItem<MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType>(Resources.FixTimePeriodFullNameLast10Minutes, FixedTimePeriodType.Last10Minutes),
      new ComboBoxItem<MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType>(Resources.FixTimePeriodFullNameLastHour, FixedTimePeriodType.LastHour),
      new ComboBoxItem<MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType>(Resources.FixTimePeriodFullNameLast6Hours, FixedTimePeriodType.Last6Hours),
      new ComboBoxItem<MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType>(Resources.FixTimePeriodFullNameLast24Hours, FixedTimePeriodType.Last24Hours),
      new ComboBoxItem<MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType>(Resources.FixTimePeriodFullNameLastWeek, FixedTimePeriodType.LastWeek),
      new ComboBoxItem<MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType>(Resources.FixTimePeriodFullNameLastMonth, FixedTimePeriodType.LastMonth)
    };

    internal void SetCustomTime( DateTime begin, DateTime end )
    {
      this._fixedTime = MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType.None;
      // ToUniversalTime treats an Unspecified kind as local time. For example, 09:00 local at
      // UTC+2 is stored as 07:00 UTC.
      this.CustomTimeBegin = new DateTime?( begin.ToUniversalTime() );
      this.CustomTimeEnd = new DateTime?( end.ToUniversalTime() );
    }

    internal string ToDisplayString()
    {
      if( this.IsFixedTime )
      {
        switch( this.FixedTime )
        {
          case MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType.Last10Minutes:
            return Resources.FixTimePeriodFullNameLast10Minutes;
          case MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType.LastHour:
            return Resources.FixTimePeriodFullNameLastHour;
          case MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType.Last6Hours:
            return Resources.FixTimePeriodFullNameLast6Hours;
          case MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType.Last24Hours:
            return Resources.FixTimePeriodFullNameLast24Hours;
          case MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType.LastWeek:
            return Resources.FixTimePeriodFullNameLastWeek;
          case MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType.LastMonth:
            return Resources.FixTimePeriodFullNameLastMonth;
          default:
            // Reached for any enum value not listed above, since None is excluded by IsFixedTime.
            throw new InvalidOperationException();
        }
      }
      else
      {
        DateTime? customTimeBegin = this.CustomTimeBegin;
        // Converts back to local time for display. A null bound stays null, and string.Format
        // renders it as empty text.
        object beginText = customTimeBegin.HasValue ? (object) customTimeBegin.GetValueOrDefault().ToLocalTime().ToString( "G", (IFormatProvider) CultureInfo.CurrentCulture ) : (object) null;
        customTimeBegin = this.CustomTimeEnd;
        object endText = customTimeBegin.HasValue ? (object) customTimeBegin.GetValueOrDefault().ToLocalTime().ToString( "G", (IFormatProvider) CultureInfo.CurrentCulture ) : (object) null;
        return string.Format( (IFormatProvider) CultureInfo.CurrentCulture, Resources.CustomTimePeriodFullName_2, beginText, endText );
      }
    }

    private void ClearCustomTimes()
    {
      this.CustomTimeBegin = new DateTime?();
      this.CustomTimeEnd = new DateTime?();
    }

    private Tuple<DateTime?, DateTime?> CurrentFixedTimeRange()
    {
      // Taken at read time, so each TimeRange read moves the window forward.
      DateTime time = DateTime.UtcNow;
      switch( this.FixedTime )
      {
        case MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType.Last10Minutes:
          time = time.AddMinutes( -10.0 );
          break;
        case MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType.LastHour:
          time = time.AddHours( -1.0 );
          break;
        case MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType.Last6Hours:
          time = time.AddHours( -6.0 );
          break;
        case MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType.Last24Hours:
          time = time.AddHours( -24.0 );
          break;
        case MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType.LastWeek:
          time = time.AddDays( -7.0 );
          break;
        case MELRERO.Data.Protect.ApplicationControl.FixedTimePeriodType.LastMonth:
          // AddMonths clamps the day, so 31 March becomes the last day of February.
          time = time.AddMonths( -1 );
          break;
      }
      // The null end leaves the range open up to the present.
      return new Tuple<DateTime?, DateTime?>(new DateTime?(time), new DateTime?());
    }
  }
}
