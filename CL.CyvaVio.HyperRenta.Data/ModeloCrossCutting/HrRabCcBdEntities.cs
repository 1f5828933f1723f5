/*
 * Entity Framework 6 context for the HrRabCcBdEntities database, built the same way as
 * Hr14BdEntities. A config entry with that name must exist, its string is replaced by
 * VarGlobal.HrRabCcBdEntitiesConection, and Code First is blocked by OnModelCreating.
 */
namespace CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using CL.CyvaVio.HyperRenta.CrossCutting;

    public class HrRabCcBdEntities : DbContext
    {
        public HrRabCcBdEntities() : base("name=HrRabCcBdEntities")
        {
            // Read on every construction, so each new context uses the current VarGlobal value.
            base.Database.Connection.ConnectionString = VarGlobal.HrRabCcBdEntitiesConection;
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Thrown only if EF falls back to Code First, meaning the connection string carries no
            // mapping metadata.
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<ShrT_AnexoSii> ShrT_AnexoSii { get; set; }
        public virtual DbSet<ShrT_EstructuraAnexoSii> ShrT_EstructuraAnexoSii { get; set; }
        public virtual DbSet<ShrT_Indicador> ShrT_Indicador { get; set; }
        public virtual DbSet<ShrT_Moneda> ShrT_Moneda { get; set; }
        public virtual DbSet<ShrT_OperacionExterior> ShrT_OperacionExterior { get; set; }
        public virtual DbSet<ShrT_Pais> ShrT_Pais { get; set; }
        public virtual DbSet<ShrT_Persona> ShrT_Persona { get; set; }
        public virtual DbSet<ShrT_RelacionDj> ShrT_RelacionDj { get; set; }
    }
}
