// Stand-in for what ASP.NET generates from a DNN site's Global.asax: the modules name its class.
namespace ASP
{
    public class global_asax : System.Web.HttpApplication
    {
    }
}
