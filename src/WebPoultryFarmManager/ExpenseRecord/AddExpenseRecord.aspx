<%@ Page Title="Add Expense Entry" Language="C#" MasterPageFile="~/MasterPages/MyMaster.master" AutoEventWireup="true" CodeBehind="AddExpenseRecord.aspx.cs" Inherits="WebPoultryFarmManager.AddExpenseRecord" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="upnlAddExpenseRecord" runat="server">
        <ContentTemplate>
            <h2><asp:Label ID="lblMainTitle" runat="server" Text="Expense Entry" /></h2>
            <table>
                <tr>
                    <td><asp:Label ID="lblEntryDate" runat="server" Text="Date" AssociatedControlID="txtEntryDate" /></td>
                    <td><asp:TextBox ID="txtEntryDate" runat="server" onclick="showCalendar(this)" Width="180" />
                        <asp:Calendar ID="Calendar1" runat="server" CssClass="calendar" OnSelectionChanged="Calendar1_SelectionChanged" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lblExpenseCategoryType" runat="server" Text="Expense Category" AssociatedControlID="ddlExpCat" /></td>
                    <td><asp:DropDownList ID="ddlExpCat" runat="server" />
                        <asp:RequiredFieldValidator ID="rfvExpCatType" runat="server" ControlToValidate="ddlExpCat" InitialValue="-1" ErrorMessage="Select the expense category." ForeColor="Red" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lblPrice" runat="server" Text="Cost" AssociatedControlID="txtExepnseCost" /></td>
                    <td><asp:TextBox ID="txtExepnseCost" runat="server" />
                        <asp:RequiredFieldValidator ID="rfvExpCost" runat="server" ControlToValidate="txtExepnseCost" ErrorMessage="Enter the cost." ForeColor="Red" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lblDescription" runat="server" Text="Description" AssociatedControlID="txtDescription" /></td>
                    <td><asp:TextBox ID="txtDescription" runat="server" MaxLength="500" Width="300" /></td>
                </tr>
                <tr>
                    <td></td>
                    <td><asp:Button ID="btnSaveRecord" runat="server" Text="Save Record" OnClick="btnSaveRecord_Click" /></td>
                </tr>
            </table>
            <asp:HiddenField ID="hdnIsSaved" runat="server" />
            <asp:HiddenField ID="hdnIsCorrectDate" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
