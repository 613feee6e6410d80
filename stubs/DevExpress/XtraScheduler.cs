// Stand-in for DevExpress XtraScheduler: DateNavigator, a month calendar over the WinForms MonthCalendar.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraScheduler
{
    public class DateNavigator : Control, ISupportInitialize
    {
        private readonly MonthCalendar FCalendar;
        private bool FUpdating;
        public event EventHandler EditDateModified;

        public DateNavigator()
        {
            CalendarTimeProperties = new RepositoryItemTimeEdit();
            // A font of its own: Mono's calendar draws no days in the default dialog font.
            FCalendar = new MonthCalendar { Dock = DockStyle.Fill, MaxSelectionCount = 1, Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8) };
            FCalendar.DateChanged += (s, e) => { if (!FUpdating && EditDateModified != null) EditDateModified(this, EventArgs.Empty); };
            Controls.Add(FCalendar);
        }

        protected override System.Drawing.Size DefaultSize { get { return new System.Drawing.Size(180, 170); } }
        /// <summary>
        /// These four properties are only stored here: the MonthCalendar this stub shows never
        /// reads them, while in DevExpress they set the control's animation, border and cell and
        /// header padding.
        /// </summary>
        public bool AllowAnimatedContentChange { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public RepositoryItemTimeEdit CalendarTimeProperties { get; private set; }
        public Padding CellPadding { get; set; }
        public Padding HeaderPadding { get; set; }

        public DateTime DateTime
        {
            get { return FCalendar.SelectionStart; }
            set
            {
                DateTime lDate = value < FCalendar.MinDate ? FCalendar.MinDate : value > FCalendar.MaxDate ? FCalendar.MaxDate : value;
                FUpdating = true;
                try { FCalendar.SetDate(lDate); } finally { FUpdating = false; }
            }
        }

        public DayOfWeek FirstDayOfWeek
        {
            get { return FCalendar.FirstDayOfWeek == Day.Default ? DayOfWeek.Sunday : (DayOfWeek)(((int)FCalendar.FirstDayOfWeek + 1) % 7); }
            set { FCalendar.FirstDayOfWeek = (Day)(((int)value + 6) % 7); }
        }

        public CalendarSelectionMode SelectionMode
        {
            get { return FCalendar.MaxSelectionCount == 1 ? CalendarSelectionMode.Single : CalendarSelectionMode.Multiple; }
            set { FCalendar.MaxSelectionCount = value == CalendarSelectionMode.Single ? 1 : 42; }
        }

        // The selected days, first to last.
        public DateTime[] Selection
        {
            get
            {
                List<DateTime> lDays = new List<DateTime>();
                for (DateTime lDay = FCalendar.SelectionStart.Date; lDay <= FCalendar.SelectionEnd.Date; lDay = lDay.AddDays(1)) lDays.Add(lDay);
                return lDays.ToArray();
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
