/*
 * Entity Framework context for the weighing database, with one set per entity; every service
 * method here opens and disposes its own instance.
 */
namespace ClassLibrary2.Repositories
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.ComponentModel.DataAnnotations.Schema;

    public class WeightControlDbContextContainer : DbContext
    {
        /// <summary>
        /// Reads the connection string named WeightControlDbContextContainer from the application
        /// configuration.
        /// </summary>
        public WeightControlDbContextContainer()
            : base("name=WeightControlDbContextContainer")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throws if EF tries to build the model from code, so the mapping has to come from the
            // connection string.
            throw new UnintentionalCodeFirstException();
        }

        public virtual DbSet<Transactions> Transactions { get; set; }
        public virtual DbSet<Measurements> MeasurementsSet { get; set; }
        public virtual DbSet<Cards> CardsSet { get; set; }
        public virtual DbSet<CardCredits> CardCreditsSet { get; set; }
        public virtual DbSet<Empties> EmptiesSet { get; set; }
        public virtual DbSet<Axes> AxesSet { get; set; }
    }
}
