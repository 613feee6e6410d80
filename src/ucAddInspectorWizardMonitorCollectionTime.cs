/*
 * Lets the user set when a monitor collects: a start date from the calendar and a start time, then
 * either an end time or a duration chosen by the radio group, plus an interval. The end-time and
 * duration editors are kept in step: editing one recomputes the other from the start time, and two
 * flags stop the change event that each update from code would otherwise feed back into that
 * recompute. Each change ends in UpdateStartEndDateTime, which fills the display boxes and the
 * fields behind StartAt and EndAt. Each handler catches exceptions and shows them in an error box.
 */
using System;
using System.Windows.Forms;

using Quest.Tuning.Common;
using Quest.Tuning.Common.DevExpressCtrls;

namespace Quest.Tuning.Oracle.Inspector
{
    public partial class ucAddInspectorWizardMonitorCollectionTime : Quest.Tuning.Common.BaseXtraUserControl
    {
        /// <summary>
        /// Overwritten in UpdateUnitDuration with midnight of the start date, so a time span added
        /// to it reads as a time of day.
        /// </summary>
        private DateTime BASE_DATETIME = new DateTime(); // 1st date time

        /// <summary>
        /// Set false just before code assigns the end time; the end-time handler then skips its
        /// recompute and sets the flag back to true.
        /// </summary>
        private bool IsUserUpdateUnitTime = true;
        /// <summary>
        /// Same role for the duration editor, checked and reset in its change handler.
        /// </summary>
        private bool IsUserUpdateUnitDuration = true;

        public ucAddInspectorWizardMonitorCollectionTime()
        {
            InitializeComponent();

            InitUI();
        }

        /// <summary>
        /// Refreshed only by UpdateStartEndDateTime, not read from the editor on each get.
        /// </summary>
        public DateTime StartAt
        {
            get { return StartDateTime; }
        }

        public DateTime EndAt
        {
            get { return StopDateTime; }
        }

        /// <summary>
        /// Milliseconds from the hour and minute of the duration editor; seconds are ignored. For
        /// 01:30 this is 30*60*1000 + 1*60*60*1000 = 5,400,000.
        /// </summary>
        public int Duration
        {
            get
            {
                return edtUnitDurationSpin.Time.Minute * 60 * 1000
                    + edtUnitDurationSpin.Time.Hour * 60 * 60 * 1000;
            }
        }

        /// <summary>
        /// The spin editor holds whole numbers from 1 to 999000, stepping by 1000, so the cast
        /// drops no fraction.
        /// </summary>
        public int Interval
        {
            get { return (int)edtInterval.Value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Copies the start and end editor times into the display boxes and into the fields that
        /// StartAt and EndAt return.
        /// </summary>
        private void UpdateStartEndDateTime()
        {
            try
            {
                edtStartDateTime.Text = DisplayFormat.ToDisplayFullLong(edtStartTimeSpin.Time);
                StartDateTime = edtStartTimeSpin.Time;

                edtStopDateTime.Text = DisplayFormat.ToDisplayFullLong(edtUnitTimeSpin.Time);
                StopDateTime = edtUnitTimeSpin.Time;
            }
            catch (Exception ex)
            {
                MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// A new start time moves the end time so that the duration stays the same.
        /// </summary>
        private void edtStartTimeSpin_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                IsUserUpdateUnitTime = false;
                UpdateUnitTimeSpin();

                UpdateStartEndDateTime();
            }
            catch (Exception ex)
            {
                MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// A user-entered end time keeps the start and recomputes the duration.
        /// </summary>
        private void edtUnitTimeSpin_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // False means the change came from code, not the user; recomputing the duration
                // then would loop back into the end time.
                if (IsUserUpdateUnitTime)
                {
                    IsUserUpdateUnitDuration = false;
                    UpdateUnitDuration();
                    UpdateStartEndDateTime();
                }
                IsUserUpdateUnitTime = true;
            }
            catch (Exception ex)
            {
                MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// A user-entered duration moves the end time to start plus duration.
        /// </summary>
        private void edtUnitDurationSpin_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (IsUserUpdateUnitDuration)
                {
                    IsUserUpdateUnitTime = false;
                    UpdateUnitTimeSpin();
                    UpdateStartEndDateTime();
                }
                IsUserUpdateUnitDuration = true;
            }
            catch (Exception ex)
            {
                MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        private void radUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index 0 lets the user edit the end time, index 1 the duration; the other editor
                // is disabled and changes only from code.
                if (radUnit.SelectedIndex == 0)
                {
                    edtUnitTimeSpin.Enabled = true;
                    edtUnitDurationSpin.Enabled = false;
                }
                else if (radUnit.SelectedIndex == 1)
                {
                    edtUnitTimeSpin.Enabled = false;
                    edtUnitDurationSpin.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }
        
        private void InitUI()
        {
            try
            {
                calMonitorMonthCalendar.DateTime = DateTime.Now;

                // Assigning the start time raises its change handler, which places the end time
                // and fills the display boxes.
                edtStartTimeSpin.Time = DateTime.Now.AddMinutes(1);
                // Keeps the next assignment from being treated as a user edit that would recompute
                // the duration.
                IsUserUpdateUnitTime = false;
                edtUnitTimeSpin.Time = DateTime.Now;

                edtUnitTimeSpin.Time = edtStartTimeSpin.Time.AddHours(edtUnitDurationSpin.Time.Hour).AddMinutes(edtUnitDurationSpin.Time.Minute);

                // Enabled states are also set directly, as no SelectedIndexChanged is raised when
                // the index is already 0.
                radUnit.SelectedIndex = 0;
                edtUnitTimeSpin.Enabled = true;
                edtUnitDurationSpin.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        private void UpdateUnitDuration()
        {
            try
            {
                IsUserUpdateUnitDuration = false;

                BASE_DATETIME = new DateTime(edtStartTimeSpin.Time.Year, edtStartTimeSpin.Time.Month, edtStartTimeSpin.Time.Day, 0, 0, 0);

                // Example: start 10:30 and end 12:15 on the same day give a span of 1:45, shown as
                // 01:45 on the start date.
                edtUnitDurationSpin.Time = this.BASE_DATETIME.Add(edtUnitTimeSpin.Time.Subtract(edtStartTimeSpin.Time));

                // Rebuilds the end time from start plus the span's hours and minutes, which drops
                // any seconds of the span.
                this.UpdateUnitTimeSpin();
            }
            catch (Exception ex)
            {
                MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        private void UpdateUnitTimeSpin()
        {
            try
            {
                IsUserUpdateUnitTime = false;

                // Start Time + Unit Duration
                edtUnitTimeSpin.Time = edtStartTimeSpin.Time.AddMinutes(edtUnitDurationSpin.Time.Minute).AddHours(edtUnitDurationSpin.Time.Hour);
                // An end time that is already this value raises no change event to set the flag
                // back, and the user's next end time would then be skipped.
                IsUserUpdateUnitTime = true;
            }
            catch (Exception ex)
            {
                MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        private void calMonitorMonthCalendar_EditDateModified(object sender, EventArgs e)
        {
            try
            {
                // Selection[0] is the one picked date, as the calendar uses single selection; the
                // start time's date is replaced and its time of day kept.
                edtStartTimeSpin.Time = new DateTime(calMonitorMonthCalendar.Selection[0].Year, calMonitorMonthCalendar.Selection[0].Month, calMonitorMonthCalendar.Selection[0].Day,
                    edtStartTimeSpin.Time.Hour, edtStartTimeSpin.Time.Minute, edtStartTimeSpin.Time.Second);

                // Moves the end time onto the new date while keeping the duration.
                UpdateUnitTimeSpin();

                UpdateStartEndDateTime();
            }
            catch (Exception ex)
            {
                MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        private void lblInterval_Click(object sender, EventArgs e)
        {

        }
    }
}
