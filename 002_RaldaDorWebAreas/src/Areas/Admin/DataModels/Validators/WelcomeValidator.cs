using FluentValidation;
using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;

namespace RaldaDor.Web.Areas.admin.DataModels.Validators
{
    /// <summary>
    /// Rules of the welcome form: the English title is required.
    /// </summary>
    public class WelcomeValidator : AbstractValidator<WelcomeModel>
    {
        public WelcomeValidator()
        {
            RuleFor(x => x.Title).NotEmpty().WithMessage("Title Empty");
        }
    }
}
