/*
 * Holds welcome content: a main bilingual title and HTML body, header, footer and logo images, and
 * three extra id, title and content sets marked by the one, two and three suffixes. Validation is
 * handed to WelcomeValidator through FluentValidation.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Web;
using System.Web.Mvc;
using FluentValidation.Attributes;
using RaldaDor.DAL;
using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;
using RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels;
using RaldaDor.Web.Areas.admin.DataModels.Validators;
using System.ComponentModel.DataAnnotations;




namespace RaldaDor.Web.Areas.admin.DataModels.Models.Configuration
{  [Validator(typeof(WelcomeValidator))]
    public class WelcomeModel : BaseModel
    {

        public int? Id { get; set; }
        public string Title { get; set; }
        public string TitleAr { get; set; }
        /// <summary>
        /// UIHint picks the tinymce_jquery_full editor template for EditorFor, and AllowHtml lets
        /// its markup pass request validation.
        /// </summary>
        [UIHint("tinymce_jquery_full")]
        [AllowHtml]
        public string Content { get; set; }
        [UIHint("tinymce_jquery_full")]
        [AllowHtml]
        public string ContentAr { get; set; }
        public IList<WelcomeModel> WelcomeItems { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public string headerImage { get; set; }
        public string footerImage { get; set; }
        public string Logo { get; set; }

        /// <summary>
        /// Unlike Content, the numbered content fields lack AllowHtml, so posting markup in them
        /// trips request validation unless the action turns it off.
        /// </summary>
        public int? Idone { get; set; }
        public string Titleone { get; set; }
        public string Contentone { get; set; }

        public int? Idtwo { get; set; }
        public string Titletwo { get; set; }
        public string Contenttwo { get; set; }

        public int? Idthree { get; set; }
        public string Titlethree { get; set; }
        public string Contentthree { get; set; }

    }
}
