<%@ Page Title="Add Entry In Book" Language="C#" MasterPageFile="~/MasterPages/MyMaster.master" AutoEventWireup="true" CodeBehind="AddEntry.aspx.cs" Inherits="WebPoultryFarmManager.AddEntry" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="upnlAddEntry" runat="server">
        <ContentTemplate>
            <h2><asp:Label ID="lblMainTitle" runat="server" Text="Add Entry In Book" /></h2>
            <table>
                <tr>
                    <td><asp:Label ID="lblEntryDate" runat="server" Text="Date" AssociatedControlID="txtEntryDate" /></td>
                    <td><asp:TextBox ID="txtEntryDate" runat="server" onclick="showCalendar(this)" Width="180" />
                        <asp:Calendar ID="Calendar1" runat="server" CssClass="calendar" OnSelectionChanged="Calendar1_SelectionChanged" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lblUserType" runat="server" Text="User Type" AssociatedControlID="ddlUserType" /></td>
                    <td><asp:DropDownList ID="ddlUserType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlUserType_SelectedIndexChanged">
                            <asp:ListItem Value="-1" Text="--Select--" />
                            <asp:ListItem Value="1" Text="Farmer" />
                            <asp:ListItem Value="2" Text="Customer" />
                        </asp:DropDownList>
                        <asp:RequiredFieldValidator ID="rfvUserType" runat="server" ControlToValidate="ddlUserType" InitialValue="-1" ErrorMessage="Select the user type." ForeColor="Red" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lblUser" runat="server" Text="User" AssociatedControlID="ddlUsers" /></td>
                    <td><asp:DropDownList ID="ddlUsers" runat="server" Enabled="false" AutoPostBack="true" OnSelectedIndexChanged="ddlUsers_SelectedIndexChanged" />
                        <asp:RequiredFieldValidator ID="rfvUser" runat="server" ControlToValidate="ddlUsers" InitialValue="-1" ErrorMessage="Select the user." ForeColor="Red" Enabled="false" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lblTotalWeight" runat="server" Text="Total Weight" AssociatedControlID="txtTotalWeight" /></td>
                    <td><asp:TextBox ID="txtTotalWeight" runat="server" Enabled="false" />
                        <asp:RequiredFieldValidator ID="rfvTotalWeight" runat="server" ControlToValidate="txtTotalWeight" ErrorMessage="Enter the total weight." ForeColor="Red" Enabled="false" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lblpieces" runat="server" Text="Pieces" AssociatedControlID="txtPieces" /></td>
                    <td><asp:TextBox ID="txtPieces" runat="server" Enabled="false" />
                        <asp:RequiredFieldValidator ID="rfvPieces" runat="server" ControlToValidate="txtPieces" ErrorMessage="Enter the pieces." ForeColor="Red" Enabled="false" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lblPrice" runat="server" Text="Price" AssociatedControlID="txtPrice" /></td>
                    <td><asp:TextBox ID="txtPrice" runat="server" Enabled="false" />
                        <asp:RequiredFieldValidator ID="rfvPrice" runat="server" ControlToValidate="txtPrice" ErrorMessage="Enter the price." ForeColor="Red" Enabled="false" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lblTotalPrice" runat="server" Text="Total Price" AssociatedControlID="txtTotalPrice" /></td>
                    <td><asp:TextBox ID="txtTotalPrice" runat="server" Enabled="false" />
                        <asp:RequiredFieldValidator ID="rfvTotalPrice" runat="server" ControlToValidate="txtTotalPrice" ErrorMessage="Enter the total price." ForeColor="Red" Enabled="false" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lblPreviousBalance" runat="server" Text="Previous Balance" AssociatedControlID="txtPreviousBalance" /></td>
                    <td><asp:TextBox ID="txtPreviousBalance" runat="server" ReadOnly="true" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lblAmountPaid" runat="server" Text="Amount Paid" AssociatedControlID="txtAmountPaid" /></td>
                    <td><asp:TextBox ID="txtAmountPaid" runat="server" Enabled="false" />
                        <asp:RequiredFieldValidator ID="rfvAmountPaid" runat="server" ControlToValidate="txtAmountPaid" ErrorMessage="Enter the amount paid." ForeColor="Red" Enabled="false" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lblTotalBalance" runat="server" Text="Total Balance" AssociatedControlID="txtTotalBalance" /></td>
                    <td><asp:TextBox ID="txtTotalBalance" runat="server" ReadOnly="true" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lblDescription" runat="server" Text="Description" AssociatedControlID="txtDescription" /></td>
                    <td><asp:TextBox ID="txtDescription" runat="server" Enabled="false" MaxLength="500" Width="300" /></td>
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
