/*
 * Gives access to the database as an Entity Framework DbContext, with one DbSet per table, from
 * the ASP.NET Identity tables to site content such as pages, news, products and settings. The
 * model comes from mapping metadata named in the connection string, not from code, which is why
 * OnModelCreating refuses to run. Create a context, query or change the sets, then call
 * SaveChanges; each instance tracks every entity it loads, so keep it short-lived and dispose it.
 */
namespace RaldaDor.DAL
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class RaldaDorAppEntities : DbContext
    {
        /// <summary>
        /// Reads the connection string named RaldaDorAppEntities from the application
        /// configuration; startup fails if that entry is absent.
        /// </summary>
        public RaldaDorAppEntities()
            : base("name=RaldaDorAppEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Entity Framework calls this only when building a model from code; throwing stops
            // that path, so a connection string without mapping metadata fails here instead of
            // yielding a different model.
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// Virtual so tests or subclasses can replace them; Add and Remove on any set reach the
        /// database only when SaveChanges runs.
        /// </summary>
        public virtual DbSet<C__MigrationHistory> C__MigrationHistory { get; set; }
        public virtual DbSet<AspNetRole> AspNetRoles { get; set; }
        public virtual DbSet<AspNetUserClaim> AspNetUserClaims { get; set; }
        public virtual DbSet<AspNetUserLogin> AspNetUserLogins { get; set; }
        public virtual DbSet<AspNetUser> AspNetUsers { get; set; }
        public virtual DbSet<Career> Careers { get; set; }
        public virtual DbSet<DaySetting> DaySettings { get; set; }
        public virtual DbSet<Event> Events { get; set; }
        public virtual DbSet<EventCategory> EventCategories { get; set; }
        public virtual DbSet<Job> Jobs { get; set; }
        public virtual DbSet<Material> Materials { get; set; }
        public virtual DbSet<MobileSetting> MobileSettings { get; set; }
        public virtual DbSet<New> News { get; set; }
        public virtual DbSet<Page> Pages { get; set; }
        public virtual DbSet<PhotoGallery> PhotoGalleries { get; set; }
        public virtual DbSet<PhotoGalleryItem> PhotoGalleryItems { get; set; }
        public virtual DbSet<Product> Products { get; set; }
        public virtual DbSet<ProductCategory> ProductCategories { get; set; }
        public virtual DbSet<Project> Projects { get; set; }
        public virtual DbSet<ProjectCategory> ProjectCategories { get; set; }
        public virtual DbSet<Rotator> Rotators { get; set; }
        public virtual DbSet<Setting> Settings { get; set; }
        public virtual DbSet<ShowRoom> ShowRooms { get; set; }
        public virtual DbSet<Support> Supports { get; set; }
        public virtual DbSet<UserRolesTB> UserRolesTBs { get; set; }
        public virtual DbSet<Welcome> Welcomes { get; set; }
    }
}
