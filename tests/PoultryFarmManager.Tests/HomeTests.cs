/*
 * Loads the start page and checks its heading and that its menu links, by exact href, to each of
 * the nine pages listed.
 */
using Xunit;

namespace PoultryFarmManager.Tests
{
    public class HomeTests
    {
        [Fact]
        public void StartPageShowsTheMenuOfEveryPage()
        {
            string html = new Browser().Get("/");

            Assert.Contains("<h2>Poultry Farm Manager</h2>", html);
            foreach (string page in new[] { "/Users/AddUser.aspx", "/WorkSpaces/Users.aspx", "/WorkSpaces/AddEntry.aspx",
                "/Administrator/ViewEntries.aspx", "/ExpenseCategory/AddExpenseCategory.aspx", "/Administrator/ViewExpenseCategories.aspx",
                "/ExpenseRecord/AddExpenseRecord.aspx", "/ViewExpenseRecords.aspx", "/EditPages/PaymentReceived.aspx" })
                Assert.Contains("href=\"" + page + "\"", html);
        }
    }
}
