<%@ Page Title="Manage Users" Language="C#" MasterPageFile="~/MasterPages/MyMaster.master" AutoEventWireup="true" CodeBehind="Users.aspx.cs" Inherits="WebPoultryFarmManager.Users" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Users</h2>
    <asp:GridView ID="gvUsers" runat="server" AutoGenerateColumns="false" DataKeyNames="Id" CellPadding="4"
        EmptyDataText="No users yet." OnRowDataBound="gvUsers_RowDataBound">
        <Columns>
            <asp:BoundField DataField="FirstName" HeaderText="First Name" />
            <asp:BoundField DataField="MiddleName" HeaderText="Middle Name" />
            <asp:BoundField DataField="LastName" HeaderText="Last Name" />
            <asp:BoundField DataField="LandlineNumber" HeaderText="Landline Number" />
            <asp:BoundField DataField="MobileNumber" HeaderText="Mobile Number" />
            <asp:BoundField DataField="Address" HeaderText="Address" />
            <asp:TemplateField HeaderText="User Type">
                <ItemTemplate><%# (int)Eval("UserType") == 1 ? "Farmer" : "Customer" %></ItemTemplate>
            </asp:TemplateField>
            <asp:HyperLinkField Text="Edit" DataNavigateUrlFields="Id" DataNavigateUrlFormatString="~/EditPages/EditUser.aspx?uId={0}" />
        </Columns>
    </asp:GridView>
</asp:Content>
