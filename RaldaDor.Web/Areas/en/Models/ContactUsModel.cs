/*
 * Works as a view model shared by the product listings, the home sections and the contact and
 * career pages. It carries lists of products, categories and jobs alongside contact-form fields,
 * social links and bool flags that decide which sections appear. The Id, company name, photo and
 * menu flags that ProductsController assigns come from BaseModel.
 */
using FluentValidation;
using FluentValidation.Attributes;
using RaldaDor.DAL;
using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;
using RaldaDor.Web.Areas.admin.DataModels.Models.Products;
using RaldaDor.Web.Areas.en.Models;
using PagedList;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using RaldaDor.Web.Areas.admin.DataModels.Models.Career;
using RaldaDor.Web.Areas.admin.DataModels.Models.Content;
using RaldaDor.Web.Areas.admin.DataModels.Models.Support;

namespace RaldaDor.Web.Areas.en.Models
{
    /// <summary>
    /// The products actions fill only products, listOfCategory and the settings-based fields;
    /// everything else keeps the values set in the constructor.
    /// </summary>
    public class ContactUsModel : BaseModel
    {
        /// <summary>
        /// Creates the collections and nested models so that views can loop over them without null
        /// checks. listOfSupportModel is not created here and starts as null.
        /// </summary>
        public ContactUsModel()
        {
            newsmodel = new NewsModel();
            careermodel = new CareerModel();
            products = new List<ProductModel>();
            listOfCategory = new List<ProductCategoryModel>();
            listOfJobModel = new List<JobModel>();

        }
        public List<JobModel> listOfJobModel { get; set; }
        public List<SupportModel> listOfSupportModel { get; set; }
        public List<ProductCategoryModel> listOfCategory { get; set; }
        /// <summary>
        /// Declared as IList, so callers can assign the List that comes from a LINQ ToList call.
        /// </summary>
        public IList<ProductModel> products { get; set; }
        public NewsModel newsmodel { get; set; }
        public CareerModel careermodel { get; set; }
        public int id { get; set; }
        public string name { get; set; }
        public string email { get; set; }
        public string Phone { get; set; }
        public string Message { get; set; }
        public string headerImage { get; set; }
        public string facebookURL { get; set; }
        public string twitterURL { get; set; }
        public string googleURL { get; set; }
        public string footerImage { get; set; }
        public string address { get; set; }
        public string contactMail { get; set; }
        /// <summary>
        /// Each Show flag stays false unless the matching nullable setting has a value, as the
        /// controller copies them.
        /// </summary>
        public bool ShowSlider { get; set; }
        public bool ShowAboutUs { get; set; }
        public bool ShowMission { get; set; }
        public bool ShowProjects { get; set; }
        public bool ShowShowRooms { get; set; }
        public bool ShowNews { get; set; }
        public bool ShowContactus { get; set; }
        public bool ShowEvents { get; set; }
        public bool ShowProducts { get; set; }

        /// <summary>
        /// Four numbered title and description pairs that nothing in ProductsController sets.
        /// </summary>
        public string title1 { get; set; }
        public string desc1 { get; set; }
        public string title2 { get; set; }
        public string desc2 { get; set; }
        public string title3 { get; set; }
        public string desc3 { get; set; }
        public string title4 { get; set; }
        public string desc4 { get; set; }
    }

  
}
