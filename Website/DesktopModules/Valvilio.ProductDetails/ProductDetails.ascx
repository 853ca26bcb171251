<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.ProductDetail.ProductDetails" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<%@ Register TagPrefix="ajaxToolkit" Namespace="AjaxControlToolkit" Assembly="AjaxControlToolkit" %>
<script type="text/javascript">
    function pdField(id) {
        return document.querySelector('[id$=' + id + ']');
    }
    function showPayPopup() {
        document.getElementById('pdPopup').style.display = 'block';
    }
    function uploadConfirmation() {
        alert('The file has been uploaded.');
    }
    function pdShowProduct(productId) {
        __doPostBack('ShowProductDetailsPage', productId);
        return false;
    }
    function pdAddRelated(productId) {
        __doPostBack('ShowCartPage', productId);
        return false;
    }
    function pdAddToMiniCart(matrixItemId) {
        pdField('hdAddMiniCartClick').value = 'True';
        __doPostBack('AddToMiniCart', matrixItemId);
        return false;
    }
    function pdShowPic(n) {
        var pic = pdField('hdPic' + n), zoom = pdField('hdZoomPic' + n);
        if (pic && pic.value) pdField('Image1').src = pic.value;
        if (zoom && zoom.value) pdField('myMainImage').href = zoom.value;
        return false;
    }
</script>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <Triggers>
        <asp:PostBackTrigger ControlID="ibAddtoCart" />
        <asp:PostBackTrigger ControlID="ibAddtoCartTop" />
        <asp:PostBackTrigger ControlID="btnAddToWishlist" />
        <asp:PostBackTrigger ControlID="btnAddToRegistry" />
    </Triggers>
    <ContentTemplate>
        <asp:HiddenField ID="hdBuyNowTabID" runat="server" />
        <asp:HiddenField ID="hdAddMiniCartClick" runat="server" />
        <asp:HiddenField ID="hdPic1" runat="server" /><asp:HiddenField ID="hdZoomPic1" runat="server" />
        <asp:HiddenField ID="hdPic2" runat="server" /><asp:HiddenField ID="hdZoomPic2" runat="server" />
        <asp:HiddenField ID="hdPic3" runat="server" /><asp:HiddenField ID="hdZoomPic3" runat="server" />
        <asp:HiddenField ID="hdPic4" runat="server" /><asp:HiddenField ID="hdZoomPic4" runat="server" />
        <asp:HiddenField ID="hdPic5" runat="server" /><asp:HiddenField ID="hdZoomPic5" runat="server" />
        <asp:HiddenField ID="hdPic6" runat="server" /><asp:HiddenField ID="hdZoomPic6" runat="server" />
        <asp:HiddenField ID="hdLeadTime" runat="server" />
        <asp:HiddenField ID="hdValvilioDiscounts" runat="server" />
        <asp:HiddenField ID="hdValvilioMemberPricing" runat="server" />
        <asp:HiddenField ID="hdVendorID" runat="server" />
        <asp:HiddenField ID="hdVendorProductID" runat="server" />
        <asp:HiddenField ID="hdShowQtyDiscounts" runat="server" />
        <asp:HiddenField ID="hdShowDiscountsInTab" runat="server" />
        <asp:HiddenField ID="hdShowReviews" runat="server" />
        <asp:HiddenField ID="hdBaseCost" runat="server" />
        <asp:HiddenField ID="hdMatrixItemID" runat="server" />
        <asp:HiddenField ID="hdPortalSharing" runat="server" />
        <asp:HiddenField ID="hdPopupQty" runat="server" />
        <asp:HiddenField ID="hdFileUploaded" runat="server" />
        <asp:HiddenField ID="hdShowRPSku" runat="server" Value="False" />
        <asp:HiddenField ID="hdShowRPDesc" runat="server" Value="False" />
        <asp:HiddenField ID="hdBooking" runat="server" />
        <asp:HiddenField ID="hdVariantGrid" runat="server" />
        <asp:HiddenField ID="hdShowMemberPriceGrid" runat="server" />
        <asp:HiddenField ID="hdShowIconPosition" runat="server" />
        <asp:HiddenField ID="hdShowSalePrice" runat="server" />
        <asp:HiddenField ID="hdShowVideosInTab" runat="server" />
        <asp:HiddenField ID="hdShowArticlesInTab" runat="server" />
        <div id="dvProductNameTop" runat="server" visible="false"><h2><asp:Label ID="lblProductNameTop" runat="server" /></h2></div>
        <span id="ibAddtoCartContainerTop" runat="server" visible="false"><asp:LinkButton ID="ibAddtoCartTop" runat="server" Text="Add to cart" OnClick="ibAddtoCart_Click" /></span>
        <div id="dvShareBar" runat="server" visible="false"></div>
        <div id="tblMiniCart" runat="server" visible="false" class="miniCart">
            <asp:Image ID="Image2" runat="server" AlternateText="Cart" Visible="false" />
            <asp:Label ID="lblQty" runat="server" Text="0" /> items
            <asp:LinkButton ID="IbCheckout" runat="server" Text="Checkout" OnClick="btnViewCart_Click" CausesValidation="false" />
        </div>
        <table id="tbMain" runat="server">
            <tr>
                <td id="tdProductImage" runat="server" valign="top">
                    <div id="dvStockOut" runat="server" visible="false"><img id="soldOutImage" runat="server" alt="Sold out" /></div>
                    <a id="myMainImage" runat="server"><asp:Image ID="Image1" runat="server" /></a>
                </td>
                <td id="tdCustomImageFull" runat="server" visible="false" valign="top">
                    <table id="tblCustomImageFull" runat="server">
                        <tr><td><asp:Label ID="lblCustomImageText" runat="server" /></td></tr>
                    </table>
                </td>
                <td id="tdCustomImagePart" runat="server" visible="false" valign="top">
                    <asp:Image ID="imgTop" runat="server" />
                    <table id="tblCustomImagePart" runat="server">
                        <tr>
                            <td id="tdCustomImagePartCol1" runat="server"><asp:Image ID="imgIconLeft" runat="server" Visible="false" /> <asp:Label ID="lblCustomImageTextLeft" runat="server" Visible="false" /></td>
                            <td id="tdCustomImagePartCol2" runat="server"><asp:Label ID="lblCustomImageTextRight" runat="server" Visible="false" /> <asp:Image ID="imgIconRight" runat="server" Visible="false" /></td>
                        </tr>
                    </table>
                </td>
                <td valign="top">
                    <table>
                        <tr><td colspan="2"><h1><asp:Label ID="lblModel" runat="server" /></h1></td></tr>
                        <tr id="trRating" runat="server" visible="false"><td colspan="2"><ajaxToolkit:Rating ID="Gauge2" runat="server" ReadOnly="true" MaxRating="5" /> <asp:Label ID="lblAvgStars2" runat="server" /></td></tr>
                        <tr id="trStockMessage" runat="server" visible="false"><td colspan="2"><asp:Label ID="lblSoldOut" runat="server" Text="Sold out" /></td></tr>
                        <tr id="trSKU" runat="server" visible="false"><td><asp:Label ID="lblSKU" runat="server" Text="SKU:" /></td><td><asp:Label ID="txtSKU" runat="server" /></td></tr>
                        <tr id="trSummary" runat="server" visible="false"><td colspan="2"><asp:Label ID="lblSummary" runat="server" /></td></tr>
                        <tr id="trPrice" runat="server">
                            <td><asp:Label ID="lblPriceLabel" runat="server" Text="Price:" /></td>
                            <td><asp:Label ID="lblPrice" runat="server" /> <asp:Label ID="lblEUVATIncPrice" runat="server" Visible="false" />
                                <asp:TextBox ID="txtPrice" runat="server" Columns="8" Visible="false" /> <asp:Label ID="lblPriceUnits" runat="server" />
                                <asp:Label ID="lblEUVATRate" runat="server" Visible="false" /> <asp:Label ID="VATIncLabel" runat="server" Text="incl. VAT" Visible="false" /></td>
                        </tr>
                        <tr id="trSalePrice" runat="server" visible="false">
                            <td><asp:Label ID="lblSalePriceLabel" runat="server" Text="Sale price:" /></td>
                            <td><asp:Label ID="lblSalePrice" runat="server" /> <asp:Label ID="lblSalePriceEUVATIncPrice" runat="server" Visible="false" /></td>
                        </tr>
                        <tr id="trMemberPricingSingle" runat="server" visible="false">
                            <td><asp:Label ID="lblMemberPriceLabel" runat="server" Text="Member price:" /></td>
                            <td><asp:Label ID="lblMemberPrice" runat="server" /> <asp:Label ID="lblMemberEUVATIncPrice" runat="server" Visible="false" /></td>
                        </tr>
                        <tr id="trMemberPricing" runat="server" visible="false">
                            <td colspan="2"><asp:RadioButtonList ID="rblMemberPrices" runat="server">
                                <asp:ListItem ID="optMemberPrice1" runat="server" Selected="True" />
                                <asp:ListItem ID="optMemberPrice2" runat="server" />
                            </asp:RadioButtonList></td>
                        </tr>
                        <tr id="trBooking" runat="server" visible="false">
                            <td colspan="2">
                                <telerik:RadCalendar ID="RadCalendar1" runat="server" OnDayRender="RadCalendar1_DayRender" />
                                <asp:Label ID="lblBookingMsg" runat="server" Visible="false" />
                                <div>From <telerik:RadDateTimePicker ID="RadDatePicker1" runat="server" /></div>
                                <div>To <telerik:RadDateTimePicker ID="RadDatePicker2" runat="server" /></div>
                                <asp:CheckBox ID="chkBookingAllDay" runat="server" Text="All day" />
                            </td>
                        </tr>
                        <tr id="trOrderAsIs" runat="server" visible="false">
                            <td colspan="2">
                                <asp:Label ID="lblOrderAsIsTitle" runat="server" Text="Your last order of this product" />
                                <asp:Label ID="lblVariantsTitle" runat="server" Text="Options:" />
                                <asp:Label ID="lblOrderAsIs" runat="server" />
                                <asp:Label ID="Label2" runat="server" Text="Quantity:" /> <asp:TextBox ID="txtOrderAsIsQty" runat="server" Text="1" Columns="3" />
                                <span id="ibOrderAsIsContainer" runat="server"><asp:LinkButton ID="ibOrderAsIs" runat="server" Text="Order again" OnClick="ibOrderAsIs_Click" CausesValidation="false" /></span>
                            </td>
                        </tr>
                        <tr id="trVariants" runat="server"><td colspan="2"><table id="tblVariants" runat="server"></table></td></tr>
                        <tr id="trIcons" runat="server" visible="false">
                            <td colspan="2">
                                <asp:DataList ID="dtVariantIcons" runat="server" RepeatDirection="Horizontal" OnItemCreated="dtVariantIcons_ItemCreated" OnItemDataBound="dtVariantIcons_ItemDataBound">
                                    <ItemTemplate>
                                        <asp:HiddenField ID="hdVariantID" runat="server" Value='<%# Eval("VariantID") %>' />
                                        <asp:ImageButton ID="ibIcon" runat="server" OnClick="ibIcon_Click" CausesValidation="false" />
                                    </ItemTemplate>
                                </asp:DataList>
                            </td>
                        </tr>
                        <tr id="trIconSpacer" runat="server" visible="false"><td colspan="2">&nbsp;</td></tr>
                        <tr id="trVariantGrid" runat="server" visible="false">
                            <td colspan="2">
                                <asp:GridView ID="grdVariantGrid" runat="server" AutoGenerateColumns="false" OnRowDataBound="grdVariantGrid_RowDataBound">
                                    <Columns>
                                        <asp:TemplateField HeaderText="Variant">
                                            <ItemTemplate><asp:Label ID="lblVariantID" runat="server" Text='<%# Eval("VariantID") %>' Visible="false" /><asp:Label ID="lblVariantName" runat="server" Text='<%# Eval("VariantName") %>' /></ItemTemplate>
                                        </asp:TemplateField>
                                        <asp:TemplateField HeaderText="Price">
                                            <ItemTemplate><asp:Label ID="lblVariantPrice" runat="server" Text='<%# string.Format(GetMyCurrency(), "{0:C}", Eval("PriceAdjustment")) %>' /></ItemTemplate>
                                        </asp:TemplateField>
                                        <asp:BoundField DataField="QtyOnHand" HeaderText="QtyOnHand" Visible="false" />
                                        <asp:TemplateField HeaderText="Quantity">
                                            <ItemTemplate><asp:TextBox ID="txtQty" runat="server" Columns="3" /></ItemTemplate>
                                        </asp:TemplateField>
                                        <asp:TemplateField HeaderText="MemberPrice" Visible="false">
                                            <ItemTemplate><asp:Label ID="lblMemberPrice" runat="server" /><asp:Label ID="lblMemberPrice1" runat="server" Text='<%# Eval("PriceAdjustment") %>' Visible="false" /></ItemTemplate>
                                        </asp:TemplateField>
                                    </Columns>
                                </asp:GridView>
                            </td>
                        </tr>
                        <tr id="trQuantity" runat="server">
                            <td><asp:Label ID="lblQuantity" runat="server" Text="Quantity:" /></td>
                            <td><asp:TextBox ID="txtQuantity" runat="server" Text="1" Columns="3" AutoPostBack="true" OnTextChanged="txtQuantity_TextChanged" /></td>
                        </tr>
                        <tr id="trMinOrderQtyMsg" runat="server" visible="false"><td colspan="2"><asp:Label ID="lblMinOrderQtyMsg" runat="server" /></td></tr>
                        <tr id="trPDLB" runat="server" visible="false">
                            <td colspan="2">
                                <table><tr id="trPDLBLabel" runat="server"><td><asp:Label ID="lblPDLBLabel" runat="server" /></td></tr></table>
                                <asp:TextBox ID="txtPDLBText" runat="server" TextMode="MultiLine" ReadOnly="true" />
                            </td>
                        </tr>
                        <tr id="trPDSpacer" runat="server" visible="false"><td colspan="2">&nbsp;</td></tr>
                        <tr id="trPDTB" runat="server" visible="false">
                            <td><asp:Label ID="lblPDTBLabel" runat="server" /></td>
                            <td><asp:TextBox ID="txtPDTB" runat="server" />
                                <asp:RequiredFieldValidator ID="rfvtxtPDTB" runat="server" ControlToValidate="txtPDTB" Enabled="false" Display="Dynamic" ErrorMessage="Required" /></td>
                        </tr>
                        <tr>
                            <td colspan="2">
                                <span id="ibAddtoCartContainer" runat="server"><asp:LinkButton ID="ibAddtoCart" runat="server" Text="Add to cart" OnClick="ibAddtoCart_Click" /></span>
                                <span id="btnAddToRegistryContainer" runat="server" visible="false"><asp:LinkButton ID="btnAddToRegistry" runat="server" Text="Add to registry" OnClick="btnAddToRegistry_Click" /></span>
                                <span id="btnRemoveItemContainer" runat="server" visible="false"><asp:LinkButton ID="btnRemoveItem" runat="server" Text="Remove from registry" OnClick="btnRemoveItem_Click" CausesValidation="false" /></span>
                                <span id="btnAddToWishlistContainer" runat="server" visible="false"><asp:LinkButton ID="btnAddToWishlist" runat="server" Text="Add to wishlist" OnClick="btnAddToWishlist_Click" /></span>
                            </td>
                        </tr>
                        <tr id="trQtyDiscounts" runat="server" visible="false"><td colspan="2"><asp:PlaceHolder ID="phQtyDiscounts" runat="server" /></td></tr>
                        <tr id="trEditProduct" runat="server" visible="false"><td colspan="2"><asp:ImageButton ID="ibEditProduct" runat="server" AlternateText="Edit product" OnClick="ibEditProduct_Click" CausesValidation="false" /></td></tr>
                    </table>
                </td>
            </tr>
        </table>
    </ContentTemplate>
</asp:UpdatePanel>
<table>
    <tr id="trZoomGallery" runat="server" visible="false">
        <td>
            <asp:ImageButton ID="ibZoomPic1" runat="server" Visible="false" CausesValidation="false" OnClientClick="return pdShowPic(1);" />
            <asp:ImageButton ID="ibZoomPic2" runat="server" Visible="false" CausesValidation="false" OnClientClick="return pdShowPic(2);" />
            <asp:ImageButton ID="ibZoomPic3" runat="server" Visible="false" CausesValidation="false" OnClientClick="return pdShowPic(3);" />
            <asp:ImageButton ID="ibZoomPic4" runat="server" Visible="false" CausesValidation="false" OnClientClick="return pdShowPic(4);" />
            <asp:ImageButton ID="ibZoomPic5" runat="server" Visible="false" CausesValidation="false" OnClientClick="return pdShowPic(5);" />
            <asp:ImageButton ID="ibZoomPic6" runat="server" Visible="false" CausesValidation="false" OnClientClick="return pdShowPic(6);" />
        </td>
    </tr>
    <tr id="trLightBoxGallery" runat="server" visible="false">
        <td>
            <a id="myPicURL1" runat="server" visible="false"><img id="myPic1" runat="server" visible="false" alt="" /></a>
            <a id="myPicURL2" runat="server" visible="false"><img id="myPic2" runat="server" visible="false" alt="" /></a>
            <a id="myPicURL3" runat="server" visible="false"><img id="myPic3" runat="server" visible="false" alt="" /></a>
            <a id="myPicURL4" runat="server" visible="false"><img id="myPic4" runat="server" visible="false" alt="" /></a>
            <a id="myPicURL5" runat="server" visible="false"><img id="myPic5" runat="server" visible="false" alt="" /></a>
        </td>
    </tr>
</table>
<div>
    <asp:LinkButton ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" CausesValidation="false" />
    <span id="ibViewCart" runat="server"><asp:LinkButton ID="btnViewCart" runat="server" Text="View cart" OnClick="btnViewCart_Click" CausesValidation="false" /></span>
</div>
<div id="pdTabControl" runat="server">
    <ul id="pdTabLabels" runat="server">
        <li id="tabliDesc1" runat="server" visible="false"><h3><asp:Label ID="lblTabTitleDesc1" runat="server" /></h3><asp:Label ID="lblTabBodyDesc1" runat="server" /></li>
        <li id="tabliDesc2" runat="server" visible="false"><h3><asp:Label ID="lblTabTitleDesc2" runat="server" /></h3><asp:Label ID="lblTabBodyDesc2" runat="server" /></li>
        <li id="tabliDesc3" runat="server" visible="false"><h3><asp:Label ID="lblTabTitleDesc3" runat="server" /></h3><asp:Label ID="lblTabBodyDesc3" runat="server" /></li>
        <li id="tabliDesc4" runat="server" visible="false"><h3><asp:Label ID="lblTabTitleDesc4" runat="server" /></h3><asp:Label ID="lblTabBodyDesc4" runat="server" /></li>
        <li id="tabliDesc5" runat="server" visible="false"><h3><asp:Label ID="lblTabTitleDesc5" runat="server" /></h3><asp:Label ID="lblTabBodyDesc5" runat="server" /></li>
        <li id="tabliVideos" runat="server" visible="false"><h3><asp:Label ID="lblTabTitleVideos" runat="server" Text="Videos" /></h3><asp:PlaceHolder ID="phVideosTab" runat="server" /></li>
        <li id="tabliArticles" runat="server" visible="false"><h3><asp:Label ID="lblTabTitleArticles" runat="server" Text="Articles" /></h3>
            <asp:HiddenField ID="hdDigArticleTab" runat="server" /><asp:HiddenField ID="hdDigArticlePath" runat="server" />
            <asp:PlaceHolder ID="phArticlesTab" runat="server" /></li>
        <li id="tabliRelatedProducts" runat="server" visible="false"><h3><asp:Label ID="TabPanel6" runat="server" Text="Related products" /></h3>
            <asp:DataList ID="dtRelatedProducts" runat="server" EnableViewState="false" RepeatDirection="Horizontal" OnItemCreated="dtRelatedProducts_ItemCreated" OnItemDataBound="dtRelatedProducts_ItemDataBound">
                <ItemTemplate>
                    <div><asp:ImageButton ID="img" runat="server" CausesValidation="false" AlternateText='<%# Eval("ModelName") %>' OnClientClick='<%# "return pdShowProduct(" + Eval("ProductID") + ");" %>' /></div>
                    <div><asp:LinkButton ID="hylink2" runat="server" CausesValidation="false" Text='<%# Eval("ModelName") %>' OnClientClick='<%# "return pdShowProduct(" + Eval("ProductID") + ");" %>' /></div>
                    <table><tr id="trRPSku" runat="server" visible="false"><td><asp:Label ID="lblRPSku" runat="server" Text='<%# Eval("ModelNumber") %>' /></td></tr></table>
                    <div><asp:Label ID="lblSummary2" runat="server" Text='<%# Eval("Summary") %>' Visible="false" /></div>
                    <div><asp:Label ID="lblPriceLabel2" runat="server" Text="Price:" /> <asp:Label ID="lblPrice2" runat="server" />
                        <asp:Label ID="lblEUVATIncPrice2" runat="server" Visible="false" /> <asp:TextBox ID="txtPrice2" runat="server" Visible="false" /></div>
                    <div><asp:Label ID="lblPriceLabel" runat="server" Visible="false" /> <asp:Label ID="lblPrice" runat="server" Visible="false" />
                        <asp:Label ID="lblEUVATIncPrice" runat="server" Visible="false" /> <asp:TextBox ID="txtPrice" runat="server" Visible="false" /></div>
                    <div><asp:Label ID="lblQty" runat="server" Text="Quantity" Visible="false" /> <asp:TextBox ID="txtQuantity" runat="server" Text="1" Columns="3" Visible="false" /></div>
                    <div><span id="ibAddToCart2Container" runat="server"><asp:LinkButton ID="lbAddToCart2" runat="server" Text="Add to cart" CausesValidation="false" OnClientClick='<%# "return pdAddRelated(" + Eval("ProductID") + ");" %>' /></span>
                        <span id="ibSelect2Container" runat="server" visible="false"><asp:LinkButton ID="lbSelect2" runat="server" Text="Select" CausesValidation="false" OnClientClick='<%# "return pdShowProduct(" + Eval("ProductID") + ");" %>' /></span></div>
                </ItemTemplate>
            </asp:DataList>
        </li>
        <li id="tabliCustomFields" runat="server" visible="false"><h3><asp:Label ID="TabPanel7" runat="server" /></h3><asp:Label ID="lblCustomFields" runat="server" /></li>
        <li id="tabliMatrix" runat="server" visible="false"><h3><asp:Label ID="TabPanel8" runat="server" Text="Options" /></h3>
            <div><asp:Label ID="lblXOuterLabelHdr" runat="server" /></div>
            <table>
                <tr>
                    <td valign="middle"><asp:Label ID="lblYOuterLabelHdr" runat="server" /></td>
                    <td>
                        <asp:DataList ID="dtMatrixHeader" runat="server" OnItemDataBound="dtMatrixHeader_ItemDataBound">
                            <ItemTemplate>
                                <asp:Label ID="lblYOuterLabel" runat="server" Text='<%# Eval("YOuterLabel") %>' Visible="false" />
                                <asp:Label ID="lblXOuterLabel" runat="server" Text='<%# Eval("XOuterLabel") %>' Visible="false" />
                                <table>
                                    <tr>
                                        <td>&nbsp;</td>
                                        <td><asp:Label ID="lblxAxisTitle1" runat="server" Text='<%# Eval("xAxisTitle1") %>' /></td>
                                        <td><asp:Label ID="lblxAxisTitle2" runat="server" Text='<%# Eval("xAxisTitle2") %>' /></td>
                                        <td><asp:Label ID="lblxAxisTitle3" runat="server" Text='<%# Eval("xAxisTitle3") %>' /></td>
                                        <td><asp:Label ID="lblxAxisTitle4" runat="server" Text='<%# Eval("xAxisTitle4") %>' /></td>
                                        <asp:PlaceHolder ID="phHdr5" runat="server"><td><asp:Label ID="lblxAxisTitle5" runat="server" Text='<%# Eval("xAxisTitle5") %>' /></td></asp:PlaceHolder>
                                        <asp:PlaceHolder ID="phHdr6" runat="server"><td><asp:Label ID="lblxAxisTitle6" runat="server" Text='<%# Eval("xAxisTitle6") %>' /></td></asp:PlaceHolder>
                                        <asp:PlaceHolder ID="phHdr7" runat="server"><td><asp:Label ID="lblxAxisTitle7" runat="server" Text='<%# Eval("xAxisTitle7") %>' /></td></asp:PlaceHolder>
                                        <asp:PlaceHolder ID="phHdr8" runat="server"><td><asp:Label ID="lblxAxisTitle8" runat="server" Text='<%# Eval("xAxisTitle8") %>' /></td></asp:PlaceHolder>
                                        <asp:PlaceHolder ID="phHdr9" runat="server"><td><asp:Label ID="lblxAxisTitle9" runat="server" Text='<%# Eval("xAxisTitle9") %>' /></td></asp:PlaceHolder>
                                        <asp:PlaceHolder ID="phHdr10" runat="server"><td><asp:Label ID="lblxAxisTitle10" runat="server" Text='<%# Eval("xAxisTitle10") %>' /></td></asp:PlaceHolder>
                                    </tr>
                                </table>
                            </ItemTemplate>
                        </asp:DataList>
                        <asp:DataList ID="dtProductslist" runat="server" OnItemCreated="dtProductslist_ItemCreated" OnItemDataBound="dtProductslist_ItemDataBound">
                            <ItemTemplate>
                                <table>
                                    <tr>
                                        <td><asp:Label ID="lblyAxisTitle" runat="server" Text='<%# Eval("yAxisTitle") %>' /></td>
                                        <td><table>
                                            <tr id="trSku1" runat="server"><td><asp:Label ID="lblSku1" runat="server" Text='<%# Eval("Sku1") %>' /></td></tr>
                                            <tr><td><asp:Label ID="lblPrice1" runat="server" Text='<%# Eval("Price1") %>' /></td></tr>
                                            <tr id="trQOH1" runat="server" visible="false"><td><asp:Label ID="lblQOH1" runat="server" /></td></tr>
                                            <tr><td><span id="ibAddToCart1Container" runat="server"><asp:LinkButton ID="lbAddToCart1" runat="server" Text="Add to cart" CausesValidation="false" OnClientClick='<%# "return pdAddToMiniCart(" + Eval("MatrixItemID1") + ");" %>' /></span></td></tr>
                                        </table></td>
                                        <td><table>
                                            <tr id="trSku2" runat="server"><td><asp:Label ID="lblSku2" runat="server" Text='<%# Eval("Sku2") %>' /></td></tr>
                                            <tr><td><asp:Label ID="lblPrice2" runat="server" Text='<%# Eval("Price2") %>' /></td></tr>
                                            <tr id="trQOH2" runat="server" visible="false"><td><asp:Label ID="lblQOH2" runat="server" /></td></tr>
                                            <tr><td><span id="ibAddToCart2Container" runat="server"><asp:LinkButton ID="lbAddToCart2" runat="server" Text="Add to cart" CausesValidation="false" OnClientClick='<%# "return pdAddToMiniCart(" + Eval("MatrixItemID2") + ");" %>' /></span></td></tr>
                                        </table></td>
                                        <asp:PlaceHolder ID="phCell3" runat="server">
                                            <td><table>
                                                <tr id="trSku3" runat="server"><td><asp:Label ID="lblSku3" runat="server" Text='<%# Eval("Sku3") %>' /></td></tr>
                                                <tr><td><asp:Label ID="lblPrice3" runat="server" Text='<%# Eval("Price3") %>' /></td></tr>
                                                <tr id="trQOH3" runat="server" visible="false"><td><asp:Label ID="lblQOH3" runat="server" /></td></tr>
                                                <tr><td><span id="ibAddToCart3Container" runat="server"><asp:LinkButton ID="lbAddToCart3" runat="server" Text="Add to cart" CausesValidation="false" OnClientClick='<%# "return pdAddToMiniCart(" + Eval("MatrixItemID3") + ");" %>' /></span></td></tr>
                                            </table></td>
                                        </asp:PlaceHolder>
                                        <asp:PlaceHolder ID="phCell4" runat="server">
                                            <td><table>
                                                <tr id="trSku4" runat="server"><td><asp:Label ID="lblSku4" runat="server" Text='<%# Eval("Sku4") %>' /></td></tr>
                                                <tr><td><asp:Label ID="lblPrice4" runat="server" Text='<%# Eval("Price4") %>' /></td></tr>
                                                <tr id="trQOH4" runat="server" visible="false"><td><asp:Label ID="lblQOH4" runat="server" /></td></tr>
                                                <tr><td><span id="ibAddToCart4Container" runat="server"><asp:LinkButton ID="lbAddToCart4" runat="server" Text="Add to cart" CausesValidation="false" OnClientClick='<%# "return pdAddToMiniCart(" + Eval("MatrixItemID4") + ");" %>' /></span></td></tr>
                                            </table></td>
                                        </asp:PlaceHolder>
                                        <asp:PlaceHolder ID="phCell5" runat="server">
                                            <td><table>
                                                <tr id="trSku5" runat="server"><td><asp:Label ID="lblSku5" runat="server" Text='<%# Eval("Sku5") %>' /></td></tr>
                                                <tr><td><asp:Label ID="lblPrice5" runat="server" Text='<%# Eval("Price5") %>' /></td></tr>
                                                <tr id="trQOH5" runat="server" visible="false"><td><asp:Label ID="lblQOH5" runat="server" /></td></tr>
                                                <tr><td><span id="ibAddToCart5Container" runat="server"><asp:LinkButton ID="lbAddToCart5" runat="server" Text="Add to cart" CausesValidation="false" OnClientClick='<%# "return pdAddToMiniCart(" + Eval("MatrixItemID5") + ");" %>' /></span></td></tr>
                                            </table></td>
                                        </asp:PlaceHolder>
                                        <asp:PlaceHolder ID="phCell6" runat="server">
                                            <td><table>
                                                <tr id="trSku6" runat="server"><td><asp:Label ID="lblSku6" runat="server" Text='<%# Eval("Sku6") %>' /></td></tr>
                                                <tr><td><asp:Label ID="lblPrice6" runat="server" Text='<%# Eval("Price6") %>' /></td></tr>
                                                <tr id="trQOH6" runat="server" visible="false"><td><asp:Label ID="lblQOH6" runat="server" /></td></tr>
                                                <tr><td><span id="ibAddToCart6Container" runat="server"><asp:LinkButton ID="lbAddToCart6" runat="server" Text="Add to cart" CausesValidation="false" OnClientClick='<%# "return pdAddToMiniCart(" + Eval("MatrixItemID6") + ");" %>' /></span></td></tr>
                                            </table></td>
                                        </asp:PlaceHolder>
                                        <asp:PlaceHolder ID="phCell7" runat="server">
                                            <td><table>
                                                <tr id="trSku7" runat="server"><td><asp:Label ID="lblSku7" runat="server" Text='<%# Eval("Sku7") %>' /></td></tr>
                                                <tr><td><asp:Label ID="lblPrice7" runat="server" Text='<%# Eval("Price7") %>' /></td></tr>
                                                <tr id="trQOH7" runat="server" visible="false"><td><asp:Label ID="lblQOH7" runat="server" /></td></tr>
                                                <tr><td><span id="ibAddToCart7Container" runat="server"><asp:LinkButton ID="lbAddToCart7" runat="server" Text="Add to cart" CausesValidation="false" OnClientClick='<%# "return pdAddToMiniCart(" + Eval("MatrixItemID7") + ");" %>' /></span></td></tr>
                                            </table></td>
                                        </asp:PlaceHolder>
                                        <asp:PlaceHolder ID="phCell8" runat="server">
                                            <td><table>
                                                <tr id="trSku8" runat="server"><td><asp:Label ID="lblSku8" runat="server" Text='<%# Eval("Sku8") %>' /></td></tr>
                                                <tr><td><asp:Label ID="lblPrice8" runat="server" Text='<%# Eval("Price8") %>' /></td></tr>
                                                <tr id="trQOH8" runat="server" visible="false"><td><asp:Label ID="lblQOH8" runat="server" /></td></tr>
                                                <tr><td><span id="ibAddToCart8Container" runat="server"><asp:LinkButton ID="lbAddToCart8" runat="server" Text="Add to cart" CausesValidation="false" OnClientClick='<%# "return pdAddToMiniCart(" + Eval("MatrixItemID8") + ");" %>' /></span></td></tr>
                                            </table></td>
                                        </asp:PlaceHolder>
                                        <asp:PlaceHolder ID="phCell9" runat="server">
                                            <td><table>
                                                <tr id="trSku9" runat="server"><td><asp:Label ID="lblSku9" runat="server" Text='<%# Eval("Sku9") %>' /></td></tr>
                                                <tr><td><asp:Label ID="lblPrice9" runat="server" Text='<%# Eval("Price9") %>' /></td></tr>
                                                <tr id="trQOH9" runat="server" visible="false"><td><asp:Label ID="lblQOH9" runat="server" /></td></tr>
                                                <tr><td><span id="ibAddToCart9Container" runat="server"><asp:LinkButton ID="lbAddToCart9" runat="server" Text="Add to cart" CausesValidation="false" OnClientClick='<%# "return pdAddToMiniCart(" + Eval("MatrixItemID9") + ");" %>' /></span></td></tr>
                                            </table></td>
                                        </asp:PlaceHolder>
                                        <asp:PlaceHolder ID="phCell10" runat="server">
                                            <td><table>
                                                <tr id="trSku10" runat="server"><td><asp:Label ID="lblSku10" runat="server" Text='<%# Eval("Sku10") %>' /></td></tr>
                                                <tr><td><asp:Label ID="lblPrice10" runat="server" Text='<%# Eval("Price10") %>' /></td></tr>
                                                <tr id="trQOH10" runat="server" visible="false"><td><asp:Label ID="lblQOH10" runat="server" /></td></tr>
                                                <tr><td><span id="ibAddToCart10Container" runat="server"><asp:LinkButton ID="lbAddToCart10" runat="server" Text="Add to cart" CausesValidation="false" OnClientClick='<%# "return pdAddToMiniCart(" + Eval("MatrixItemID10") + ");" %>' /></span></td></tr>
                                            </table></td>
                                        </asp:PlaceHolder>
                                    </tr>
                                </table>
                            </ItemTemplate>
                        </asp:DataList>
                    </td>
                </tr>
            </table>
            <asp:Label ID="lblMatrixFooter" runat="server" />
        </li>
        <li id="tabliReviews" runat="server" visible="false"><h3><asp:Label ID="TabPanel9" runat="server" Text="Reviews" /></h3>
            <table>
                <tr id="trReviews" runat="server" visible="false">
                    <td>
                        <asp:Label ID="lblCustomerReviews" runat="server" Text="Customer reviews" />
                        <asp:Image ID="Image3" runat="server" Visible="false" />
                        <asp:LinkButton ID="lbWriteReview" runat="server" Text="Write a review" OnClick="lbWriteReview_Click" CausesValidation="false" />
                        <div><asp:Label ID="lblRateSummary" runat="server" /></div>
                        <div><ajaxToolkit:Rating ID="Gauge1" runat="server" ReadOnly="true" MaxRating="5" OnChanged="Rating1_Changed" /> <asp:Label ID="lblAvgStars" runat="server" /></div>
                        <asp:DataList ID="dtProductReviews" runat="server">
                            <ItemTemplate>
                                <div><asp:Literal ID="litNickName" runat="server" Mode="Encode" Text='<%# Eval("NickName") %>' />:
                                    <asp:Literal ID="litRate" runat="server" Mode="Encode" Text='<%# Eval("Rate") %>' />/5</div>
                                <div><asp:Literal ID="litComments" runat="server" Mode="Encode" Text='<%# Eval("Comments") %>' /></div>
                            </ItemTemplate>
                        </asp:DataList>
                    </td>
                </tr>
            </table>
        </li>
        <li id="tabliDiscounts" runat="server" visible="false"><h3><asp:Label ID="TabPanel10" runat="server" Text="Quantity discounts" /></h3><asp:PlaceHolder ID="phQtyDiscountsTab" runat="server" /></li>
    </ul>
</div>
<div id="pdPopup" style="display:none">
    <div><asp:Label ID="lblDescPopup" runat="server" /></div>
    <asp:Image ID="popupImage" runat="server" />
    <div><asp:Label ID="Label4" runat="server" Text="Price:" /> <asp:Label ID="lblPricePopup" runat="server" /></div>
    <div><asp:Label ID="Label14" runat="server" Text="In stock:" /> <asp:Label ID="lblQOHPopup" runat="server" /> <asp:Label ID="lblUOMPopup" runat="server" /></div>
    <div><asp:Label ID="lblNotesPopup" runat="server" /></div>
    <div>Quantity <asp:TextBox ID="txtQtyPopup" runat="server" Text="1" Columns="3" />
        <asp:LinkButton ID="ibAddToCartPopup" runat="server" Text="Add to cart" CausesValidation="false" OnClientClick="pdField('hdPopupQty').value = pdField('txtQtyPopup').value;" OnClick="ibAddToCartPopup_Click" />
        <a href="#" onclick="document.getElementById('pdPopup').style.display = 'none'; return false;">Close</a></div>
</div>
