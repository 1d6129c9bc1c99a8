/*
 * Pairs a project category's English and Arabic titles with the set of projects in it, which
 * starts empty.
 */
namespace RaldaDor.DAL
{
    using System.Collections.Generic;
    
    public partial class ProjectCategory
    {
        public ProjectCategory()
        {
            this.Projects = new HashSet<Project>();
        }
    
        public int Id { get; set; }
        public string Title { get; set; }
        public string TitleAr { get; set; }
    
        public virtual ICollection<Project> Projects { get; set; }
    }
}
