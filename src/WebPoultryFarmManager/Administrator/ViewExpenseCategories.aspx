<%@ Page Title="View Expense Categories" Language="C#" MasterPageFile="~/MasterPages/MyMaster.master" AutoEventWireup="true" CodeBehind="ViewExpenseCategories.aspx.cs" Inherits="WebPoultryFarmManager.ViewExpenseCategories" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Expense Categories</h2>
    <asp:UpdatePanel ID="upnlViewEntry" runat="server">
        <ContentTemplate>
            <asp:GridView ID="gvExpenseCategory" runat="server" AutoGenerateColumns="false" DataKeyNames="Id" CellPadding="4"
                EmptyDataText="No expense categories yet.">
                <Columns>
                    <asp:BoundField DataField="Name" HeaderText="Expense Category" />
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDeleteEntry_Click"
                                OnClientClick="return confirm('Delete this expense category?');" />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
            <asp:HiddenField ID="hdnDeleteMsg" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
