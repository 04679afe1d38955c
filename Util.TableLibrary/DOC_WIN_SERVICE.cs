/*
 * Declares the DOC_WIN_SERVICE table as fifteen fields. LongField covers a column for each of the
 * seven weekdays plus ACTIVE, CYCLE_DURATION and the WIN_SERVICE_ID key, StringField covers
 * DESCRIPTION, METHOD_NAME and START_TIME, and DateField covers the last and next run dates. The
 * constructor creates each field, flags WIN_SERVICE_ID as the sole primary column, sets the
 * inherited _tableName and names every column.
 */
using Util.DataLibrary;

namespace Util.TableLibrary
{
	public partial class DOC_WIN_SERVICE : BaseTable
	{
		private LongField _active;
		private LongField _cycleDuration;
		private StringField _description;
		/// <summary>
		/// Weekday fields are declared in alphabetical order, not calendar order, here and in the
		/// constructor. Each maps to a column named after its day; for example, _friday maps to
		/// FRIDAY.
		/// </summary>
		private LongField _friday;
		private DateField _lastRunDate;
		private StringField _methodName;
		private LongField _monday;
		private DateField _nextRunDate;
		private LongField _saturday;
		/// <summary>
		/// START_TIME is a StringField, while LAST_RUN_DATE and NEXT_RUN_DATE are DateField, so the
		/// start time is carried as text.
		/// </summary>
		private StringField _startTime;
		private LongField _sunday;
		private LongField _thursday;
		private LongField _tuesday;
		private LongField _wednesday;
		private LongField _winServiceId;
		public LongField Active
		{
			get { return _active; }
			set { _active = value; }
		}
		public LongField CycleDuration
		{
			get { return _cycleDuration; }
			set { _cycleDuration = value; }
		}
		public StringField Description
		{
			get { return _description; }
			set { _description = value; }
		}
		public LongField Friday
		{
			get { return _friday; }
			set { _friday = value; }
		}
		public DateField LastRunDate
		{
			get { return _lastRunDate; }
			set { _lastRunDate = value; }
		}
		public StringField MethodName
		{
			get { return _methodName; }
			set { _methodName = value; }
		}
		public LongField Monday
		{
			get { return _monday; }
			set { _monday = value; }
		}
		public DateField NextRunDate
		{
			get { return _nextRunDate; }
			set { _nextRunDate = value; }
		}
		public LongField Saturday
		{
			get { return _saturday; }
			set { _saturday = value; }
		}
		public StringField StartTime
		{
			get { return _startTime; }
			set { _startTime = value; }
		}
		public LongField Sunday
		{
			get { return _sunday; }
			set { _sunday = value; }
		}
		public LongField Thursday
		{
			get { return _thursday; }
			set { _thursday = value; }
		}
		public LongField Tuesday
		{
			get { return _tuesday; }
			set { _tuesday = value; }
		}
		public LongField Wednesday
		{
			get { return _wednesday; }
			set { _wednesday = value; }
		}
		public LongField WinServiceId
		{
			get { return _winServiceId; }
			set { _winServiceId = value; }
		}
		/// <summary>
		/// Each field is created before the flag and names are set, since every field is null until
		/// its creation line runs.
		/// </summary>
		public DOC_WIN_SERVICE()
		{
			_active = new LongField();
			_cycleDuration = new LongField();
			_description = new StringField();
			_friday = new LongField();
			_lastRunDate = new DateField();
			_methodName = new StringField();
			_monday = new LongField();
			_nextRunDate = new DateField();
			_saturday = new LongField();
			_startTime = new StringField();
			_sunday = new LongField();
			_thursday = new LongField();
			_tuesday = new LongField();
			_wednesday = new LongField();
			_winServiceId = new LongField();

			// Only WIN_SERVICE_ID is flagged; the weekday, date and text columns take no part in
			// the key.
			_winServiceId.IsPrimary = true;
			_tableName = "DOC_WIN_SERVICE";

			_active.ColumnName = "ACTIVE";
			_cycleDuration.ColumnName = "CYCLE_DURATION";
			_description.ColumnName = "DESCRIPTION";
			_friday.ColumnName = "FRIDAY";
			_lastRunDate.ColumnName = "LAST_RUN_DATE";
			_methodName.ColumnName = "METHOD_NAME";
			_monday.ColumnName = "MONDAY";
			_nextRunDate.ColumnName = "NEXT_RUN_DATE";
			_saturday.ColumnName = "SATURDAY";
			_startTime.ColumnName = "START_TIME";
			_sunday.ColumnName = "SUNDAY";
			_thursday.ColumnName = "THURSDAY";
			_tuesday.ColumnName = "TUESDAY";
			_wednesday.ColumnName = "WEDNESDAY";
			_winServiceId.ColumnName = "WIN_SERVICE_ID";
		}
	}
}
