/*
 * Tests of a user's book driven through the running site: OpenBook adds a user and selects them on
 * AddEntry, AddEntry saves one entry, and Show and TotalBalance read back what ViewEntries lists.
 * Each name and description carries the test's mark, so Show keeps only this test's rows in the
 * shared database. Expected balances are the previous balance plus weight times price minus paid,
 * taken in date order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace PoultryFarmManager.Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test has its own Browser, cookies and
    /// mark.
    /// </summary>
    public class BookTests
    {
        private readonly Browser browser = new Browser();
        private readonly string mark = DateTime.Now.Ticks.ToString();

        // Adds a user and picks them on AddEntry; returns their Id.
        internal static long OpenBook(Browser browser, string firstName, string userType)
        {
            long id = UsersTests.AddUser(browser, firstName, userType);
            browser.Get("/WorkSpaces/AddEntry.aspx");
            // The type is posted back before the user is chosen, each in its own postback on the
            // loaded AddEntry page.
            browser.Change("ddlUserType", userType);
            browser.Change("ddlUsers", id.ToString());
            return id;
        }

        internal static void AddEntry(Browser browser, string date, string weight, string price, string paid, string description)
        {
            // Pieces are always 1 and total price 0; the balances the tests expect use weight
            // times price.
            browser.Click("btnSaveRecord", ("txtEntryDate", date), ("txtTotalWeight", weight), ("txtPieces", "1"), ("txtPrice", price),
                ("txtTotalPrice", "0"), ("txtAmountPaid", paid), ("txtDescription", description));
        }

        // Shows entries on ViewEntries; returns the previous and total balance of each row of this test's, in the list's order.
        private List<string> Show(string userType, string user, string date)
        {
            browser.Get("/Administrator/ViewEntries.aspx");
            browser.Change("ddlUserType", userType);
            browser.Click("btnShowRecord", ("ddlUsers", user), ("txtStartDate", date));
            // Cutting at the grid's id keeps rows of earlier tables out; cells 6 and 8 of each
            // kept row are joined as "previous -> total".
            string grid = browser.Html.Substring(browser.Html.IndexOf("gvUserEntries\""));
            return Regex.Matches(grid, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>()
                .Where(row => row.Value.Contains(mark))
                .Select(row => Regex.Matches(row.Value, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline).Cast<Match>().Select(cell => cell.Groups[1].Value).ToList())
                .Select(cells => cells[6] + " -> " + cells[8]).ToList();
        }

        private decimal TotalBalance()
        {
            // With no "Total Balance:" on the page the group is empty and decimal.Parse throws.
            return decimal.Parse(Regex.Match(browser.Html, "Total Balance: ([-\\d.]+)").Groups[1].Value);
        }

        [Fact]
        public void EntriesCarryTheBalanceForward()
        {
            long id = OpenBook(browser, "Ravi" + mark, "1");
            // 0 + 10 × 5 − 20 = 30; after the save the form offers 30.00 as the next entry's
            // previous balance.
            AddEntry(browser, "05/01/2025 10:00:00", "10", "5", "20", "first " + mark);
            Assert.Equal("true", browser.Value("hdnIsSaved"));
            Assert.Equal("30.00", browser.Value("txtPreviousBalance"));
            AddEntry(browser, "05/03/2025 10:00:00", "4", "5", "0", "second " + mark);
            // Then 30 + 4 × 5 = 50, and 50 − 10 = 40.
            AddEntry(browser, "05/05/2025 10:00:00", "0", "0", "10", "third " + mark);

            Assert.Equal(new[] { "0.00 -> 30.00", "30.00 -> 50.00", "50.00 -> 40.00" }, Show("1", id.ToString(), ""));
            Assert.Equal(40m, TotalBalance());
        }

        [Fact]
        public void BackDatedEntryCarriesTheLaterBalances()
        {
            long id = OpenBook(browser, "Mohan" + mark, "1");
            AddEntry(browser, "05/01/2025 10:00:00", "10", "5", "20", "first " + mark);
            AddEntry(browser, "05/05/2025 10:00:00", "4", "5", "0", "third " + mark);
            // Saved last but dated 05/03, it goes between the others: 30 + 2 × 5 = 40, and the
            // 05/05 entry is carried again, 40 + 20 = 60.
            AddEntry(browser, "05/03/2025 10:00:00", "2", "5", "0", "back-dated " + mark);

            Assert.Equal(new[] { "0.00 -> 30.00", "30.00 -> 40.00", "40.00 -> 60.00" }, Show("1", id.ToString(), ""));
            Assert.Equal(60m, TotalBalance());
        }

        [Fact]
        public void UsersTotalIsTheLatestBalanceAndAllsTheSumOfEachUsers()
        {
            Show("1", "All", "");
            decimal allBefore = TotalBalance();
            long id = OpenBook(browser, "Gopal" + mark, "1");
            AddEntry(browser, "06/01/2025 10:00:00", "10", "5", "0", "first " + mark);
            AddEntry(browser, "06/02/2025 10:00:00", "2", "5", "0", "second " + mark);

            Show("1", id.ToString(), "");
            Assert.Equal(60m, TotalBalance());
            // The "All" total grows by 60, this user's latest balance, not by 110, the sum of both
            // rows.
            Assert.Equal(new[] { "0.00 -> 50.00", "50.00 -> 60.00" }, Show("1", "All", ""));
            Assert.Equal(allBefore + 60m, TotalBalance());
            // With a date given, only the 06/01 row is listed.
            Assert.Equal(new[] { "0.00 -> 50.00" }, Show("1", id.ToString(), "06/01/2025 10:00:00"));
        }

        [Fact]
        public void DeletingAnEntryCarriesTheBalancesAgain()
        {
            long id = OpenBook(browser, "Hari" + mark, "1");
            AddEntry(browser, "07/01/2025 10:00:00", "10", "5", "20", "first " + mark);
            AddEntry(browser, "07/02/2025 10:00:00", "4", "5", "0", "second " + mark);
            AddEntry(browser, "07/03/2025 10:00:00", "0", "0", "10", "third " + mark);

            Show("1", id.ToString(), "");
            browser.Click(browser.ButtonInRow("second " + mark));
            Assert.Equal("true", browser.Value("hdnIsDeleted"));
            Assert.Equal(20m, TotalBalance());
            // Without the second entry, the third is carried from 30: 30 − 10 = 20.
            Assert.Equal(new[] { "0.00 -> 30.00", "30.00 -> 20.00" }, Show("1", id.ToString(), ""));
        }

        [Fact]
        public void EntryWithANonNumericFieldIsNotSaved()
        {
            long id = OpenBook(browser, "Sunil" + mark, "1");
            AddEntry(browser, "08/01/2025 10:00:00", "ten", "5", "0", "bad " + mark);

            Assert.Equal("false", browser.Value("hdnIsSaved"));

            // Pieces pass the numeric check but are no whole number: the save fails and says so (the page has cleared the last message).
            browser.Click("btnSaveRecord", ("txtTotalWeight", "10"), ("txtPieces", "1.5"), ("txtDescription", "half " + mark), ("hdnIsSaved", ""));
            Assert.Equal("false", browser.Value("hdnIsSaved"));
            // Neither the weight "ten" nor 1.5 pieces left a row.
            Assert.Empty(Show("1", id.ToString(), ""));
        }
    }
}
