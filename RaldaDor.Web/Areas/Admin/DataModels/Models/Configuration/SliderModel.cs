/*
 * Holds one slider entry with bilingual text, links, an order and its image, and is validated by
 * SliderValidator through FluentValidation. SliderItems can carry a list of such entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using RaldaDor.DAL;
using System.Web.Mvc;
using FluentValidation.Attributes;
using RaldaDor.Web.Areas.admin.DataModels.Validators;

namespace RaldaDor.Web.Areas.admin.DataModels.Models.Configuration
{
    [Validator(typeof(SliderValidator))]
    public class SliderModel : BaseModel
    {
        public int? Id { get; set; }
        public string Title { get; set; }
        public string TitleAr { get; set; }
      
        public string YoutubeLink { get; set; }
        public string Link { get; set; }
        public string Description { get; set; }
        public string DescriptionAr { get; set; }
        public int? Order { get; set; }
        /// <summary>
        /// This Photo hides the inherited string Photo, so code typed as BaseModel sees the string
        /// and code typed as SliderModel sees the uploaded file.
        /// </summary>
        public HttpPostedFileBase Photo { get; set; }
        public string Image { get; set; }
        public IList<SliderModel> SliderItems { get; set; }
        public DateTime? UpdatedDate { get; set; }
    }
}
