/*
 * Entity Framework 6 context for report data, exposing the report lookup tables over the same
 * DataModel connection string that CampañaContext uses. OnModelCreating configures only the OS
 * hierarchy: TipoOS owns SubtipoOS, and both own CodigoOS rows, all through required,
 * non-cascading foreign keys. The other sets follow Entity Framework conventions.
 */
using System.Data.Entity;
using EntitiesInforme.Informe;

namespace Domain.Context
{
    public class InformesContext : DbContext
    {
        public InformesContext()
            : base("name=DataModel")
        {
            // Disabling proxies means navigation properties such as TipoOS.SubtipoOS are not
            // lazy-loaded from this context.
            Configuration.ProxyCreationEnabled = false;
        }

        public virtual DbSet<Centro> Centro { get; set; }
        public virtual DbSet<Clientes> Clientes { get; set; }
        public virtual DbSet<CodigoOS> CodigoOS { get; set; }
        public virtual DbSet<Contratas> Contratas { get; set; }
        public virtual DbSet<EstadoOperacion> EstadoOperacion { get; set; }
        public virtual DbSet<InformeDiarioElectricidad> InformeDiarioElectricidad { get; set; }
        public virtual DbSet<SubtipoOS> SubtipoOS { get; set; }
        public virtual DbSet<TipoOS> TipoOS { get; set; }
        public virtual DbSet<ActuacionElectricidad> ActuacionElectricidad { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Entity<SubtipoOS>()
                .HasMany(e => e.CodigoOS)
                .WithRequired(e => e.SubtipoOS)
                .HasForeignKey(e => e.IdSubtipoOS)
                .WillCascadeOnDelete(false);

            // CodigoOS carries both IdTipoOS and IdSubtipoOS, each required; deleting a TipoOS or
            // SubtipoOS that is still referenced fails instead of cascading.
            modelBuilder.Entity<TipoOS>()
                .HasMany(e => e.CodigoOS)
                .WithRequired(e => e.TipoOS)
                .HasForeignKey(e => e.IdTipoOS)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<TipoOS>()
                .HasMany(e => e.SubtipoOS)
                .WithRequired(e => e.TipoOS)
                .HasForeignKey(e => e.IdTipoOS)
                .WillCascadeOnDelete(false);
        }

    }
}
