/*
 * Carries site-wide configuration in one record: mail server details, social links, company names,
 * addresses and location, and many nullable flags grouped by prefix (Show, Menu, Admin) plus two
 * language switches. Each flag has three states, so readers must treat null on its own, for
 * example with GetValueOrDefault() or a comparison with true.
 */
namespace RaldaDor.DAL
{
    using System;
    
    public partial class Setting
    {
        public int Id { get; set; }
        public string SMTP { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string Image { get; set; }
        public string GoogleAnalytic { get; set; }
        /// <summary>
        /// Null, false and true are distinct here: Authentication == true is false both for false
        /// and for null.
        /// </summary>
        public Nullable<bool> Authentication { get; set; }
        public string Protal_URL { get; set; }
        public string Header_Photo { get; set; }
        public string FaceBookURL { get; set; }
        public string TwitterURL { get; set; }
        public string GoogleURL { get; set; }
        public string Project_Footer { get; set; }
        public string Product_Footer { get; set; }
        public string Gallery_Footer { get; set; }
        public string Event_Footer { get; set; }
        public string Material_Footer { get; set; }
        public string Welcome_Footer { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// The Show, Menu and Admin groups follow one pattern, one nullable bool per content area,
        /// as ShowProject, ProjectMenu and AdminProject do for projects.
        /// </summary>
        public Nullable<bool> ShowProject { get; set; }
        public Nullable<bool> ShowProduct { get; set; }
        public Nullable<bool> ShowSlider { get; set; }
        public Nullable<bool> ShowAboutUs { get; set; }
        public Nullable<bool> ShowMission { get; set; }
        public Nullable<bool> ShowNews { get; set; }
        public Nullable<bool> ShowShowRooms { get; set; }
        public Nullable<bool> ShowContactUs { get; set; }
        public Nullable<bool> ShowEvents { get; set; }
        public Nullable<bool> ProjectMenu { get; set; }
        public Nullable<bool> ProductMenu { get; set; }
        public Nullable<bool> GalleryMenu { get; set; }
        public Nullable<bool> NewsMenu { get; set; }
        public Nullable<bool> MaterialMenu { get; set; }
        public Nullable<bool> EventMenu { get; set; }
        public Nullable<bool> ShowRoomsMenu { get; set; }
        /// <summary>
        /// ArAddress and ArCompanyName pair with Address and EnCompanyName as the Arabic and
        /// English variants.
        /// </summary>
        public string ArAddress { get; set; }
        public string EnCompanyName { get; set; }
        public string ArCompanyName { get; set; }
        /// <summary>
        /// As an int it holds digits only, up to 2,147,483,647.
        /// </summary>
        public Nullable<int> CompanyPhone { get; set; }
        /// <summary>
        /// Latitude and Longitude are strings, so they must be parsed to numbers before any
        /// calculation.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
        public Nullable<bool> AdminProject { get; set; }
        public Nullable<bool> AdminProduct { get; set; }
        public Nullable<bool> AdminPhotoGallery { get; set; }
        public Nullable<bool> AdminNews { get; set; }
        public Nullable<bool> AdminEvents { get; set; }
        public Nullable<bool> AdminShowRooms { get; set; }
        public Nullable<bool> AdminMaterials { get; set; }
        /// <summary>
        /// Both language switches may be null, so code that picks a language needs its own default.
        /// </summary>
        public Nullable<bool> ArabicLanguage { get; set; }
        public Nullable<bool> EnglishLanguage { get; set; }
        public Nullable<bool> AdminMobileSetting { get; set; }
        public Nullable<bool> ShowFooterImages { get; set; }
        public Nullable<bool> ShowHeaderImages { get; set; }
        public string YouTubeURL { get; set; }
        public string LinkedInURL { get; set; }
    }
}
