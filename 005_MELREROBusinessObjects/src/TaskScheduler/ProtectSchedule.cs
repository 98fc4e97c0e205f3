using System;
using System.IO;
using System.Text;
using System.Xml;
using MELRERO.Core;
using MELRERO.Core.Xml;
using MELRERO.BusinessObjects.Properties;
using MELRERO.Services.Interfaces.Console.Scheduler;

namespace MELRERO.BusinessObjects.TaskScheduler
{
	/// <summary>
	/// Represents the traditional task schedule (only one trigger) supported by SiteProtector.
	/// </summary>
	public sealed class ProtectSchedule
	{
		private readonly DaysOfMonth	_daysOfMonth;
		private readonly DaysOfWeek		_daysOfWeek;
		private readonly TimeSpan		_interval;
		private readonly DateTime		_startBoundary;
		private readonly TriggerType	_triggerType;
		private readonly WeeksOfMonth	_weeksOfMonth;

		/// <summary>
		/// Gets the days of the month the task is scheduled to run during.
		/// </summary>
		public DaysOfMonth DaysOfMonth
		{
			get { return _daysOfMonth; }
		}

		/// <summary>
		/// Gets the days of the week the task is scheduled to run during.
		/// </summary>
		public DaysOfWeek DaysOfWeek
		{
			get { return _daysOfWeek; }
		}

		/// <summary>
		/// Gets the interval of the task.
		/// </summary>
		public TimeSpan Interval
		{
			get { return _interval; }
		}

		/// <summary>
		/// Gets the date and time the task is scheduled to start at.
		/// </summary>
		public DateTime StartBoundary
		{
			get { return _startBoundary; }
		}

		/// <summary>
		/// Gets the trigger type.
		/// </summary>
		public TriggerType TriggerType
		{
			get { return _triggerType; }
		}

		/// <summary>
		/// Gets the weeks of the month the task is scheduled to run during.
		/// </summary>
		public WeeksOfMonth WeeksOfMonth
		{
			get { return _weeksOfMonth; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ProtectSchedule"/> class with an immediate trigger type.
		/// </summary>
		public ProtectSchedule()
			: this(TriggerType.Immediate)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ProtectSchedule"/> class with the specified 
		/// <see cref="TriggerType"/>.
		/// </summary>
		/// <param name="triggerType">
		/// One of the <see cref="TriggerType"/> values.
		/// </param>
		public ProtectSchedule(TriggerType triggerType)
		{
			_triggerType = triggerType;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ProtectSchedule"/> class with a run once trigger type.
		/// </summary>
		/// <param name="startBoundary">
		/// The date and time the task is scheduled to start at.
		/// </param>
		public ProtectSchedule(DateTime startBoundary)
		{
			_triggerType = TriggerType.RunOnce;
			_startBoundary = startBoundary;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ProtectSchedule"/> class with a from time of day trigger type.
		/// </summary>
		/// <param name="timeOfDay">
		/// A type specifying the time the task is scheduled to run.
		/// </param>
		/// <param name="interval">
		/// The interval between task runs.
		/// </param>
		public ProtectSchedule(TimeSpan timeOfDay, TimeSpan interval)
		{
			// A negative time or interval is rejected before any field is set.
			Argument.Nonnegative(timeOfDay, nameof(timeOfDay));
			Argument.Nonnegative(interval, nameof(interval));

			_triggerType = TriggerType.FromTimeOfDay;
			// The start is taken from today's date when the object is built, so a schedule made
			// just before midnight starts on the following day.
			_startBoundary = DateTime.Today.Add(timeOfDay);
			_interval = interval;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ProtectSchedule"/> class with a daily on specified days 
		/// trigger type.
		/// </summary>
		/// <param name="daysOfWeek">
		/// The days of the week the task is scheduled to run during.
		/// </param>
		/// <param name="timeOfDay">
		/// A type specifying the time the task is scheduled to run.
		/// </param>
		public ProtectSchedule(DaysOfWeek daysOfWeek, TimeSpan timeOfDay)
		{
			Argument.Nonnegative(timeOfDay, nameof(timeOfDay));

			_triggerType = TriggerType.DailyOnSpecifiedDays;
			_daysOfWeek = daysOfWeek;
			_startBoundary = DateTime.Today.Add(timeOfDay);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ProtectSchedule"/> class with a monthly on specific 
		/// days trigger type.
		/// </summary>
		/// <param name="daysOfMonth">
		/// The days of the month the task is scheduled to run during.
		/// </param>
		/// <param name="timeOfDay">
		/// A type specifying the time the task is scheduled to run.
		/// </param>
		public ProtectSchedule(DaysOfMonth daysOfMonth, TimeSpan timeOfDay)
		{
			Argument.Nonnegative(timeOfDay, nameof(timeOfDay));

			_triggerType = TriggerType.MonthlyOnSpecificDaysOfMonth;
			_daysOfMonth = daysOfMonth;
			_startBoundary = DateTime.Today.Add(timeOfDay);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ProtectSchedule"/> class with a monthly on 
		/// relative days trigger type.
		/// </summary>
		/// <param name="weeksOfMonth">
		/// The weeks of the month the task is scheduled to run during.
		/// </param>
		/// <param name="daysOfWeek">
		/// The days of the week the task is scheduled to run during.
		/// </param>
		/// <param name="timeOfDay">
		/// A type specifying the time the task is scheduled to run.
		/// </param>
		public ProtectSchedule(WeeksOfMonth weeksOfMonth, DaysOfWeek daysOfWeek, TimeSpan timeOfDay)
		{
			Argument.Nonnegative(timeOfDay, nameof(timeOfDay));

			_triggerType = TriggerType.MonthlyOnRelativeDaysOfMonth;
			_weeksOfMonth = weeksOfMonth;
			_daysOfWeek = daysOfWeek;
			_startBoundary = DateTime.Today.Add(timeOfDay);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ProtectSchedule"/> class with a monthly day of week 
		/// plus extra trigger type.
		/// </summary>
		/// <param name="weeksOfMonth">
		/// The weeks of the month the task is scheduled to run during.
		/// </param>
		/// <param name="daysOfWeek">
		/// The days of the week the task is scheduled to run during.
		/// </param>
		/// <param name="timeOfDay">
		/// A type specifying the time the task is scheduled to run.
		/// </param>
		/// <param name="interval">
		/// The interval between task runs.
		/// </param>
		public ProtectSchedule(WeeksOfMonth weeksOfMonth, DaysOfWeek daysOfWeek, TimeSpan timeOfDay, TimeSpan interval)
		{
			Argument.Nonnegative(timeOfDay, nameof(timeOfDay));
			Argument.Nonnegative(interval, nameof(interval));

			_triggerType = TriggerType.MonthlyDayOfWeekPlusX;
			_weeksOfMonth = weeksOfMonth;
			_daysOfWeek = daysOfWeek;
			_interval = interval;
			_startBoundary = DateTime.Today.Add(timeOfDay);
		}

		// The schedule picker's forms of the constructors above: its day and week values are the
		// console service's (the same bits).
		public ProtectSchedule(DaysOfWeekDto daysOfWeek, TimeSpan timeOfDay)
			: this((DaysOfWeek)daysOfWeek, timeOfDay) { }

		public ProtectSchedule(WeeksOfMonthDto weeksOfMonth, DaysOfWeekDto daysOfWeek, TimeSpan timeOfDay)
			: this((WeeksOfMonth)weeksOfMonth, (DaysOfWeek)daysOfWeek, timeOfDay) { }

		public ProtectSchedule(WeeksOfMonthDto weeksOfMonth, DaysOfWeekDto daysOfWeek, TimeSpan timeOfDay, TimeSpan interval)
			: this((WeeksOfMonth)weeksOfMonth, (DaysOfWeek)daysOfWeek, timeOfDay, interval) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="ProtectSchedule"/> class by deserializing the specified data.
		/// </summary>
		/// <param name="data">
		/// The <see cref="string"/> containing the data to deserialize.
		/// </param>
		public ProtectSchedule(string data)
		{
			// The attributes must appear in the order Serialize writes them: triggerType,
			// daysOfMonth, daysOfWeek, interval, startBoundary, weeksOfMonth. An attribute that is
			// out of order is skipped and its field keeps its default.
			using (var stringReader = new StringReader(data))
			using (var reader = XmlReader.Create(stringReader))
			{
				reader.MoveToContent();
				reader.MustBeOnElement("protectSchedule");
				// The trigger type must be the first attribute; otherwise the data is rejected as
				// invalid.
				if (!(reader.MoveToFirstAttribute() && (reader.Name == "triggerType")))
					throw new InvalidOperationException(Resources.InvalidData);
				// Enum.Parse throws on an unknown name, so data with an unrecognised trigger type
				// fails to load.
				_triggerType = (TriggerType)Enum.Parse(typeof(TriggerType), reader.ReadContentAsString());

				// Every attribute after the trigger type is optional; reading stops at the last
				// attribute present.
				if (!reader.MoveToNextAttribute())
					return;
				if (reader.Name == "daysOfMonth")
				{
					_daysOfMonth = (DaysOfMonth)Enum.Parse(typeof(DaysOfMonth), reader.ReadContentAsString());
					if (!reader.MoveToNextAttribute())
						return;
				}

				if (reader.Name == "daysOfWeek")
				{
					_daysOfWeek = (DaysOfWeek)Enum.Parse(typeof(DaysOfWeek), reader.ReadContentAsString());
					if (!reader.MoveToNextAttribute())
						return;
				}

				if (reader.Name == "interval")
				{
					// The interval is stored as an XML duration, for example PT1H30M for 90
					// minutes.
					_interval = XmlConvert.ToTimeSpan(reader.ReadContentAsString());
					if (!reader.MoveToNextAttribute())
						return;
				}

				if (reader.Name == "startBoundary")
				{
					// Read in round-trip form, so the DateTime kind written by Serialize is kept.
					_startBoundary = reader.ReadContentAsDateTime();
					if (!reader.MoveToNextAttribute())
						return;
				}

				if (reader.Name == "weeksOfMonth")
					_weeksOfMonth = (WeeksOfMonth)Enum.Parse(typeof(WeeksOfMonth), reader.ReadContentAsString());
			}
		}

		/// <summary>
		/// Returns a <see cref="string"/> that represents the current <see cref="ProtectSchedule"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="string"/> that represents the current <see cref="ProtectSchedule"/>.
		/// </returns>
		public string Serialize()
		{
			var output = new StringBuilder(256);
			// With no XML declaration and no line breaks, the result is one element on a single
			// line.
			var settings = new XmlWriterSettings
			{
				Encoding = Encoding.Unicode,
				OmitXmlDeclaration = true,
				NewLineHandling = NewLineHandling.None
			};
			using (var writer = XmlWriter.Create(output, settings))
			{
				writer.WriteStartElement("protectSchedule");

				writer.WriteAttributeString("triggerType", _triggerType.ToString());
				// Zero, empty or default values are left out of the output, and the reader
				// restores them as defaults.
				if (_daysOfMonth != 0)
					writer.WriteAttributeString("daysOfMonth", _daysOfMonth.ToString());
				if (_daysOfWeek != 0)
					writer.WriteAttributeString("daysOfWeek", _daysOfWeek.ToString());
				if (_interval != TimeSpan.Zero)
					writer.WriteAttributeString("interval", XmlConvert.ToString(_interval));
				// MinValue marks "no start time", which is the case for the immediate trigger
				// type.
				if (_startBoundary != DateTime.MinValue)
					writer.WriteAttributeString("startBoundary", XmlConvert.ToString(_startBoundary, XmlDateTimeSerializationMode.RoundtripKind));
				if (_weeksOfMonth != 0)
					writer.WriteAttributeString("weeksOfMonth", _weeksOfMonth.ToString());

				writer.WriteEndElement();
			}

			return output.ToString();
		}
	}
}
