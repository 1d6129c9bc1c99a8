/*
 * Holds one career application form, where the Required attributes make MVC model validation
 * reject a post that lacks a name, position, mobile or email, each with its own message. The other
 * strings are bound as given, or left null when absent.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;
using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;
using System.Web.Mvc;

namespace RaldaDor.Web.Areas.admin.DataModels.Models.Career
{
   public class CareerModel : BaseModel
    {
        public CareerModel()
        {

        }
        public string JobTitle { get; set; }
        public string Gender { get; set; }
        public string Department { get; set; }
       
        public int Id { get; set; }
        /// <summary>
        /// Required on a string also fails for empty or whitespace-only input, because
        /// AllowEmptyStrings defaults to false.
        /// </summary>
        [Required(ErrorMessage = "Name Empty")]
        public string Name { get; set; }
        [Required(ErrorMessage = "Position Empty")]
        public string Position { get; set; }
        [Required(ErrorMessage = "Mobile Empty")]
        public string Mobile { get; set; }
        [Required(ErrorMessage = "Email Empty")]
        public string Email { get; set; }
        public string Comment { get; set; }
        public string CVPath { get; set; }
        public string title1 { get; set; }
        public string desc1 { get; set; }
        public string title2 { get; set; }
        public string desc2 { get; set; }
        public string title3 { get; set; }
        public string desc3 { get; set; }
        public string title4 { get; set; }
        public string desc4 { get; set; }
        public string img3 { get; set; }

        /// <summary>
        /// JobId, like Id, is a non-nullable int, which the MVC data-annotations provider treats as
        /// implicitly required by default.
        /// </summary>
        public int JobId { get; set; }
    }
}
