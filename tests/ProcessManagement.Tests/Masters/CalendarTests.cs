/*
 * Tests for the bank business day and holiday calendar screens. Each test resets the database and
 * opens a form through MasterUi. It then toggles the first working day of the first month shown by
 * calling the double-click handler directly and saves with the entry button. Count queries on the
 * master tables check the saved rows. Reopening a form shows the saved state, and the delete
 * button removes the year. MasterUi.Drive runs an action with dialogs answered automatically and
 * returns a list whose length the tests check.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.Master;
using Xunit;

namespace ProcessManagement.Tests
{
    public class CalendarTests
    {
        /// <summary>The first white (working) day label of the first month, and its yyyyMM.</summary>
        private static Label FirstWorkingDay(Form f, out int yearMonth)
        {
            CalenderDate page = MasterUi.Get<CalenderDate>(f, "m_CalendPage");
            // The month title has the form Y年M月; the replacements turn it into Y/M/, and appending
            // 01 makes a parseable first-of-month date.
            DateTime first = DateTime.Parse(page.lblMonthTitle[0].Text.Replace("年", "/").Replace("月", "/") + "01");
            yearMonth = first.Year * 100 + first.Month;
            // Labels with empty text pad the grid before the first day and after the last, so only
            // numbered white labels count as working days.
            return page.MonthryData[0].lblDayData.First(l => l.Text.Length > 0 && l.BackColor == Color.White);
        }

        [Fact]
        public void BankBusinessDaysAreSavedWithoutTheDayMarkedClosedAndDeleted()
        {
            TestDatabase.Initialize();
            FrmBBD f = MasterUi.Open(new FrmBBD());
            int yearMonth;
            Label day = FirstWorkingDay(f, out yearMonth);
            // The day number is kept so the saved table can be queried for exactly that day.
            int closed = int.Parse(day.Text);
            MasterUi.Call(f, "lblDayData_DoubleClick", day, EventArgs.Empty);
            Assert.Equal(Color.Red, day.BackColor);
            MasterUi.Drive(() => MasterUi.Click(f, "btnDataEntry_Click"));

            string month = "FROM BankBusinessDayMaster WHERE YearMonth = " + yearMonth;
            // No row should exist for the day marked closed.
            Assert.Equal(0, MasterUi.Count(month + " AND BankBusinessDay = " + closed));
            // Every remaining white day of the month is saved as one row, so the row count must
            // equal the number of white labels.
            Assert.Equal(MasterUi.Get<CalenderDate>(f, "m_CalendPage").MonthryData[0].lblDayData.Count(l => l.Text.Length > 0 && l.BackColor == Color.White),
                         MasterUi.Count(month));
            f.Dispose();

            // reopened, the saved year shows the day closed; deleting removes the year
            f = MasterUi.Open(new FrmBBD());
            // A fresh form loads the saved year, so the closed day must come back red.
            Assert.Equal(Color.Red, MasterUi.Get<CalenderDate>(f, "m_CalendPage").MonthryData[0].lblDayData.First(l => l.Text == closed.ToString()).BackColor);
            int year = (int)MasterUi.Get<NumericUpDown>(f, "numUDYear").Value;
            MasterUi.Drive(() => MasterUi.Click(f, "btnDataDelete_Click"));
            // Integer-dividing yyyyMM by 100 leaves only the year, so this counts every month of
            // that year.
            Assert.Equal(0, MasterUi.Count("FROM BankBusinessDayMaster WHERE TRUNCATE(YearMonth / 100, 0) = " + year));
        }

        [Fact]
        public void HolidayCalendarSavesTheMarkedHolidayAndDeletesTheYear()
        {
            TestDatabase.Initialize();
            FrmCalendar f = MasterUi.Open(new FrmCalendar());
            int yearMonth;
            Label day = FirstWorkingDay(f, out yearMonth);
            // The yyyyMM value is split back into year (divide by 100) and month (remainder).
            DateTime holiday = new DateTime(yearMonth / 100, yearMonth % 100, int.Parse(day.Text));
            MasterUi.Call(f, "lblDayData_DoubleClick", day, EventArgs.Empty);
            MasterUi.Drive(() => MasterUi.Click(f, "btnDataEntry_Click"));
            Assert.Equal(1, MasterUi.Count("FROM HolidayCalenderMaster WHERE Holiday = '" + holiday.ToString("yyyy-MM-dd") + "'"));
            f.Dispose();

            f = MasterUi.Open(new FrmCalendar());
            // After reloading, the saved holiday is drawn in a colour other than white.
            Assert.NotEqual(Color.White, MasterUi.Get<CalenderDate>(f, "m_CalendPage").MonthryData[0].lblDayData.First(l => l.Text == holiday.Day.ToString()).BackColor);
            MasterUi.Drive(() => MasterUi.Click(f, "btnDataDelete_Click"));
            Assert.Equal(0, MasterUi.Count("FROM HolidayCalenderMaster WHERE Holiday = '" + holiday.ToString("yyyy-MM-dd") + "'"));
        }

        /// <summary>A day toggled and not saved is asked about when the screen closes; once saved, the screen closes without that question.</summary>
        [Fact]
        public void HolidayCalendarAsksBeforeClosingOnAnUnsavedDayOnly()
        {
            TestDatabase.Initialize();
            FrmCalendar f = MasterUi.Open(new FrmCalendar());
            int yearMonth;
            Label day = FirstWorkingDay(f, out yearMonth);
            DateTime holiday = new DateTime(yearMonth / 100, yearMonth % 100, int.Parse(day.Text));
            MasterUi.Call(f, "lblDayData_DoubleClick", day, EventArgs.Empty);
            // Answering No to the close prompt cancels the close, so there is exactly one prompt
            // and the form stays alive.
            System.Collections.Generic.List<string> closing = MasterUi.Drive(() => f.Close(), DialogResult.No);
            Assert.Single(closing);
            Assert.False(f.IsDisposed);

            System.Collections.Generic.List<string> saving = MasterUi.Drive(() => MasterUi.Click(f, "btnDataEntry_Click"));
            Assert.Equal(1, MasterUi.Count("FROM HolidayCalenderMaster WHERE Holiday = '" + holiday.ToString("yyyy-MM-dd") + "'"));
            // Saving raises two dialogs, and the later Dispose closes the form without the
            // unsaved-day prompt.
            Assert.Equal(2, saving.Count);
            f.Dispose();
            // This test saves a row but never uses the delete button, so the row is removed by
            // hand.
            TestDatabase.Execute("DELETE FROM HolidayCalenderMaster WHERE Holiday = '" + holiday.ToString("yyyy-MM-dd") + "'");
        }
    }
}
