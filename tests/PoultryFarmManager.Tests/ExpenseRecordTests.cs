/*
 * Tests of expense entries through the site: AddCategory adds a category and reads its Id from the
 * entry page's dropdown, AddExpense saves one entry from a freshly loaded form, and Show lists
 * entries by category, by date, or both. Names and descriptions carry the test's mark, so entries
 * are told apart from others in the shared database.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace PoultryFarmManager.Tests
{
    public class ExpenseRecordTests
    {
        private readonly Browser browser = new Browser();
        private readonly string mark = DateTime.Now.Ticks.ToString();

        // Adds a category and returns its Id, as AddExpenseRecord lists it.
        internal static string AddCategory(Browser browser, string name)
        {
            ExpenseCategoryTests.AddCategory(browser, name);
            browser.Get("/ExpenseRecord/AddExpenseRecord.aspx");
            // The Id comes from the option whose text is exactly the name; with no such option the
            // group is empty and the empty string is returned.
            return Regex.Match(browser.Html, "<option value=\"(\\d+)\">" + name + "</option>").Groups[1].Value;
        }

        internal static void AddExpense(Browser browser, string categoryId, string date, string cost, string description)
        {
            browser.Get("/ExpenseRecord/AddExpenseRecord.aspx");
            browser.Click("btnSaveRecord", ("txtEntryDate", date), ("ddlExpCat", categoryId), ("txtExepnseCost", cost), ("txtDescription", description));
        }

        private string Show(string categoryId, string date)
        {
            // Returns the page the click produces; the tests pass "All" or "-1" as the category
            // and an empty date when that filter is not wanted.
            browser.Get("/ViewExpenseRecords.aspx");
            return browser.Click("btnShowByDate", ("ddlExpCat", categoryId), ("txtStartDate", date));
        }

        [Fact]
        public void EntriesAreListedByCategoryAndByDate()
        {
            string feed = AddCategory(browser, "Feed" + mark), water = AddCategory(browser, "Water" + mark);
            AddExpense(browser, feed, "03/01/2025 09:30:00", "120.50", "sacks " + mark);
            Assert.Equal("saved", browser.Value("hdnIsSaved"));
            AddExpense(browser, feed, "03/02/2025 10:00:00", "80", "bran " + mark);
            AddExpense(browser, water, "03/02/2025 11:00:00", "15", "tank " + mark);

            string byCategory = Show(feed, "");
            // The list shows the date without its time and the cost with two decimals; the water
            // entry is left out.
            Assert.Contains("<td>03/01/2025</td><td>Feed" + mark + "</td><td>120.50</td><td>sacks " + mark + "</td>", byCategory);
            Assert.Contains("bran " + mark, byCategory);
            Assert.DoesNotContain("tank " + mark, byCategory);

            // The time in the date is ignored: both 03/02 entries, at 10:00 and 11:00, are listed,
            // and the 03/01 one is not.
            string byDate = Show("All", "03/02/2025 10:00:00");
            Assert.Contains("bran " + mark, byDate);
            Assert.Contains("<td>Water" + mark + "</td><td>15.00</td><td>tank " + mark, byDate);
            Assert.DoesNotContain("sacks " + mark, byDate);

            string all = Show("All", "");
            Assert.Contains("sacks " + mark, all);
            Assert.Contains("tank " + mark, all);

            // The date is read month first, so 31/12/2025 is rejected and the error lands in
            // hdnDateError.
            Show("All", "31/12/2025");
            Assert.Equal("Invalid Date", browser.Value("hdnDateError"));
        }

        [Fact]
        public void EditedEntryIsLoadedAndSavedBack()
        {
            string feed = AddCategory(browser, "Grit" + mark);
            AddExpense(browser, feed, "04/01/2025 08:00:00", "40", "grit " + mark);
            // The entry's Id is taken from its edit link in the category list.
            string id = Regex.Match(Show(feed, ""), "AddExpenseRecord.aspx\\?id=(\\d+)").Groups[1].Value;

            browser.Get("/ExpenseRecord/AddExpenseRecord.aspx?id=" + id);
            Assert.Equal("40.00", browser.Value("txtExepnseCost"));
            Assert.StartsWith("04/01/2025", browser.Value("txtEntryDate"));
            // Only the cost is changed; the other fields go back as the page loaded them, and the
            // page reports "updated" rather than "saved".
            browser.Click("btnSaveRecord", ("txtExepnseCost", "45.25"));
            Assert.Equal("updated", browser.Value("hdnIsSaved"));

            string list = Show(feed, "");
            // The entry was changed in place, not added again.
            Assert.Single(Regex.Matches(list, "grit " + mark));
            Assert.Contains("<td>04/01/2025</td><td>Grit" + mark + "</td><td>45.25</td>", list);
        }

        [Fact]
        public void DeletedEntryIsGone()
        {
            string feed = AddCategory(browser, "Lime" + mark);
            AddExpense(browser, feed, "04/02/2025 08:00:00", "10", "lime " + mark);
            AddExpense(browser, feed, "04/03/2025 08:00:00", "12", "chalk " + mark);

            Show(feed, "");
            browser.Click(browser.ButtonInRow("lime " + mark));
            Assert.Equal("true", browser.Value("hdnIsDeleted"));
            Assert.DoesNotContain("lime " + mark, Show(feed, ""));
            // Html is still the list returned by the Show above.
            Assert.Contains("chalk " + mark, browser.Html);

            // Listed by date alone, the rest of that day stays listed after a delete.
            AddExpense(browser, feed, "04/03/2025 09:00:00", "14", "shell " + mark);
            Show("-1", "04/03/2025 08:00:00");
            browser.Click(browser.ButtonInRow("chalk " + mark));
            Assert.DoesNotContain("chalk " + mark, browser.Html);
            Assert.Contains("shell " + mark, browser.Html);
        }

        [Fact]
        public void EntryWithoutCategoryIsNotSaved()
        {
            // With "-1" for the category nothing is saved and hdnIsSaved stays empty, neither
            // "saved" nor "updated".
            AddExpense(browser, "-1", "04/04/2025 08:00:00", "99", "nocategory " + mark);

            Assert.Equal("", browser.Value("hdnIsSaved"));
            Assert.DoesNotContain("nocategory " + mark, Show("All", ""));
        }

        [Fact]
        public void CategoryWithAnEntryIsNotDeleted()
        {
            string name = "Vaccine" + mark;
            AddExpense(browser, AddCategory(browser, name), "04/05/2025 08:00:00", "30", "vaccine " + mark);

            browser.Get("/Administrator/ViewExpenseCategories.aspx");
            browser.Click(browser.ButtonInRow("<td>" + name + "</td>"));
            // A category that has an entry is refused, and it is still listed on a fresh load.
            Assert.Equal("This expense category cannot be deleted, it has expense entries.", browser.Value("hdnDeleteMsg"));
            Assert.Contains("<td>" + name + "</td>", browser.Get("/Administrator/ViewExpenseCategories.aspx"));
        }
    }
}
