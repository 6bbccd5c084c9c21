<%@ Page Title="Add Expense Category" Language="C#" MasterPageFile="~/MasterPages/MyMaster.master" AutoEventWireup="true" CodeBehind="AddExpenseCategory.aspx.cs" Inherits="WebPoultryFarmManager.AddExpenseCategory" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Label ID="lblMainTitle" runat="server" Text="Add Expense Category" /></h2>
    <asp:Label ID="lblExpenseCategory" runat="server" Text="Expense Category" AssociatedControlID="txtExpenseCategory" />
    <asp:TextBox ID="txtExpenseCategory" runat="server" MaxLength="100" />
    <asp:RequiredFieldValidator ID="rfvExpenseCategory" runat="server" ControlToValidate="txtExpenseCategory" ErrorMessage="Enter the category's name." ForeColor="Red" />
    <asp:Button ID="btnAddExpenseCategory" runat="server" Text="Add" OnClick="btnAddExpenseCategory_Click" />
</asp:Content>
