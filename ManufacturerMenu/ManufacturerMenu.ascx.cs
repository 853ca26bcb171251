//
// ManufacturerMenu.ascx.cs
//

using System;
using System.Collections;
using DotNetNuke.Common;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Modules.Communications;
using DotNetNuke.Services.Log.EventLog;

using Valvilio.DNN.Modules.BuyNow;

namespace Valvilio.DNN.Modules.ManufacturerMenu
{
	/// <summary>
	///		Tree menu of the manufacturers that are selling products.
	/// </summary>
	public class ManufacturerMenu : PortalModuleBase, IModuleCommunicator
	{
        protected System.Web.UI.WebControls.TreeView tvManufacturerMenu;

        private EventLogController objEventLog = new EventLogController();
        private ProductsController objProductsController = new ProductsController();

        public event ModuleCommunicationEventHandler ModuleCommunication;

        /// <summary>
        ///		///////////////////////////////////////////////////////////////////////////////
        ///		Routine:		Page_Load
        ///		Functionality:	Page_Load event routine : Entry point for this class and 
        ///                     called for each postback.
        ///		Parameters:		(Input)
        ///                     Object  sender as the calling object.
        ///                     EventArgs e as any arguments passed in the call.
        ///	
        ///		///////////////////////////////////////////////////////////////////////////////
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load( object sender, EventArgs e )
		{
            if( !this.Page.IsPostBack )
            {
                PopulateRootLevel();
                // Restores the highlight after the redirect to the buying page. If the saved value
                // path no longer matches a node, for example because the manufacturer has stopped
                // selling, nothing is selected.
                if( Session["tvManufacturerMenuSelected"] != null )
                {
                    String strSelectPath = (String)Session["tvManufacturerMenuSelected"];
                    System.Web.UI.WebControls.TreeNode objSelected = tvManufacturerMenu.FindNode(strSelectPath);
                    if( objSelected != null )
                    {
                        objSelected.Select();
                    }
                }
            }
        }
        
        /// <summary>
        ///		///////////////////////////////////////////////////////////////////////////////
        ///		Routine:		PopulateRootLevel
        ///		Functionality:	This method is only called once to build the root nodes
        ///                     of the treeview control.  First we need to find out the TabID
        ///                     of the Manufacturer BuyNow page, then we have to find out the 
        ///                     module instance of the BuyNow module on that page.
        ///	
        ///		///////////////////////////////////////////////////////////////////////////////
        /// </summary>
        private void PopulateRootLevel()
        {
            // Find out to which tab (page) we need to point the event to for
            // BuyNow module communications.
            int iGotoTab = 0;

            if( Settings["ManufacturerBuyNowPage"] != null &&
                Settings["ManufacturerBuyNowPage"].ToString() != "" &&
                Settings["ManufacturerBuyNowPage"].ToString() != "<None Specified>" )
            {
                // The setting holds a page (tab) id; any value that passes the checks above but is
                // not an integer makes Convert.ToInt32 throw.
                iGotoTab = Convert.ToInt32( Settings["ManufacturerBuyNowPage"] );
            }
            else
            {
                iGotoTab = TabId;
            }
            
            // Now that we know the page, find out the module instance id from the TabModules table..
            ModuleController objCtrl = new ModuleController();
   	        // Deleted instances can still be returned, so the loop below filters them out.
   	        ArrayList arrModules = objCtrl.GetModulesByDefinition(PortalId,"Valvilio.BuyNow");
            
            int buyNowPage = iGotoTab;
            foreach( ModuleInfo objInfo in arrModules )
            {
                if( !objInfo.IsDeleted && ( objInfo.TabID == buyNowPage ) )
                {
                    // From here iGotoTab holds a TabModuleID, not a page id. If several live
                    // BuyNow modules sit on the target page, the last one in the list wins; if
                    // none does, the page id is stored unchanged.
                    iGotoTab = objInfo.TabModuleID;
                }
            }
            // Kept in ViewState because the root level is built only on the first request and
            // postbacks do not run this method again.
            ViewState["myTab"] = iGotoTab;
                    
            // Find out which manufacturers are selling products..
            {   
                // Find all the Manufacturer Names
                    System.Data.DataSet myDS = objProductsController.ListManufacturerMenu( PortalId );

                    // When no manufacturer is selling, the tree stays empty; there is no message
                    // node.
                    if( myDS.Tables[0].Rows.Count > 0 )
                    {
                        PopulateNodes( myDS, tvManufacturerMenu.Nodes );
                    }
            }
        }
        
        /// <summary>
        /// 
        ///	///////////////////////////////////////////////////////////////////////////////
        ///	Function:	PopulateNodes
        ///	Purpose:	This routine populates a node tree based on a dataset.
	    ///	///////////////////////////////////////////////////////////////////////////////
        /// </summary>
        /// <param name="myDS"></param>
        /// <param name="nodes"></param>
        private void PopulateNodes(System.Data.DataSet myDS, System.Web.UI.WebControls.TreeNodeCollection nodes) 
        {
            System.Web.UI.WebControls.TreeNode objNode;

            foreach( System.Data.DataRow dr in myDS.Tables[ 0 ].Rows  )
            {
                objNode = new System.Web.UI.WebControls.TreeNode();
                objNode.Text = dr["ManufacturerName"].ToString();
                // The node Value is the manufacturer id, so ValuePath at the root level is that
                // id, and Page_Load later looks the node up by it.
                objNode.Value = dr["ManufacturerID"].ToString();
                nodes.Add( objNode );
            }

        }
        
        /// <summary>
        ///		///////////////////////////////////////////////////////////////////////////////
        ///		Routine:		tvManufacturerMenu_TreeNodePopulate
        ///		Functionality:	Handles the treeviews node populating event.  
        ///	
        ///		///////////////////////////////////////////////////////////////////////////////
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void tvManufacturerMenu_TreeNodePopulate(object sender, System.Web.UI.WebControls.TreeNodeEventArgs e)
        {
            e.Node.Select();		// Set node as the selected node.
            if( tvManufacturerMenu.SelectedNode != null )
            {
                String strSelectPath = tvManufacturerMenu.SelectedNode.ValuePath;
            }
        }
        
        /// <summary>
        ///		///////////////////////////////////////////////////////////////////////////////
        ///		Routine:		tvManufacturerMenu_SelectedNodeChanged
        ///		Functionality:	Handles the treeviews SelectedNodeChanged event.  The selected
        ///                     Node is remembered in the Session variable "tvManufacturerMenuSelected",
        ///                     the ProductIDs of the manufacturer are stored in "SearchPID" and
        ///                     the browser is sent to the Manufacturer BuyNow page.
        ///	
        ///		///////////////////////////////////////////////////////////////////////////////
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void tvManufacturerMenu_SelectedNodeChanged(object sender, EventArgs e)
        {   
            String strSelectPath="";
            
            if( tvManufacturerMenu.SelectedNode != null )
            {
                strSelectPath = tvManufacturerMenu.SelectedNode.ValuePath;
            }

            
            // An empty path is stored when no node is selected, and FindNode then finds no match
            // on the next load.
            System.Web.HttpContext.Current.Session["tvManufacturerMenuSelected"] = strSelectPath;
            ModuleCommunicationEventArgs objCommunicationEvent = new ModuleCommunicationEventArgs();

            // These lines read SelectedNode without the null check above; they depend on this
            // handler only running after a node has been selected.
            objCommunicationEvent.Value = tvManufacturerMenu.SelectedNode.Value;
            objCommunicationEvent.Text = tvManufacturerMenu.SelectedNode.Text;
            objCommunicationEvent.Sender = "ManufacturerMenu";
            // Now, determine the ProductIDs for this manufacturer.
            System.Collections.ArrayList al;
            // The products are looked up by the displayed manufacturer name rather than by the id
            // held in the node Value.
            al = objProductsController.ListProductsByManufacturerName(objCommunicationEvent.Text);
            
            if( al.Count > 0 )
            {
                System.Configuration.CommaDelimitedStringCollection productIds = new System.Configuration.CommaDelimitedStringCollection();

                foreach( ProductsInfo objInfo in al )
                {
                    productIds.Add(objInfo.ProductID.ToString());
                }

                // Gives a comma-separated list of ids, for example products 4, 9 and 12 become
                // "4,9,12".
                Session["SearchPID"] = productIds.ToString();
            }
            else
            {
                // "-1" takes the place of an empty list so that a later search matches no product
                // instead of every product.
                Session["SearchPID"] = "-1";
            }
            ModuleCommunication?.Invoke( this, objCommunicationEvent );
            {
                int iGotoPage=0;
                    
                // As in PopulateRootLevel, a missing or empty setting or "<None Specified>" means no
                // page was chosen: no redirect happens and the visitor stays on this page.
                if( Settings["ManufacturerBuyNowPage"] != null &&
                    Settings["ManufacturerBuyNowPage"].ToString() != "" &&
                    Settings["ManufacturerBuyNowPage"].ToString() != "<None Specified>" )
                {
                    iGotoPage = Convert.ToInt32( Settings["ManufacturerBuyNowPage"] );

                    // Now, lets use NavigateURL to transfer this over to send the browser there
                    String[] strPassParams = {"manid=" + tvManufacturerMenu.SelectedNode.Text};
                    // Response.Redirect ends the response here, so any code that follows does not
                    // run for this request.
                    Response.Redirect(Globals.NavigateURL(iGotoPage,"",strPassParams));
                }            
            }
        }
    }
}
