/*
 * Tests of the daily payment report: Report loads the page and shows one date, and the first test
 * fills a day with two customer payments, a payment to a farmer and two expenses, then checks the
 * report's rows and totals.
 */
using System;
using System.Globalization;
using Xunit;

namespace PoultryFarmManager.Tests
{
    public class PaymentReceivedTests
    {
        private readonly Browser browser = new Browser();
        private readonly string mark = DateTime.Now.Ticks.ToString();

        private string Report(string date)
        {
            browser.Get("/EditPages/PaymentReceived.aspx");
            return browser.Click("btnShowRecord", ("txtViewDate", date));
        }

        /// <summary>
        /// The day is 2021-01-01 plus (seconds now mod 1000) days, so it falls in 2021 to 2023; a
        /// remainder of 400, for example, gives 02/05/2022.
        /// </summary>
        [Fact]
        public void ReportListsTheCustomersPaymentsTheExpensesAndTheCashInHand()
        {
            // A day of its own, so that no other entry falls on it.
            string day = new DateTime(2021, 1, 1).AddDays(DateTime.Now.Ticks / TimeSpan.TicksPerSecond % 1000).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            BookTests.OpenBook(browser, "Sita" + mark, "2");
            BookTests.AddEntry(browser, day + " 09:00:00", "0", "0", "100", "payment " + mark);
            BookTests.OpenBook(browser, "Lata" + mark, "2");
            BookTests.AddEntry(browser, day + " 10:00:00", "5", "4", "50.50", "payment " + mark);
            BookTests.OpenBook(browser, "Farmer" + mark, "1");
            // Users of type 1 are farmers, and this payment must not show in the report.
            BookTests.AddEntry(browser, day + " 11:00:00", "0", "0", "30", "paid to farmer " + mark);
            string category = ExpenseRecordTests.AddCategory(browser, "Report" + mark);
            ExpenseRecordTests.AddExpense(browser, category, day + " 12:00:00", "40", "feed " + mark);
            ExpenseRecordTests.AddExpense(browser, category, day + " 13:00:00", "25", "water " + mark);

            // An 08:00 time still covers the entries from 09:00 to 13:00 on that day.
            string html = Report(day + " 08:00:00");
            Assert.Contains("Date: <b>" + day + "</b>", html);
            Assert.Matches("(?s)Lata" + mark + " Test</td>\\s*<td[^>]*>50.50</td>.*Sita" + mark + " Test</td>\\s*<td[^>]*>100.00</td>", html);
            Assert.DoesNotContain("Farmer" + mark + " Test</td>", html);
            // Payments 100 + 50.50 = 150.50, expenses 40 + 25 = 65, and cash in hand 150.50 − 65 =
            // 85.50.
            Assert.Matches("Total Payment Received</b></td>\\s*<td[^>]*><b>150.50</b>", html);
            Assert.Matches("Total Expenses</b></td>\\s*<td[^>]*><b>65.00</b>", html);
            Assert.Matches("CASH IN HAND AFTER EXPENSES</b></td>\\s*<td[^>]*><b>85.50</b>", html);
        }

        [Fact]
        public void DayWithoutPaymentsHasNoRecord()
        {
            // 2020 is earlier than every date the tests write, so this day has no entries.
            string html = Report("01/01/2020 08:00:00");

            Assert.Contains("Date: <b>01/01/2020</b>", html);
            Assert.Contains("No Record Found", html);
            Assert.DoesNotContain("Total Payment Received", html);
        }
    }
}
