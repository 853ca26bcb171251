/*
 * Shows a tree of shop categories and, when one is picked, either redirects to a page carrying the
 * category id or passes the category to other modules on the page. On first load the root
 * categories are read for the current user. The tree is then opened by a module setting or by the
 * path saved in session. Child categories load only when a node is first expanded, using the
 * module id that the root load keeps in view state, so the root load must run first. Picking a
 * node saves its value path in session, which reopens the same branch on the next visit.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using DotNetNuke.Common;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Modules.Communications;
using DotNetNuke.Security;
using DotNetNuke.Security.Roles;
using DotNetNuke.Services.Localization;
using DotNetNuke.Services.Log.EventLog;
using Valvilio.DNN.Modules.BuyNow;
using System.Data;

namespace Valvilio.DNN.Modules.CategoryMenu
{
    /// <summary>
    /// Implements IModuleCommunicator so that listening modules on the same page receive the picked
    /// category through ModuleCommunication.
    /// </summary>
    public class CategoryMenu : PortalModuleBase, IModuleCommunicator
    {
        protected TreeView tvCatMenu;
        EventLogController objEventLog = new EventLogController();
        /// <summary>
        /// Serves the root and child category queries and the lookup of a category's SEO URL.
        /// </summary>
        ProductsController objProductsController = new ProductsController();

        #region public properties

        protected System.Web.Profile.DefaultProfile Profile   // If Profile is not defined, this line will provide strong typing to the profile.
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }
        #endregion

        #region Event Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            // The tree is built and opened only on the first request; on postbacks the TreeView
            // restores its nodes itself, and children are added through TreeNodePopulate.
            if (!Page.IsPostBack)
            {
                PopulateRootLevel();
                // With no saved path, the starting layout comes from the module settings.
                if (Session["tvCatMenuSelected"] == null)
                {
                    if (Settings["CatMenuSetup"] != null)
                    {
                        string startOption = Settings["CatMenuSetup"].ToString();
                        // A value matching none of the cases leaves ExpandDepth unchanged.
                        switch (startOption)
                        {
                            case "CollapseAll":
                                tvCatMenu.ExpandDepth = 0;
                                break;
                            case "ExpandFirst":
                                // The tree is empty when the query returns no categories for this
                                // user.
                                if (tvCatMenu.Nodes.Count > 0)
                                {
                                    tvCatMenu.Nodes[0].Expand();
                                }
                                break;
                            case "ExpandAll":
                                // Depth 1 opens each root node to show its children, while deeper
                                // levels stay closed until expanded.
                                tvCatMenu.ExpandDepth = 1;
                                break;
                        }
                    }
                }
                else
                {
                    // For example, a saved path of "3/17/42" is walked as "3", then "3/17", then
                    // "3/17/42", and each node is selected and expanded in turn.
                    string selectedPath = (string)Session["tvCatMenuSelected"];
                    string path = "";
                    if (!(selectedPath == null) && !(selectedPath == ""))
                    {
                        foreach (string categoryId in selectedPath.Split('/'))
                        {
                            if (!(path.Length == 0))
                            {
                                path = path + "/";
                            }
                            path = path + categoryId;
                            // Each prefix's node must already exist when it is found: expanding a
                            // parent fills its children on demand, so the steps have to run from
                            // the root down. A category since deleted or hidden is skipped.
                            tvCatMenu.FindNode(path)?.Select();
                            tvCatMenu.FindNode(path)?.Expand();
                        }
                    }
                }
                // "NoImage" clears both the expand and the collapse image.
                if (Settings["CatMenuImage"] != null && Settings["CatMenuImage"].ToString() == "NoImage")
                {
                    tvCatMenu.ExpandImageUrl = "";
                    tvCatMenu.CollapseImageUrl = "";
                }
                
            }
        }
        #endregion

        /// <summary>
        /// CatBuyNowPage holds a tab id, which is swapped for the TabModuleID of a non-deleted
        /// BuyNow module on that tab, with the last match winning. If no module matches, the tab id
        /// itself is used. For example, setting "56" and a BuyNow module on tab 56 with TabModuleID
        /// 210 give myTab 210.
        /// </summary>
        private void PopulateRootLevel()
        {
            int myTab = 0;
            if (Settings["CatBuyNowPage"] != null && Settings["CatBuyNowPage"].ToString() != "" && Settings["CatBuyNowPage"].ToString() != "<None Specified>")
            {
                myTab = Convert.ToInt32(Settings["CatBuyNowPage"]);
            }
            else
            {
                myTab = this.TabId;
            }
            ModuleController objModCtrl = new ModuleController();
            System.Collections.ArrayList objModules = objModCtrl.GetModulesByDefinition(this.PortalId, "Valvilio.BuyNow");
            int buyNowPage = myTab;
            foreach (ModuleInfo objMod in objModules)
            {
                if (objMod.IsDeleted == false && objMod.TabID == buyNowPage)
                {
                    myTab = objMod.TabModuleID;
                }
            }
            // Child categories load on later postbacks and need this same id, so it is kept in
            // view state.
            ViewState["myTab"] = myTab;
            // Anonymous visitors are queried as user 0.
            int userId = 0;
            if (System.Web.HttpContext.Current.User.Identity.IsAuthenticated)
            {
                userId = this.UserId;
            }
            DataSet ds = objProductsController.ListCategoryMenuByRole(myTab, userId);
            if (ds.Tables[0].Rows.Count > 0)
            {
                PopulateNodes(ds, tvCatMenu.Nodes);
            }
        }

        /// <summary>
        /// Adds one node per row, with the category id as the node value so that value paths can
        /// find it. A row whose childnodecount is above zero is marked for on-demand population, so
        /// its children load on first expand.
        /// </summary>
        private void PopulateNodes(DataSet myDS, TreeNodeCollection nodes)
        {
            foreach (System.Data.DataRow dr in myDS.Tables[0].Rows)
            {
                //loop through bound DataTable, create node, add to nodes collection
                TreeNode tn = new TreeNode();
                tn.Text = dr["CategoryName"].ToString();
                tn.Value = dr["CategoryID"].ToString();
                nodes.Add(tn);
                tn.PopulateOnDemand = (Convert.ToInt32(dr["childnodecount"]) > 0);
            }

        }
        private void PopulateSubLevel(int parentID, TreeNode parentNode)
        {
            ModuleController objModCtrl = new ModuleController();
            objModCtrl.GetModulesByDefinition(this.PortalId, "Valvilio.BuyNow");
            // If view state lacks the id, Convert.ToInt32 of null gives 0.
            int myTab = Convert.ToInt32(ViewState["myTab"]);
            DataSet ds = objProductsController.ListCategoryMenuChild(myTab, parentID);
            if (ds.Tables[0].Rows.Count > 0)
            {
                PopulateNodes(ds, parentNode.ChildNodes);
            }
        }

        /// <summary>
        /// The TreeView raises this when a PopulateOnDemand node is expanded for the first time.
        /// The node is selected before its children are loaded.
        /// </summary>
        protected void tvCatMenu_TreeNodePopulate(Object sender, TreeNodeEventArgs e)
        {
            e.Node.Select();
            PopulateSubLevel(Convert.ToInt32(e.Node.Value), e.Node);
        }

        /// <summary>
        /// Saves the picked node's value path and redraws the tree so that only that branch is
        /// open. It then redirects or raises ModuleCommunication with the category id and name.
        /// </summary>
        protected void tvCatMenu_SelectedNodeChanged(Object sender, EventArgs e)
        {
            string path = "";
            if (tvCatMenu.SelectedNode != null)
            {
                 path = tvCatMenu.SelectedNode.ValuePath;
            }
            Session["tvCatMenuSelected"] = path;

            // Picking a root collapses every other branch, while picking a deeper node collapses
            // and reopens it.
            if (tvCatMenu.SelectedNode.Depth == 0)
            {
                tvCatMenu.CollapseAll();
                tvCatMenu.SelectedNode.Expand();
            }
            else if (tvCatMenu.SelectedNode.Depth >= 1)
            {
                tvCatMenu.FindNode(path).Collapse();
                tvCatMenu.FindNode(path).Expand();
            }
            ModuleCommunicationEventArgs objArgs = new ModuleCommunicationEventArgs();
            objArgs.Value = tvCatMenu.SelectedNode.Value;
            objArgs.Text = tvCatMenu.SelectedNode.Text;
            objArgs.Sender = "CategoryMenu";
            // The category's SEO URL, when present, becomes part of the redirect URL.
            CategoryInfo objGetCat = objProductsController.GetCategory(Convert.ToInt32(tvCatMenu.SelectedNode.Value));
            string catSEOURL = objGetCat.CatSEOURL;
            int tmpTabid = 0;
            // With a shop page set, a category that has an SEO URL always redirects there. A
            // category without one redirects only when the shop page is another tab.
            // Response.Redirect ends the request, so the event below is raised only when no
            // redirect happens.
            if (Settings["CatBuyNowPage"] != null && Settings["CatBuyNowPage"].ToString() != "" && Settings["CatBuyNowPage"].ToString() != "<None Specified>")
            {
                
                tmpTabid = Convert.ToInt32(Settings["CatBuyNowPage"]);
                if (catSEOURL != null && catSEOURL != "" && catSEOURL != string.Empty)
                {
                    Response.Redirect(Globals.NavigateURL(tmpTabid, "", "categoryid=" + tvCatMenu.SelectedNode.Value, catSEOURL));
                }
                else
                {
                    if (tmpTabid != this.TabId)
                    {
                        Response.Redirect(Globals.NavigateURL(tmpTabid, "", "categoryid=" + tvCatMenu.SelectedNode.Value));
                    }
                }
                if (ModuleCommunication != null)
                {
                    ModuleCommunication(this, objArgs);
                }
                // Returning here keeps the event from being raised a second time below.
                return;
            }
            if (catSEOURL != null && catSEOURL != "" && catSEOURL != string.Empty)
            {
                // With no shop page set, the category opens on this page.
                Response.Redirect(Globals.NavigateURL(this.TabId, "", "categoryid=" + tvCatMenu.SelectedNode.Value, catSEOURL));
            }
            if (ModuleCommunication != null)
            {
                ModuleCommunication(this, objArgs);
            }
        }
        #region ModuleCommunication Implementation
        /// <summary>
        /// DNN hands objArgs from this event to the listening modules on the page.
        /// </summary>
        public event ModuleCommunicationEventHandler ModuleCommunication;
        #endregion
    }
}
