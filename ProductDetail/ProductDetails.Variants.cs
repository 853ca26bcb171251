/*
 * Builds the product page's variant inputs at runtime and reacts to what the shopper picks.
 * AddProductVariants reads one DataTable per variant group and keeps a conditional-variant
 * DataTable in Session that records which group each selection unlocks. For each group it inserts
 * a row with a label and an input control into tblVariants, and hides rows whose controlling
 * selection is missing. Control IDs are a prefix, the group or variant name with spaces removed,
 * and the product ID; ibIcon_Click and ddl_SelectedIndexChanged rebuild the same IDs to find the
 * drop-downs again. Icon groups bind a DataList whose clicks select the matching drop-down and
 * swap preview images, and AddVariantGrid binds a grid whose extra columns depend on settings and
 * the user's pricing role.
 */
using System;
using System.Data;
using DotNetNuke.Entities.Modules;
using System.Text;
using DotNetNuke.Entities.Users;
using Valvilio.DNN.Modules.BuyNow;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Services.Localization;
using DotNetNuke.Security.Roles;
using System.Globalization;
using System.Web;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using DotNetNuke.UI.UserControls;

namespace Valvilio.DNN.Modules.ProductDetail
{
    public partial class ProductDetails : PortalModuleBase
    {
        /// <summary>
        /// Each table in the DataSet is one variant group, and each of its rows is one variant.
        /// Group-level values such as name, help URL, display type, Hide and VariantRequired are
        /// read from the first row only, so every table needs at least one row. ctr is the insert
        /// position in tblVariants. It moves on once per group and once more for each validator
        /// spacer row. Its final value is saved to ViewState["ctr"].
        /// </summary>
        private void AddProductVariants(ProductsInfo pinfo)
        {

            // The table is read again inside the loop because MakeConditionalVariants may be
            // needed there to create it before the first Select runs.
            _ConditionalVariants = (DataTable)Session["_ConditionalVariants"];

            DataSet ds = objProCon.GetProductVariants(pinfo.ProductID);
            int ctr = 0;
            // The quantity row is shown unless some group uses the Grid display type, which clears
            // this flag.
            bool bQuantity = true;

            trVariants.Visible = true;

            foreach (DataTable dstable in ds.Tables)
            {
                HtmlTableRow tr = new HtmlTableRow();
                HtmlTableCell td = new HtmlTableCell();

                // Group name and help URL come from the first variant row. The name also becomes
                // the ID suffix once its spaces are removed.
                string variantgroup = dstable.Rows[0]["VariantGroup"].ToString();
                string variantHelpUrl = dstable.Rows[0]["VariantHelpURL"].ToString();

                _ConditionalVariants = (DataTable)Session["_ConditionalVariants"];

                if (_ConditionalVariants == null)
                {
                    // The Select just below dereferences _ConditionalVariants without a null
                    // check. This call must therefore leave the field holding a table with the
                    // VariantGroupID, VariantID, VariantGroup, ConditionalGroupID, DisplayType and
                    // VariantIDSelected columns used further down.
                    MakeConditionalVariants();
                }

                DataRow[] foundRows;
                // The filter string is built by concatenating the raw group ID, and it finds this
                // group's entry if an earlier request or loop pass already added one.
                foundRows = _ConditionalVariants.Select("VariantGroupID = " + dstable.Rows[0]["VariantGroupID"]);
                if (foundRows.Length > 0)
                {
                    DataRow[] objRow;
                    // A group counts as conditional only if at least one of its variants has a
                    // non-zero ConditionalGroupID. If several do, only the first one found is
                    // used.
                    objRow = dstable.Select("ConditionalGroupID <> 0");
                    if (objRow.Length > 0)
                    {
                        foundRows[0]["VariantID"] = objRow[0]["VariantID"];
                        foundRows[0]["VariantGroup"] = variantgroup;
                        foundRows[0]["DisplayType"] = objRow[0]["VariantDisplayType"];
                        // The current selection is looked up by the group name without spaces,
                        // which is the same suffix used in the control IDs.
                        foundRows[0]["VariantIDSelected"] = GetConditionalVariantValue(variantgroup.Replace(" ", ""));

                        // When a variant is selected, the entry's ConditionalGroupID is replaced
                        // with that variant's own value, so the group it unlocks follows the
                        // choice. For example, if variant 17 is selected and its
                        // ConditionalGroupID is 5, the entry now points at group 5, and group 5's
                        // hidden row becomes visible below.
                        if (Convert.ToInt32(foundRows[0]["VariantIDSelected"]) > 0)
                        {
                            ProductVariantInfo pvariant = objProCon.GetProductVariant(Convert.ToInt32(foundRows[0]["VariantIDSelected"]));
                            if (pvariant != null)
                            {
                                foundRows[0]["ConditionalGroupID"] = pvariant.ConditionalGroupID;
                            }
                        }
                    }
                }
                else
                {
                    // First sighting of this group: an entry is added only when some variant
                    // carries a non-zero ConditionalGroupID. Groups without one are never tracked,
                    // so they can never unlock another row.
                    DataRow[] newrows;
                    newrows = dstable.Select("ConditionalGroupID <> 0");
                    if (newrows.Length > 0)
                    {
                        objDR = _ConditionalVariants.NewRow();
                        objDR["VariantGroupID"] = newrows[0]["VariantGroupID"];
                        objDR["VariantID"] = newrows[0]["VariantID"];
                        objDR["VariantGroup"] = variantgroup;
                        objDR["ConditionalGroupID"] = newrows[0]["ConditionalGroupID"];
                        objDR["DisplayType"] = newrows[0]["VariantDisplayType"];
                        objDR["VariantIDSelected"] = GetConditionalVariantValue(variantgroup.Replace(" ", ""));
                        _ConditionalVariants.Rows.Add(objDR);
                    }
                }

                // The updated table is stored back in Session, so later loop passes and postbacks
                // read the same entries.
                Session["_ConditionalVariants"] = _ConditionalVariants;

                // A display type not matched by any case adds no row, but ctr still advances at
                // the end of the loop.
                switch (dstable.Rows[0]["VariantDisplayType"].ToString())
                {
                    case "DropdownList":
                        // A non-empty VariantHelpURL adds a help image button in the label cell.
                        // Clicking it opens that URL in a new browser window.
                        if (variantHelpUrl != null && variantHelpUrl != "" && variantHelpUrl != string.Empty)
                        {
                            ImageButton ibhelp = new ImageButton();
                            ibhelp.ImageUrl = "images/help.jpg";
                            ibhelp.Attributes.Add("onclick", "x=window.open('" + variantHelpUrl + "')");
                            td.Controls.Add(ibhelp);
                        }
                        Label lbllocn = new Label();
                        lbllocn.CssClass = "VariantLabel";
                        // The label ends with a non-breaking-space entity that separates it from
                        // the list in the next cell.
                        lbllocn.Text = variantgroup + ":&nbsp";
                        td.Controls.Add(lbllocn);
                        HtmlTableCell td3 = new HtmlTableCell();
                        DropDownList ddl = new DropDownList();
                        // AutoPostBack makes each change run ddl_SelectedIndexChanged on the
                        // server, which recomputes the price and the image options.
                        ddl.AutoPostBack = true;
                        ddl.SelectedIndexChanged += new EventHandler(ddl_SelectedIndexChanged);
                        ddl.CssClass = "VariantDropDownList";
                        ddl.DataSource = dstable;
                        ddl.DataTextField = "VariantName";
                        ddl.DataValueField = "VariantID";
                        ddl.DataBind();
                        // VariantRequired is compared as the string "True". Required groups get a
                        // localized placeholder item at index 0 with value "0", and this value
                        // matches the validator's InitialValue below, so leaving the placeholder
                        // selected fails validation.
                        if (dstable.Rows[0]["VariantRequired"].ToString() == "True")
                        {
                            ddl.Items.Insert(0, new ListItem(Localization.GetString("Select_Variant.Text", LocalResourceFile), "0"));
                        }

                        // For group "Shirt Size" on product 42, the ID is "ddlShirtSize42". The
                        // handlers rebuild this exact string to find the list, so both sides must
                        // use the same format.
                        ddl.ID = String.Format("ddl{0}{1}", variantgroup.Replace(" ", ""), pinfo.ProductID);
                        td3.Controls.Add(ddl);
                        tr.Cells.Add(td);
                        tr.Cells.Add(td3);
                        tr.ID = variantgroup;

                        // A row marked Hide stays visible only if some conditional entry has
                        // ConditionalGroupID equal to this group's ID and a selected variant ID
                        // above 0. In every other case the row is hidden.
                        if (Convert.ToBoolean(dstable.Rows[0]["Hide"]))
                        {
                            foundRows = _ConditionalVariants.Select("ConditionalGroupID = " + dstable.Rows[0]["VariantGroupID"]);
                            if (foundRows.Length > 0 && Convert.ToInt32(foundRows[0]["VariantIDSelected"]) > 0)
                            {
                                tr.Visible = true;
                            }
                            else
                            {
                                tr.Visible = false;
                            }
                        }

                        tblVariants.Rows.Insert(ctr, tr);
                        // The validator goes into the label cell, and an empty spacer row is
                        // inserted after the group row. Starting with ctr at 0, the group row goes
                        // to 0, the spacer to 1, and the loop's increment leaves ctr at 2 for the
                        // next group.
                        if (dstable.Rows[0]["VariantRequired"].ToString() == "True")
                        {
                            RequiredFieldValidator valddl = new RequiredFieldValidator();
                            valddl.Display = ValidatorDisplay.Dynamic;
                            valddl.ID = "rfv" + ddl.ID;
                            valddl.ControlToValidate = ddl.ID;
                            valddl.InitialValue = "0";
                            valddl.EnableClientScript = true;
                            valddl.ErrorMessage = Localization.GetString("Required.Text", LocalResourceFile);
                            valddl.Text = Localization.GetString("Required.Text", LocalResourceFile);
                            valddl.CssClass = "VariantRequiredMessage";
                            HtmlTableRow trrfv = new HtmlTableRow();
                            td.Controls.Add(valddl);
                            ctr++;
                            tblVariants.Rows.Insert(ctr, trrfv);
                        }

                        // Any drop-down image option other than empty or "NoCustomImageOptions"
                        // swaps the product picture for the full custom-image area. That area
                        // starts with a border of 1 until the AddBorder option changes it.
                        if (!string.IsNullOrEmpty(dstable.Rows[0]["DropDownImageOption"].ToString()) && dstable.Rows[0]["DropDownImageOption"].ToString() != "NoCustomImageOptions")
                        {
                            tdProductImage.Visible = false;
                            tdCustomImageFull.Visible = true;
                            tblCustomImageFull.Border = 1;

                        }

                        break;
                    // A radio list has no placeholder item, so nothing is selected until the
                    // shopper clicks. Its changes go to rbl_SelectedIndexChanged.
                    case "RadioButtons":
                        if (variantHelpUrl != null && variantHelpUrl != "" && variantHelpUrl != string.Empty)
                        {
                            ImageButton ibhelp = new ImageButton();
                            ibhelp.ImageUrl = "images/help.jpg";
                            ibhelp.Attributes.Add("onclick", "x=window.open('" + variantHelpUrl + "')");
                            td.Controls.Add(ibhelp);
                        }
                        Label lblradio = new Label();
                        lblradio.CssClass = "VariantLabel";
                        lblradio.Text = variantgroup + ": ";
                        td.Controls.Add(lblradio);
                        HtmlTableCell tdrbl = new HtmlTableCell();
                        RadioButtonList rbl = new RadioButtonList();
                        rbl.AutoPostBack = true;
                        rbl.CssClass = "VariantRadioButtonList";
                        rbl.SelectedIndexChanged += new EventHandler(rbl_SelectedIndexChanged);
                        rbl.DataSource = dstable;
                        rbl.DataTextField = "VariantName";
                        rbl.DataValueField = "VariantID";
                        rbl.DataBind();
                        rbl.ID = String.Format("rbl{0}{1}", variantgroup.Replace(" ", ""), pinfo.ProductID);
                        tdrbl.Controls.Add(rbl);
                        tr.Cells.Add(td);
                        tdrbl.Width = "100%";
                        tr.Cells.Add(tdrbl);

                        // Unlike the drop-down case, visibility here needs only a matching
                        // conditional entry, whatever its selected value.
                        if (Convert.ToBoolean(dstable.Rows[0]["Hide"]))
                        {
                            foundRows = _ConditionalVariants.Select("ConditionalGroupID = " + dstable.Rows[0]["VariantGroupID"]);
                            if (foundRows.Length > 0)
                            {
                                tr.Visible = true;
                            }
                            else
                            {
                                tr.Visible = false;
                            }
                        }

                        tblVariants.Rows.Insert(ctr, tr);
                        if (dstable.Rows[0]["VariantRequired"].ToString() == "True")
                        {
                            RequiredFieldValidator valrbl = new RequiredFieldValidator();
                            valrbl.Display = ValidatorDisplay.Dynamic;
                            valrbl.ID = "rfv" + String.Format("rbl{0}{1}.ID", variantgroup.Replace(" ", ""), pinfo.ProductID);
                            // ControlToValidate repeats the format used for rbl.ID, so it names
                            // the same list.
                            valrbl.ControlToValidate = String.Format("rbl{0}{1}", variantgroup.Replace(" ", ""), pinfo.ProductID);
                            valrbl.EnableClientScript = true;
                            valrbl.ErrorMessage = "Required";
                            valrbl.Text = "Required";
                            valrbl.CssClass = "VariantRequiredMessage";
                            HtmlTableRow trrfv = new HtmlTableRow();
                            td.Controls.Add(valrbl);
                            ctr++;
                            tblVariants.Rows.Insert(ctr, trrfv);
                        }
                        break;
                    // Check boxes bind one item per variant, post back through
                    // cbl_SelectedIndexChanged, and add no validator or spacer row.
                    case "CheckBox":
                        if (variantHelpUrl != null && variantHelpUrl != "" && variantHelpUrl != string.Empty)
                        {
                            ImageButton ibhelp = new ImageButton();
                            ibhelp.ImageUrl = "images/help.jpg";
                            ibhelp.Attributes.Add("onclick", "x=window.open('" + variantHelpUrl + "')");
                            td.Controls.Add(ibhelp);
                        }
                        Label lblvcheck = new Label();
                        lblvcheck.CssClass = "VariantLabel";
                        lblvcheck.Text = variantgroup + ": ";
                        td.Controls.Add(lblvcheck);
                        HtmlTableCell td3cbl = new HtmlTableCell();
                        CheckBoxList cbl = new CheckBoxList();
                        cbl.AutoPostBack = true;
                        cbl.CssClass = "VariantCheckBox";
                        cbl.SelectedIndexChanged += new EventHandler(cbl_SelectedIndexChanged);
                        cbl.DataSource = dstable;
                        cbl.DataTextField = "VariantName";
                        cbl.DataValueField = "VariantID";
                        cbl.DataBind();
                        cbl.ID = String.Format("cbl{0}{1}", variantgroup.Replace(" ", ""), pinfo.ProductID);
                        td3cbl.Controls.Add(cbl);
                        tr.Cells.Add(td);
                        tr.Cells.Add(td3cbl);

                        if (Convert.ToBoolean(dstable.Rows[0]["Hide"]))
                        {
                            foundRows = _ConditionalVariants.Select("ConditionalGroupID = " + dstable.Rows[0]["VariantGroupID"]);
                            if (foundRows.Length > 0 && Convert.ToInt32(foundRows[0]["VariantIDSelected"]) > 0)
                            {
                                tr.Visible = true;
                            }
                            else
                            {
                                tr.Visible = false;
                            }
                        }

                        tblVariants.Rows.Insert(ctr, tr);
                        break;
                    // Both text types share one row layout. Only the single-line box posts back on
                    // change through tbl_TextChanged; the multi-line box does not post back on its
                    // own.
                    case "TextBox":
                    case "MultiLineTextBox":
                        if (variantHelpUrl != null && variantHelpUrl != "" && variantHelpUrl != string.Empty)
                        {
                            ImageButton ibhelp = new ImageButton();
                            ibhelp.ImageUrl = "images/help.jpg";
                            ibhelp.Attributes.Add("onclick", "x=window.open('" + variantHelpUrl + "')");
                            td.Controls.Add(ibhelp);
                        }

                        Label lblvtbl = new Label();
                        lblvtbl.CssClass = "VariantLabel";
                        lblvtbl.Text = variantgroup + ":&nbsp";
                        td.Controls.Add(lblvtbl);
                        HtmlTableCell td3tbl = new HtmlTableCell();
                        TextBox tbl = new TextBox();

                        if (dstable.Rows[0]["VariantDisplayType"].ToString() == "TextBox")
                        {
                            tbl.CssClass = "VariantTextBox";
                            tbl.AutoPostBack = true;
                            tbl.TextChanged += new EventHandler(tbl_TextChanged);
                        }
                        else
                        {
                            tbl.CssClass = "VariantTextBoxMultiLine";
                            tbl.TextMode = TextBoxMode.MultiLine;
                        }
                        // This ID uses the first variant's VariantName, not the group name. For
                        // example, "Engraving Text" on product 42 gives "tblEngravingText42".
                        tbl.ID = String.Format("tbl{0}{1}", dstable.Rows[0]["VariantName"].ToString().Replace(" ", ""), pinfo.ProductID);
                        td3tbl.Controls.Add(tbl);
                        tr.Cells.Add(td);
                        tr.Cells.Add(td3tbl);
                        tr.ID = variantgroup;

                        if (Convert.ToBoolean(dstable.Rows[0]["Hide"]))
                        {
                            foundRows = _ConditionalVariants.Select("ConditionalGroupID = " + dstable.Rows[0]["VariantGroupID"]);
                            if (foundRows.Length > 0 && Convert.ToInt32(foundRows[0]["VariantIDSelected"]) > 0)
                            {
                                tr.Visible = true;
                            }
                            else
                            {
                                tr.Visible = false;
                            }
                        }

                        tblVariants.Rows.Insert(ctr, tr);

                        if (dstable.Rows[0]["VariantRequired"].ToString() == "True")
                        {
                            RequiredFieldValidator valtbl = new RequiredFieldValidator();
                            valtbl.Display = ValidatorDisplay.Dynamic;
                            valtbl.ID = "rfv" + String.Format("tbl{0}{1}.ID", dstable.Rows[0]["VariantName"].ToString().Replace(" ", ""), pinfo.ProductID);
                            valtbl.ControlToValidate = tbl.ID;
                            valtbl.EnableClientScript = true;
                            valtbl.ErrorMessage = "Required";
                            valtbl.Text = "Required";
                            valtbl.CssClass = "VariantRequiredMessage";
                            HtmlTableRow trrfv = new HtmlTableRow();
                            td.Controls.Add(valtbl);
                            ctr++;
                            tblVariants.Rows.Insert(ctr, trrfv);
                        }

                        // When the text should be drawn into the custom image, the caption label
                        // gets a localized placeholder text.
                        if (Convert.ToBoolean(dstable.Rows[0]["RenderTextInImage"]))
                        {
                            lblCustomImageText.Text = Localization.GetString("lblCustomVariantText.Text", LocalResourceFile);
                        }
                        break;
                    // The upload row uses AsyncFileUpload, with completion handled by
                    // fu_UploadedComplete. Its label and ID use the first variant's name, and its
                    // row ID is "tr" plus the group ID.
                    case "FileUpload":
                        if (variantHelpUrl != null && variantHelpUrl != "" && variantHelpUrl != string.Empty)
                        {
                            ImageButton ibhelp = new ImageButton();
                            ibhelp.ImageUrl = "images/help.jpg";
                            ibhelp.Attributes.Add("onclick", "x=window.open('" + variantHelpUrl + "')");
                            td.Controls.Add(ibhelp);
                        }
                        Label lblfu = new Label();
                        lblfu.CssClass = "VariantLabel";
                        lblfu.Text = dstable.Rows[0]["VariantName"].ToString() + ": ";
                        td.Controls.Add(lblfu);
                        HtmlTableCell td3fu = new HtmlTableCell();
                        td3fu.NoWrap = true;
                        AsyncFileUpload fu = new AsyncFileUpload();
                        fu.UploadedComplete += new EventHandler<AsyncFileUploadEventArgs>(fu_UploadedComplete);
                        fu.UploaderStyle = AsyncFileUpload.UploaderStyleEnum.Traditional;
                        fu.ID = String.Format("fu{0}{1}", dstable.Rows[0]["VariantName"].ToString().Replace(" ", ""), pinfo.ProductID);
                        td3fu.Controls.Add(fu);
                        tr.Cells.Add(td);
                        tr.Cells.Add(td3fu);
                        tr.ID = String.Format("tr{0}", dstable.Rows[0]["VariantGroupID"].ToString());

                        // As with radio lists, a hidden upload row is shown whenever any
                        // conditional entry points at this group.
                        if (Convert.ToBoolean(dstable.Rows[0]["Hide"]))
                        {
                            foundRows = _ConditionalVariants.Select("ConditionalGroupID = " + dstable.Rows[0]["VariantGroupID"]);
                            if (foundRows.Length > 0)
                            {
                                tr.Visible = true;
                            }
                            else
                            {
                                tr.Visible = false;
                            }
                        }

                        tblVariants.Rows.Insert(ctr, tr);
                        break;
                    // Grid adds only a label spanning both columns and records "True" in
                    // hdVariantGrid, which AddVariantGrid later checks before offering member
                    // prices. Quantities are then entered in the grid, so the separate quantity
                    // row is hidden.
                    case "Grid":
                        hdVariantGrid.Value = "True";
                        bQuantity = false;
                        if (variantHelpUrl != null && variantHelpUrl != "" && variantHelpUrl != string.Empty)
                        {
                            ImageButton ibhelp = new ImageButton();
                            ibhelp.ImageUrl = "images/help.jpg";
                            ibhelp.Attributes.Add("onclick", "x=window.open('" + variantHelpUrl + "')");
                            td.Controls.Add(ibhelp);
                        }
                        Label lblgrid = new Label();
                        lblgrid.CssClass = "VariantLabel";
                        lblgrid.Text = variantgroup + ": ";
                        td.Controls.Add(lblgrid);
                        td.ColSpan = 2;
                        tr.Cells.Add(td);
                        tblVariants.Rows.Insert(ctr, tr);
                        break;
                    // Icon groups build the same drop-down as DropdownList, with the same "ddl"
                    // prefix and handler. This lets ibIcon_Click find the list and set its value
                    // when an icon is clicked.
                    case "Icon":
                        if (variantHelpUrl != null && variantHelpUrl != "" && variantHelpUrl != string.Empty)
                        {
                            ImageButton ibhelp = new ImageButton();
                            ibhelp.ImageUrl = "images/help.jpg";
                            ibhelp.Attributes.Add("onclick", "x=window.open('" + variantHelpUrl + "')");
                            td.Controls.Add(ibhelp);
                        }
                        Label lblicon = new Label();
                        lblicon.CssClass = "VariantLabel";
                        lblicon.Text = variantgroup + ": ";
                        td.Controls.Add(lblicon);
                        HtmlTableCell td3icon = new HtmlTableCell();
                        DropDownList ddlicon = new DropDownList();
                        ddlicon.AutoPostBack = true;
                        ddlicon.SelectedIndexChanged += new EventHandler(ddl_SelectedIndexChanged);
                        ddlicon.CssClass = "VariantDropDownList";
                        ddlicon.DataSource = dstable;
                        ddlicon.DataTextField = "VariantName";
                        ddlicon.DataValueField = "VariantID";
                        ddlicon.DataBind();
                        if (dstable.Rows[0]["VariantRequired"].ToString() == "True")
                        {
                            ddlicon.Items.Insert(0, new ListItem(Localization.GetString("Select_Variant.Text", LocalResourceFile), "0"));
                        }

                        ddlicon.ID = String.Format("ddl{0}{1}", variantgroup.Replace(" ", ""), pinfo.ProductID);
                        td3icon.Controls.Add(ddlicon);
                        tr.Cells.Add(td);
                        tr.Cells.Add(td3icon);
                        tr.ID = variantgroup;

                        if (Convert.ToBoolean(dstable.Rows[0]["Hide"]))
                        {
                            foundRows = _ConditionalVariants.Select("ConditionalGroupID = " + dstable.Rows[0]["VariantGroupID"]);
                            if (foundRows.Length > 0 && Convert.ToInt32(foundRows[0]["VariantIDSelected"]) > 0)
                            {
                                tr.Visible = true;
                            }
                            else
                            {
                                tr.Visible = false;
                            }
                        }

                        tblVariants.Rows.Insert(ctr, tr);
                        if (dstable.Rows[0]["VariantRequired"].ToString() == "True")
                        {
                            RequiredFieldValidator valddl = new RequiredFieldValidator();
                            valddl.Display = ValidatorDisplay.Dynamic;
                            valddl.ID = "rfv" + ddlicon.ID;
                            valddl.ControlToValidate = ddlicon.ID;
                            valddl.InitialValue = "0";
                            valddl.EnableClientScript = true;
                            valddl.ErrorMessage = Localization.GetString("Required.Text", LocalResourceFile);
                            valddl.Text = Localization.GetString("Required.Text", LocalResourceFile);
                            valddl.CssClass = "VariantRequiredMessage";
                            HtmlTableRow trrfv = new HtmlTableRow();
                            td.Controls.Add(valddl);
                            ctr++;
                            tblVariants.Rows.Insert(ctr, trrfv);
                        }
                        // dtVariantIcons is a single DataList, so each Icon group rebinds it, and
                        // the icons of the last such group are the ones shown.
                        AddIconTable(Convert.ToInt32(dstable.Rows[0]["VariantGroupID"]));

                        // Any icon image option other than none (or empty) hides the product picture
                        // and shows the partial custom-image area.
                        if (dstable.Rows[0]["IconImageOption"].ToString() != "NoCustomImageOptions" && dstable.Rows[0]["IconImageOption"].ToString() != "")
                        {
                            tdProductImage.Visible = false;
                            tdCustomImagePart.Visible = true;
                        }
                        break;
                    default:
                        break;
                }

                // The row position advances once per group, including groups whose display type
                // matched no case.
                ctr++;
            }

            trQuantity.Visible = bQuantity;
            // The final row count is kept in ViewState so it is available on postback.
            ViewState["ctr"] = ctr;
        }

        /// <summary>
        /// The IconHeight module setting is copied into iconHeight before DataBind because
        /// dtVariantIcons_ItemCreated reads it while items are being created. The icon list is
        /// filtered by the productid field and the given group ID.
        /// </summary>
        private void AddIconTable(int variantGroupID)
        {
            if (Settings["IconHeight"] != null)
            {
                iconHeight = Settings["IconHeight"].ToString();
            }
            trIcons.Visible = true;
            trIconSpacer.Visible = true;
            dtVariantIcons.DataSource = objProdCon.ListVariantIcons(productid, variantGroupID);
            dtVariantIcons.DataBind();
        }

        protected void dtVariantIcons_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            // Only data rows are handled; header, footer and separator items have no icon button
            // to set.
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                object objDataItem = e.Item.DataItem;
                ImageButton ibVariantIcon = e.Item.FindControl("ibIcon") as ImageButton;
                if (ibVariantIcon != null && !string.IsNullOrEmpty(Convert.ToString(DataBinder.Eval(objDataItem, "VariantIconImage"))))
                {
                    // Icon files are read from the ValvilioCart/Variants folder under the portal's
                    // home directory; an empty file name leaves the button's own image unchanged.
                    ibVariantIcon.ImageUrl = PortalSettings.HomeDirectory + "ValvilioCart//Variants//" + Convert.ToString(DataBinder.Eval(objDataItem, "VariantIconImage"));
                }
            }
        }

        /// <summary>
        /// The height is set in px from iconHeight, so a setting of "32" gives "32px". A value that
        /// Unit.Parse cannot read throws here.
        /// </summary>
        protected void dtVariantIcons_ItemCreated(object sender, DataListItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                if (!string.IsNullOrEmpty(iconHeight))
                {
                    ImageButton ibVariantIcon = e.Item.FindControl("ibIcon") as ImageButton;
                    ibVariantIcon.Height = Unit.Parse(iconHeight + "px");
                }
            }
        }

        /// <summary>
        /// ibIcon_Click: The clicked button's NamingContainer is its DataListItem, which also holds
        /// a hidden field with the variant ID. If that value does not parse, variantID stays 0 and
        /// is passed to GetProductVariant unchanged.
        /// </summary>
        protected void ibIcon_Click(object sender, EventArgs e)
        {
            DataListItem di = (DataListItem)(((ImageButton)(sender)).NamingContainer);

            HiddenField hdVariantID = (HiddenField)di.FindControl("hdVariantID");

            int variantID = 0;
            int.TryParse(hdVariantID.Value, out variantID);

            ProductVariantInfo pvi = objProCon.GetProductVariant(variantID);

            // Preview images are updated first, and then the group's drop-down is made to show the
            // clicked variant.
            ChangeIconImage(pvi.IconImageOption, pvi.VariantImage, pvi.VariantIconImage);

            string variantgroup = pvi.VariantGroup;
            // The ID uses the productid field and the same format as in AddProductVariants. The
            // list is changed only if one with that ID exists in tblVariants.
            string ddlname = String.Format("ddl{0}{1}", variantgroup.Replace(" ", ""), productid);

            DropDownList ddl = ControlUtil.FindChildControlById(tblVariants, ddlname) as DropDownList;

            if (ddl != null)
            {
                ddl.SelectedValue = variantID.ToString();
            }
        }

        /// <summary>
        /// The three Add options show the left, right or both icon images and store the position in
        /// hdShowIconPosition. Each of them sets the image URL only when variantIconImage is
        /// non-empty, and the URL comes from ImageVariant applied to variantImage. Any other value,
        /// null included, puts the variant image into the main Image1 if there is one.
        /// </summary>
        private void ChangeIconImage(string iconImageOption, string variantImage, string variantIconImage)
        {
            switch (iconImageOption)
            {
                case "AddLeft":
                    imgIconLeft.Visible = true;
                    hdShowIconPosition.Value = "Left";
                    lblCustomImageTextRight.CssClass = "scCustomImageText";
                    if (!string.IsNullOrEmpty(variantIconImage))
                    {
                        imgIconLeft.ImageUrl = ImageVariant(variantImage, 1, "");
                    }
                    break;
                case "AddRight":
                    imgIconRight.Visible = true;
                    hdShowIconPosition.Value = "Right";
                    if (!string.IsNullOrEmpty(variantIconImage))
                    {
                        imgIconRight.ImageUrl = ImageVariant(variantImage, 1, "");
                    }
                    break;
                case "AddLeftRight":
                    imgIconLeft.Visible = true;
                    imgIconRight.Visible = true;
                    hdShowIconPosition.Value = "LeftAndRight";
                    if (!string.IsNullOrEmpty(variantIconImage))
                    {
                        imgIconLeft.ImageUrl = ImageVariant(variantImage, 1, "");
                        imgIconRight.ImageUrl = ImageVariant(variantImage, 1, "");
                    }
                    break;
                default:
                    if (!string.IsNullOrEmpty(variantImage))
                    {
                        Image1.ImageUrl = ImageVariant(variantImage, 1, "");
                    }
                    break;
            }
        }

        private void AddVariantGrid()
        {
            // The buy-now page ID comes from the PDBuyNowPage module setting. It stays 0 when the
            // setting is missing or not an integer, and it then selects which shop settings are
            // read.
            int myBuyNowPageID = 0;
            if (Settings["PDBuyNowPage"] != null)
            {
                int.TryParse(Settings["PDBuyNowPage"].ToString(), out myBuyNowPageID);
            }
            bool bQTY = false;
            // The setting text is parsed as a bool, so a missing or unreadable value leaves the
            // quantity-on-hand column at index 2 hidden. These column indexes must match the
            // grid's markup.
            bool.TryParse(scToolBox.GetValvilioSettingString(myBuyNowPageID, "ShowVariantGridQtyOnHand"), out bQTY);
            if (bQTY)
            {
                grdVariantGrid.Columns[2].Visible = true;
            }
            // The member-price column at index 4 is shown only when four things hold: a Grid group
            // set hdVariantGrid to "True" earlier, the user is signed in, the pricing-role query
            // returns at least one row, and ShowVariantGridMemberPrice parses as true.
            // hdShowMemberPriceGrid records that this column is shown.
            if (hdVariantGrid.Value == "True" && HttpContext.Current.User.Identity.IsAuthenticated)
            {
                DataSet ds = objValvilioController.CheckVariantMemberPricingRolePD(UserId, PortalId);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    bool bShowMemberPriceGrid = false;
                    bool.TryParse(scToolBox.GetValvilioSettingString(myBuyNowPageID, "ShowVariantGridMemberPrice"), out bShowMemberPriceGrid);
                    if (bShowMemberPriceGrid)
                    {
                        grdVariantGrid.Columns[4].Visible = true;
                        hdShowMemberPriceGrid.Value = "True";
                    }
                }
            }
            trVariantGrid.Visible = true;
            grdVariantGrid.DataSource = objValvilioController.ListVariantGrid(productid);
            grdVariantGrid.DataBind();
        }

        /// <summary>
        /// ddl_SelectedIndexChanged: Shared by the DropdownList and Icon lists. The price is
        /// recomputed first. With EU VAT on, both the net label and the VAT-inclusive label are
        /// filled, and the inclusive one is shown only when it has text.
        /// </summary>
        private void ddl_SelectedIndexChanged(object sender, EventArgs e)
        {
            decimal amt = GetPrice();
            if (GetSettingsValue("EUVATEnable") == true)
            {
                lblPrice.Text = GetDisplayPrice(amt, GetProductTaxRate());
                lblEUVATIncPrice.Text = GetDisplayPriceIncVAT(amt, GetProductTaxRate());
                if (lblEUVATIncPrice.Text != "")
                {
                    lblEUVATIncPrice.Visible = true;
                }
            }
            else
            {
                if (_showUserEnteredAmount)
                {
                    // An editable amount is written with two decimals in the invariant culture, so
                    // 12.5 becomes "12.50". Otherwise the label uses currency format with
                    // GetMyCurrency.
                    txtPrice.Text = amt.ToString("f2", CultureInfo.InvariantCulture);
                }
                else
                {
                    lblPrice.Text = amt.ToString("C", GetMyCurrency());
                }
            }

            // The product is taken from Session["ProductID"], not from the sender. Every group's
            // drop-down is then revisited, not only the one that changed.
            int productId = Convert.ToInt32(Session["ProductID"]);
            ProductsInfo pinfo = objProCon.GetProducts(productId);

            string ddlname = string.Empty;
            string variantgroup = string.Empty;
            DataSet ds = objProCon.GetProductVariants(pinfo.ProductID);

            foreach (DataTable dstable in ds.Tables)
            {
                variantgroup = dstable.Rows[0]["VariantGroup"].ToString();
                // The ID is rebuilt in the same format as in AddProductVariants. Groups with no
                // drop-down under that ID are skipped.
                ddlname = String.Format("ddl{0}{1}", variantgroup.Replace(" ", ""), pinfo.ProductID);

                DropDownList ddl = ControlUtil.FindChildControlById(tblVariants, ddlname) as DropDownList;

                if (ddl != null)
                {
                    if (ddl.SelectedItem != null)
                    {
                        int variantID = 0;
                        // The placeholder item's "0", or any value that does not parse, gives
                        // variantID 0, which is still passed to GetProductVariant.
                        int.TryParse(ddl.SelectedValue, out variantID);
                        ProductVariantInfo objProVariantInfo = objProCon.GetProductVariant(variantID);

                        // Image and styling changes apply only to lists whose ID is in myControl.
                        if (myControl.Contains(ddlname))
                        {
                            if (!string.IsNullOrEmpty(objProVariantInfo.DropDownImageOption))
                            {
                                // These options style the full custom image from the selected
                                // item's text. BackgroundColor uses the text as the table
                                // background colour, and TextColor uses it as the caption's CSS
                                // class. AddBorder sets a border of 1 for "Yes" and 0 for anything
                                // else.
                                switch (objProVariantInfo.DropDownImageOption)
                                {
                                    case "BackgroundColor":
                                        tblCustomImageFull.BgColor = ddl.SelectedItem.Text;
                                        break;
                                    case "TextColor":
                                        lblCustomImageText.CssClass = ddl.SelectedItem.Text;
                                        break;
                                    case "AddBorder":
                                        if (ddl.SelectedItem.Text == "Yes")
                                        {
                                            tblCustomImageFull.Border = 1;
                                        }
                                        else
                                        {
                                            tblCustomImageFull.Border = 0;
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else if (!string.IsNullOrEmpty(objProVariantInfo.VariantImage))
                            {
                                string prodimg = Convert.ToString(objProVariantInfo.VariantImage);
                                Image1.ImageUrl = ImageVariant(prodimg, pinfo.CategoryID, pinfo.Manufacturer);
                            }

                            // Icon image options are applied after either branch above, so a list
                            // can both change the main image and show side icons.
                            ChangeIconImage(objProVariantInfo.IconImageOption, objProVariantInfo.VariantImage, objProVariantInfo.VariantIconImage);

                        }
                    }
                }
            }
        }
    }
}
