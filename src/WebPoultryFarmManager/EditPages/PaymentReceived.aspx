<%@ Page Title="Payment Received" Language="C#" MasterPageFile="~/MasterPages/MyMaster.master" AutoEventWireup="true" CodeBehind="PaymentReceived.aspx.cs" Inherits="WebPoultryFarmManager.PaymentReceived" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="upnlPaymentReceived" runat="server">
        <ContentTemplate>
            <h2>Payment Received</h2>
            <asp:Label ID="lblViewDate" runat="server" Text="Date" AssociatedControlID="txtViewDate" />
            <asp:TextBox ID="txtViewDate" runat="server" onclick="showCalendar(this)" Width="180" />
            <asp:Calendar ID="calViewDate" runat="server" CssClass="calendar" OnSelectionChanged="calViewDate_SelectionChanged" />
            <asp:HiddenField ID="hdnDateError" runat="server" />
            <asp:Button ID="btnShowRecord" runat="server" Text="Show" OnClick="btnShowRecord_Click" />
            <p><asp:Label ID="lblRecordDate" runat="server" /></p>
            <table id="tblPaymentReceived" runat="server" style="width: 500px;"></table>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
