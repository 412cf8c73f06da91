/*
 * Entity Framework 6 context for campaign data. It maps campaigns, their electricity lots, the
 * lookup tables that classify them and a campaign view onto the database named by the DataModel
 * connection string. OnModelCreating chains the lookups from TipoCampañaElectricidad to
 * SubTipoCampañaElectricidad to Campaña, with ResponsableRealizacion and TipoEnergia also owning
 * campaigns and each Campaña owning its LoteElectricidad rows. Every relationship is required and
 * non-cascading.
 */
using System.Data.Entity;
using EntitiesCampaña.Campaña;
using EntitiesCampaña.Vistas;

namespace Domain.Context
{
    public class CampañaContext : DbContext
    {
        /// <summary>
        /// The DataModel connection string is read from the application configuration;
        /// InformesContext uses the same name, so both contexts reach the same database.
        /// </summary>
        public CampañaContext()
            : base("name=DataModel")
        {
            // With proxies off, navigation properties such as Campaña.LoteElectricidad are not
            // lazy-loaded, so they stay unset unless the caller loads them explicitly.
            Configuration.ProxyCreationEnabled = false;
        }

        public virtual DbSet<Campaña> Campaña { get; set; }
        public virtual DbSet<LoteElectricidad> LoteElectricidad { get; set; }
        public virtual DbSet<ResponsableRealizacion> ResponsableRealizacion { get; set; }
        public virtual DbSet<SubTipoCampañaElectricidad> SubTipoCampañaElectricidad { get; set; }
        public virtual DbSet<TipoCampañaElectricidad> TipoCampañaElectricidad { get; set; }
        public virtual DbSet<TipoEnergia> TipoEnergia { get; set; }
        public virtual DbSet<VistaCampañasElectricidad> VistaCampañasElectricidad { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // IsUnicode(false) maps the column as non-Unicode (varchar) instead of the default
            // nvarchar; the lot text columns below follow the same rule.
            modelBuilder.Entity<Campaña>()
                .Property(e => e.CodigoCampaña)
                .IsUnicode(false);

            // Each LoteElectricidad must reference a Campaña through IdCampaña; with cascade off,
            // the database rejects deleting a campaign that still has lots instead of removing
            // them.
            modelBuilder.Entity<Campaña>()
                .HasMany(e => e.LoteElectricidad)
                .WithRequired(e => e.Campaña)
                .HasForeignKey(e => e.IdCampaña)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<LoteElectricidad>()
                .Property(e => e.CUPS)
                .IsUnicode(false);

            modelBuilder.Entity<LoteElectricidad>()
                .Property(e => e.Contrata)
                .IsUnicode(false);

            modelBuilder.Entity<LoteElectricidad>()
                .Property(e => e.Observaciones)
                .IsUnicode(false);

            modelBuilder.Entity<LoteElectricidad>()
                .Property(e => e.Resultado)
                .IsUnicode(false);

            modelBuilder.Entity<LoteElectricidad>()
                .Property(e => e.NIS)
                .IsUnicode(false);

            modelBuilder.Entity<LoteElectricidad>()
                .Property(e => e.NumeroAPA_AP1)
                .IsUnicode(false);

            modelBuilder.Entity<LoteElectricidad>()
                .Property(e => e.TensionAPA_AP1)
                .IsUnicode(false);

            // Same required, non-cascading pattern: every campaign needs a responsible, a subtype
            // and an energy type, and none of these can be deleted while campaigns point to it.
            modelBuilder.Entity<ResponsableRealizacion>()
                .HasMany(e => e.Campaña)
                .WithRequired(e => e.ResponsableRealizacion)
                .HasForeignKey(e => e.IdResponsableRealizacion)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<SubTipoCampañaElectricidad>()
                .HasMany(e => e.Campaña)
                .WithRequired(e => e.SubTipoCampañaElectricidad)
                .HasForeignKey(e => e.IdSubTipoCampaña)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<TipoCampañaElectricidad>()
                .HasMany(e => e.SubTipoCampañaElectricidad)
                .WithRequired(e => e.TipoCampañaElectricidad)
                .HasForeignKey(e => e.IdTipoCampañaElectricidad)
                .WillCascadeOnDelete(false);

            // IsFixedLength maps Codigo to a fixed-length character column, so stored values are
            // padded with trailing spaces to the column length.
            modelBuilder.Entity<TipoEnergia>()
                .Property(e => e.Codigo)
                .IsFixedLength();

            modelBuilder.Entity<TipoEnergia>()
                .HasMany(e => e.Campaña)
                .WithRequired(e => e.TipoEnergia)
                .HasForeignKey(e => e.IdTipoEnergia)
                .WillCascadeOnDelete(false);

            // The view's columns mirror the mappings used for Campaña.CodigoCampaña and
            // TipoEnergia.Codigo: non-Unicode and fixed-length.
            modelBuilder.Entity<VistaCampañasElectricidad>()
                .Property(e => e.CodigoCampaña)
                .IsUnicode(false);

            modelBuilder.Entity<VistaCampañasElectricidad>()
                .Property(e => e.CodigoEnergia)
                .IsFixedLength();
        }

    }
}
