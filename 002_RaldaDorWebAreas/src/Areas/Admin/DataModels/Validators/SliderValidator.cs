using FluentValidation;
using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;

namespace RaldaDor.Web.Areas.admin.DataModels.Validators
{
    /// <summary>
    /// Rules of the slider form: the English title is required.
    /// </summary>
    public class SliderValidator : AbstractValidator<SliderModel>
    {
        public SliderValidator()
        {
            RuleFor(x => x.Title).NotEmpty().WithMessage("Title Empty");
        }
    }
}
