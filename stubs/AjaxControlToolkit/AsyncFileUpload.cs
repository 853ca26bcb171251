// Stand-in for the AjaxControlToolkit AsyncFileUpload: a file field; when a postback carries a file in
// it, UploadedComplete is raised and SaveAs keeps the file.
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class AsyncFileUploadEventArgs : EventArgs
    {
        public string filename = string.Empty;
    }

    public class AsyncFileUpload : WebControl
    {
        public enum UploaderStyleEnum { Traditional = 0, Modern = 1 }

        HttpPostedFile _file;

        public AsyncFileUpload() : base(HtmlTextWriterTag.Input) { }

        public UploaderStyleEnum UploaderStyle { get; set; }

        public event EventHandler<AsyncFileUploadEventArgs> UploadedComplete;

        public void SaveAs(string fileName)
        {
            _file.SaveAs(fileName);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Only a full postback delivers the file in this stub, unlike the toolkit control,
            // which uploads it asynchronously without posting the page.
            _file = Page.IsPostBack ? Page.Request.Files[UniqueID] : null;
            if (_file != null && _file.ContentLength > 0 && UploadedComplete != null)
                UploadedComplete(this, new AsyncFileUploadEventArgs { filename = _file.FileName });
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Page.Form.Enctype = "multipart/form-data";
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "file");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            base.AddAttributesToRender(writer);
        }
    }
}
