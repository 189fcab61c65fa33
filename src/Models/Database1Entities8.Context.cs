/*
 * Entity Framework context that opens the Database1Entities8 connection string and exposes one set
 * per table.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace myZone.Models
{
    public partial class Database1Entities8 : DbContext
    {
        public Database1Entities8()
            : base("name=Database1Entities8")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops Entity Framework from building the model from code, so the
            // mapping must come from the model named in the connection string.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<Brand> Brands { get; set; }
        public DbSet<category> categories { get; set; }
        public DbSet<custmer> custmers { get; set; }
        public DbSet<product> products { get; set; }
        public DbSet<user> users { get; set; }
    }
}
