<%@ Page Title="Edit User" Language="C#" MasterPageFile="~/MasterPages/MyMaster.master" AutoEventWireup="true" CodeBehind="EditUser.aspx.cs" Inherits="WebPoultryFarmManager.EditUser" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Label ID="lblMainTitle" runat="server" Text="Edit User" /></h2>
    <table>
        <tr>
            <td><asp:Label ID="lblFirstName" runat="server" Text="First Name" AssociatedControlID="txtFirstName" /></td>
            <td><asp:TextBox ID="txtFirstName" runat="server" MaxLength="50" />
                <asp:RequiredFieldValidator ID="rfvFirstName" runat="server" ControlToValidate="txtFirstName" ErrorMessage="Enter the first name." ForeColor="Red" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lblMiddleName" runat="server" Text="Middle Name" AssociatedControlID="txtMiddleName" /></td>
            <td><asp:TextBox ID="txtMiddleName" runat="server" MaxLength="50" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lblLastName" runat="server" Text="Last Name" AssociatedControlID="txtLastName" /></td>
            <td><asp:TextBox ID="txtLastName" runat="server" MaxLength="50" />
                <asp:RequiredFieldValidator ID="rfvLastName" runat="server" ControlToValidate="txtLastName" ErrorMessage="Enter the last name." ForeColor="Red" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lblLandlineNo" runat="server" Text="Landline Number" AssociatedControlID="txtLandlineNo" /></td>
            <td><asp:TextBox ID="txtLandlineNo" runat="server" MaxLength="20" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lblMobileNo" runat="server" Text="Mobile Number" AssociatedControlID="txtMobileNo" /></td>
            <td><asp:TextBox ID="txtMobileNo" runat="server" MaxLength="20" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lblAddress" runat="server" Text="Address" AssociatedControlID="txtAddress" /></td>
            <td><asp:TextBox ID="txtAddress" runat="server" MaxLength="250" Width="300" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lblUserType" runat="server" Text="User Type" AssociatedControlID="ddlUserType" /></td>
            <td><asp:DropDownList ID="ddlUserType" runat="server">
                    <asp:ListItem Value="-1" Text="--Select--" />
                    <asp:ListItem Value="1" Text="Farmer" />
                    <asp:ListItem Value="2" Text="Customer" />
                </asp:DropDownList>
                <asp:RequiredFieldValidator ID="rfvUserType" runat="server" ControlToValidate="ddlUserType" InitialValue="-1" ErrorMessage="Select the user type." ForeColor="Red" /></td>
        </tr>
        <tr>
            <td></td>
            <td><asp:Button ID="btnUpdateUser" runat="server" Text="Update User" OnClick="btnUpdateUser_Click" /></td>
        </tr>
    </table>
</asp:Content>
