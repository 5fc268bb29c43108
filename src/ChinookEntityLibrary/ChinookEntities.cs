/*
 * Entity Framework Core context that reads tracks from a SQLite database, with the connection
 * string looked up by name in the application configuration.
 */
using System.Configuration;
using Microsoft.EntityFrameworkCore;

namespace ChinookEntityLibrary
{
    public class ChinookEntities : DbContext
    {
        public DbSet<Track> Tracks { get; set; }

        // The connection string "ChinookEntities" comes from the program's App.config.
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseSqlite(ConfigurationManager.ConnectionStrings["ChinookEntities"].ConnectionString);
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Without this mapping, EF Core would name the table after the DbSet property, Tracks.
            modelBuilder.Entity<Track>().ToTable("Track");
        }
    }
}
