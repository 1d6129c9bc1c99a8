using System.Web;
using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;

namespace RaldaDor.Web.Areas.admin.DataModels.Models.Settings
{
    /// <summary>
    /// The site settings form (settings row 1). Image fields hold stored file names; MainImage is
    /// the uploaded main image. The social links and the address are here rather than in BaseModel,
    /// whose subclass ContactUsModel has its own facebookURL, twitterURL, googleURL and address:
    /// the model binder takes names without regard to case and cannot bind a class with both.
    /// </summary>
    public class SettingModel : BaseModel
    {
        public int id { get; set; }
        public string SMTP { get; set; }
        public string UserName { get; set; }
        public string email { get; set; }
        public string Password { get; set; }
        public bool Authentication { get; set; }
        public string GoogleAnalytic { get; set; }
        public string headerImage { get; set; }
        public string Materials_Footer { get; set; }
        public string Product_Footer { get; set; }
        public string Project_Footer { get; set; }
        public string Welcome_Footer { get; set; }
        public string Events_Footer { get; set; }
        public string Gallery_Footer { get; set; }
        public bool ShowFooterIamges { get; set; }
        public bool ShowHeaderIamges { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string FacebookURL { get; set; }
        public string TwitterURL { get; set; }
        public string GoogleURL { get; set; }
        public string Address { get; set; }
        public HttpPostedFileBase MainImage { get; set; }
    }
}
