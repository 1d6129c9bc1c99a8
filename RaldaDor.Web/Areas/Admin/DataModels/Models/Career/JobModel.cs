/*
 * Holds a bilingual job posting where only the English title and description are required, and
 * both descriptions take HTML edited through the tinymce_jquery_full editor template.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;
using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;
using System.Web.Mvc;

namespace RaldaDor.Web.Areas.admin.DataModels.Models.Career
{
   public class JobModel:BaseModel
    {
       
        public string TitleAr { get; set; }
        [Required(ErrorMessage = "Title Empty")]
        public string TitleEn { get; set; }
        /// <summary>
        /// UIHint makes EditorFor render this with that template, and AllowHtml lets the markup
        /// pass request validation.
        /// </summary>
        [UIHint("tinymce_jquery_full")]
        [AllowHtml]
        public string DescriptionAr { get; set; }
        [Required(ErrorMessage = "Description Empty")]
        [UIHint("tinymce_jquery_full")]
        [AllowHtml]
        public string DescriptionEn { get; set; }
        public int Id { get; set; }
        public DateTime? CreatedOn { get; set; }

        
    }
}
