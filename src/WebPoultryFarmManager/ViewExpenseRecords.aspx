<%@ Page Title="View Expense Entries" Language="C#" MasterPageFile="~/MasterPages/MyMaster.master" AutoEventWireup="true" CodeBehind="ViewExpenseRecords.aspx.cs" Inherits="WebPoultryFarmManager.ViewExpenseRecords" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="upnlViewEntry" runat="server">
        <ContentTemplate>
            <h2>Expense Entries</h2>
            <table>
                <tr>
                    <td><asp:Label ID="lblExpenseCategoryType" runat="server" Text="Expense Category" AssociatedControlID="ddlExpCat" /></td>
                    <td><asp:DropDownList ID="ddlExpCat" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lblDateRange" runat="server" Text="Date" AssociatedControlID="txtStartDate" /></td>
                    <td><asp:TextBox ID="txtStartDate" runat="server" onclick="showCalendar(this)" Width="180" />
                        <asp:Calendar ID="calStartDate" runat="server" CssClass="calendar" OnSelectionChanged="calStartDate_SelectionChanged" />
                        <asp:HiddenField ID="hdnDateError" runat="server" /></td>
                </tr>
                <tr>
                    <td></td>
                    <td><asp:Button ID="btnShowByDate" runat="server" Text="Show" OnClick="btnShowByDate_Click" />
                        <asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" /></td>
                </tr>
            </table>
            <asp:GridView ID="gvExpenseEntries" runat="server" AutoGenerateColumns="false" DataKeyNames="Id" CellPadding="4"
                Visible="false" EmptyDataText="No expense entries found.">
                <Columns>
                    <asp:BoundField DataField="Date" HeaderText="Date" DataFormatString="{0:MM/dd/yyyy}" />
                    <asp:TemplateField HeaderText="Expense Category">
                        <ItemTemplate><%# PoultryFarmManager.ComponentLayer.ExpenseCategoryBase.GetById((long)Eval("ExpenseCatId")).Name %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="Cost" HeaderText="Cost" DataFormatString="{0:0.00}" />
                    <asp:BoundField DataField="Description" HeaderText="Description" />
                    <asp:HyperLinkField Text="Edit" DataNavigateUrlFields="Id" DataNavigateUrlFormatString="~/ExpenseRecord/AddExpenseRecord.aspx?id={0}" />
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDeleteEntry_Click"
                                OnClientClick="return confirm('Delete this expense entry?');" />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
            <asp:HiddenField ID="hdnIsDeleted" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
