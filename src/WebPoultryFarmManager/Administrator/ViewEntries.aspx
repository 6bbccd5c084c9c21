<%@ Page Title="View Entries" Language="C#" MasterPageFile="~/MasterPages/MyMaster.master" AutoEventWireup="true" CodeBehind="ViewEntries.aspx.cs" Inherits="WebPoultryFarmManager.ViewEntries" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="upnlViewEntry" runat="server">
        <ContentTemplate>
            <h2>View Entries</h2>
            <table>
                <tr>
                    <td><asp:Label ID="lblUserType" runat="server" Text="User Type" AssociatedControlID="ddlUserType" /></td>
                    <td><asp:DropDownList ID="ddlUserType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlUserType_SelectedIndexChanged">
                            <asp:ListItem Value="-1" Text="--Select--" />
                            <asp:ListItem Value="1" Text="Farmer" />
                            <asp:ListItem Value="2" Text="Customer" />
                        </asp:DropDownList></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lblUser" runat="server" Text="User" AssociatedControlID="ddlUsers" /></td>
                    <td><asp:DropDownList ID="ddlUsers" runat="server" Enabled="false" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lblDateRange" runat="server" Text="Date" AssociatedControlID="txtStartDate" /></td>
                    <td><asp:TextBox ID="txtStartDate" runat="server" onclick="showCalendar(this)" Width="180" />
                        <asp:Calendar ID="calStartDate" runat="server" CssClass="calendar" OnSelectionChanged="calStartDate_SelectionChanged" />
                        <asp:HiddenField ID="hdnDateError" runat="server" /></td>
                </tr>
                <tr>
                    <td></td>
                    <td><asp:Button ID="btnShowRecord" runat="server" Text="Show" OnClick="btnShowRecord_Click" />
                        <asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" /></td>
                </tr>
            </table>
            <p><asp:Label ID="lblSelectedUser" runat="server" Font-Bold="true" />
                <asp:Label ID="lblTotalBalance" runat="server" Font-Bold="true" /></p>
            <asp:GridView ID="gvUserEntries" runat="server" AutoGenerateColumns="false" DataKeyNames="Id" CellPadding="4"
                EmptyDataText="No entries found.">
                <Columns>
                    <asp:BoundField DataField="Date" HeaderText="Date" DataFormatString="{0:MM/dd/yyyy}" />
                    <asp:TemplateField HeaderText="User">
                        <ItemTemplate><%# Eval("UserIdSource.FirstName") + " " + Eval("UserIdSource.LastName") %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="TotalWeight" HeaderText="Total Weight" DataFormatString="{0:0.###}" />
                    <asp:BoundField DataField="Pieces" HeaderText="Pieces" />
                    <asp:BoundField DataField="Price" HeaderText="Price" DataFormatString="{0:0.00}" />
                    <asp:BoundField DataField="TotalPrice" HeaderText="Total Price" DataFormatString="{0:0.00}" />
                    <asp:BoundField DataField="PreviousBalance" HeaderText="Previous Balance" DataFormatString="{0:0.00}" />
                    <asp:BoundField DataField="Paid" HeaderText="Paid" DataFormatString="{0:0.00}" />
                    <asp:BoundField DataField="TotalBalance" HeaderText="Total Balance" DataFormatString="{0:0.00}" />
                    <asp:BoundField DataField="Description" HeaderText="Description" />
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDeleteEntry_Click"
                                OnClientClick="return confirm('Delete this entry? The later entries\' balances are carried again.');" />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
            <asp:HiddenField ID="hdnIsDeleted" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
