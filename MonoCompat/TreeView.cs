// Mono's TreeView raises SelectedNodeChanged whenever a node becomes selected, also when code calls
// TreeNode.Select(); ASP.NET raises it only when the user selects a node. The menus select nodes from
// code while they restore or fill the tree, so their markup uses this TreeView, which raises the event
// only for the user's selection, as ASP.NET does.
namespace Valvilio.Web
{
    public class TreeView : System.Web.UI.WebControls.TreeView
    {
        protected override void OnSelectedNodeChanged(System.EventArgs e)
        {
            string argument = Page.Request.Form["__EVENTARGUMENT"];
            if (Page.IsPostBack && Page.Request.Form["__EVENTTARGET"] == UniqueID && argument != null && argument.StartsWith("sel|"))
                base.OnSelectedNodeChanged(e);
        }
    }
}
