/*
 * Tests of expense categories through the site: AddCategory loads the add page and posts one name,
 * and each test adds a tick count to its names so they are new in the shared database.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace PoultryFarmManager.Tests
{
    public class ExpenseCategoryTests
    {
        internal static void AddCategory(Browser browser, string name)
        {
            browser.Get("/ExpenseCategory/AddExpenseCategory.aspx");
            browser.Click("btnAddExpenseCategory", ("txtExpenseCategory", name));
        }

        [Fact]
        public void CategoriesAreAddedOnceEach()
        {
            Browser browser = new Browser();
            string feed = "Feed" + DateTime.Now.Ticks, medicine = "Medicine" + DateTime.Now.Ticks;
            AddCategory(browser, feed);
            Assert.Contains("New Expense category added successfully", browser.Html);
            AddCategory(browser, medicine);
            // Posting the same name again is refused with the duplicate message, and the list
            // still shows one cell for it.
            AddCategory(browser, feed);
            Assert.Contains("Expense category with same name already exists.", browser.Html);

            string html = browser.Get("/Administrator/ViewExpenseCategories.aspx");
            Assert.Single(Regex.Matches(html, "<td>" + feed + "</td>"));
            Assert.Single(Regex.Matches(html, "<td>" + medicine + "</td>"));
        }

        [Fact]
        public void DeletedCategoryIsGone()
        {
            Browser browser = new Browser();
            string name = "Fuel" + DateTime.Now.Ticks;
            AddCategory(browser, name);

            browser.Get("/Administrator/ViewExpenseCategories.aspx");
            // Matching the whole cell picks the row of this exact category for ButtonInRow.
            browser.Click(browser.ButtonInRow("<td>" + name + "</td>"));
            Assert.Equal("Expense category deleted successfully", browser.Value("hdnDeleteMsg"));
            // The name is gone both from the page after the delete postback and from a fresh load.
            Assert.DoesNotContain(name, browser.Html);
            Assert.DoesNotContain(name, browser.Get("/Administrator/ViewExpenseCategories.aspx"));
        }
    }
}
