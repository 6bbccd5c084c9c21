/*
 * Tests of users through the site: AddUser posts the add form and finds the new user's Id in the
 * Users list, and the tests check how added and edited users are listed.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace PoultryFarmManager.Tests
{
    public class UsersTests
    {
        // Adds a user on AddUser and returns the Id that the Users list links to.
        internal static long AddUser(Browser browser, string firstName, string userType)
        {
            browser.Get("/Users/AddUser.aspx");
            browser.Click("btnAddUser", ("txtFirstName", firstName), ("txtLastName", "Test"), ("txtMobileNo", "555-0100"), ("ddlUserType", userType));
            Assert.Contains("User record added successfully", browser.Html);

            string html = browser.Get("/WorkSpaces/Users.aspx");
            // The lazy .*? takes the first EditUser link after the cell holding the name, across
            // lines thanks to Singleline; names carry a tick count so only one row matches.
            Match row = Regex.Match(html, "<tr[^>]*>\\s*<td>" + firstName + "</td>.*?EditUser.aspx\\?uId=(\\d+)", RegexOptions.Singleline);
            Assert.True(row.Success, firstName + " is not listed");
            return long.Parse(row.Groups[1].Value);
        }

        [Fact]
        public void AddedFarmerAndCustomerAreListedWithTheirTypes()
        {
            Browser browser = new Browser();
            string farmer = "Farmer" + DateTime.Now.Ticks, customer = "Customer" + DateTime.Now.Ticks;
            AddUser(browser, farmer, "1");
            AddUser(browser, customer, "2");

            string html = browser.Get("/WorkSpaces/Users.aspx");
            // Type 1 is listed as Farmer and type 2 as Customer.
            Assert.Matches("<td>" + farmer + "</td>.*?<td>Farmer</td>", html);
            Assert.Matches("<td>" + customer + "</td>.*?<td>Customer</td>", html);
        }

        [Fact]
        public void EditedUserIsLoadedSavedAndListed()
        {
            Browser browser = new Browser();
            string name = "Edited" + DateTime.Now.Ticks;
            long id = AddUser(browser, name, "2");

            browser.Get("/EditPages/EditUser.aspx?uId=" + id);
            Assert.Equal(name, browser.Value("txtFirstName"));
            Assert.Equal("555-0100", browser.Value("txtMobileNo"));
            // Fields not given keep the values the edit page loaded; the type changes from 2 to 1.
            browser.Click("btnUpdateUser", ("txtMobileNo", "555-0199"), ("txtAddress", "Farm Road 7"), ("ddlUserType", "1"));
            Assert.Contains("User record updated successfully", browser.Html);

            string html = browser.Get("/WorkSpaces/Users.aspx");
            // The new mobile number, address and type show in that order in the user's row.
            Assert.Matches("<td>" + name + "</td>.*?<td>555-0199</td><td>Farm Road 7</td><td>Farmer</td>", html);
        }
    }
}
