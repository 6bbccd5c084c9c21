<%@ Page Title="Home" Language="C#" MasterPageFile="~/MasterPages/MyMaster.master" AutoEventWireup="true" CodeBehind="Home.aspx.cs" Inherits="WebPoultryFarmManager.Home" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Poultry Farm Manager</h2>
    <p>Keep the farm's books: its farmers and customers, a book of entries for each of them with the balance carried
        from entry to entry, the expenses by category, and the payments received each day.</p>
</asp:Content>
