/*
 * Maps one row of weekly report detail data to an Entity Framework entity through data annotations
 * alone, with no behaviour of its own. Twenty-three properties marked [Key] together form a single
 * composite key, ranked by Column Order from 0 to 22. The remaining properties are data columns
 * that are nullable or length-limited. Properties typed as date map to SQL date columns, so any
 * time of day is not kept in storage.
 */
namespace EntitiesInforme.SP
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// A row is identified only by all 23 key values taken together. A tracking context treats two
    /// rows that agree on every key column as one entity and returns the same instance for both.
    /// </summary>
    public class DetallesInformeSemanal
    {
        /// <summary>
        /// Column Order gives each key property its position in the composite key, and each
        /// position must be unique. Find and other key lookups take their values in this order, so
        /// renumbering a key changes what callers must pass. None means the database generates
        /// nothing here, so ID must be set before saving.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ID { get; set; }

        [Key]
        [Column(Order = 1)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int IdCodigoOS { get; set; }

        [Key]
        [Column(Order = 2)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int IdEstadoOperacion { get; set; }

        [Key]
        [Column(Order = 3)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int IdContrata { get; set; }

        [Key]
        [Column(Order = 4)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int IdCentro { get; set; }

        /// <summary>
        /// Because this key is stored as a date, two values from the same day with different times
        /// become equal once saved and read back.
        /// </summary>
        [Key]
        [Column(Order = 5, TypeName = "date")]
        public DateTime FechaGeneracion { get; set; }

        [Key]
        [Column(Order = 6, TypeName = "date")]
        public DateTime FechaInforme { get; set; }

        [Key]
        [Column(Order = 7)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int NumeroSemana { get; set; }

        /// <summary>
        /// Nullable ints map to nullable columns, so null means no value. Unset key ints, by
        /// contrast, stay at 0 and still count in the key.
        /// </summary>
        public int? NIS { get; set; }

        public int? EstadoCTTO { get; set; }

        [Column(TypeName = "date")]
        public DateTime? FechaAltaCTTO { get; set; }

        [Column(TypeName = "date")]
        public DateTime? FechaAltaSUM { get; set; }

        [Column(TypeName = "date")]
        public DateTime? FechaBajaCTTO { get; set; }

        [Column(TypeName = "date")]
        public DateTime? FechaBajaCTTOAnt { get; set; }

        /// <summary>
        /// StringLength caps the column at 10 characters. Entity Framework validation rejects a
        /// longer value on save rather than cutting it short.
        /// </summary>
        [StringLength(10)]
        public string Solicitud { get; set; }

        [StringLength(10)]
        public string Proceso { get; set; }

        public int? NIF { get; set; }

        [StringLength(10)]
        public string Tarifa { get; set; }

        [StringLength(255)]
        public string ComentarioGeneracion { get; set; }

        [StringLength(255)]
        public string DescripcionResolucion { get; set; }

        [Column(TypeName = "date")]
        public DateTime? FechaUCE { get; set; }

        [StringLength(250)]
        public string Actuaciones { get; set; }

        [StringLength(255)]
        public string Direccion { get; set; }

        public int? TipoSUM { get; set; }

        [StringLength(100)]
        public string EntSingular { get; set; }

        [StringLength(100)]
        public string EntColectiva { get; set; }

        [StringLength(100)]
        public string Municipio { get; set; }

        [StringLength(100)]
        public string Provincia { get; set; }

        public int? AreaEje { get; set; }

        [StringLength(50)]
        public string ICPInstalado { get; set; }

        [Column(TypeName = "date")]
        public DateTime? FechaInstalacionICP { get; set; }

        public int? Fases { get; set; }

        [StringLength(100)]
        public string IntensidadICP { get; set; }

        public int? CodigoResuelveOS { get; set; }

        [StringLength(20)]
        public string UsuarioGeneraOS { get; set; }

        /// <summary>
        /// Expr1 keeps its mapped name as it stands. Like every Expr property marked [Key], it
        /// takes part in identity exactly as the named keys do.
        /// </summary>
        [Key]
        [Column(Order = 8)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Expr1 { get; set; }

        [Key]
        [Column(Order = 9)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Codigo { get; set; }

        [StringLength(150)]
        public string Descripcion { get; set; }

        [Key]
        [Column(Order = 10)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int IdTipoOS { get; set; }

        [Key]
        [Column(Order = 11)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int IdSubtipoOS { get; set; }

        /// <summary>
        /// No precision is declared here, so the provider's default decimal mapping applies to this
        /// column.
        /// </summary>
        public decimal? LimiteDias { get; set; }

        [Key]
        [Column(Order = 12)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Expr2 { get; set; }

        /// <summary>
        /// A string used as a key maps to a non-nullable column, so Nombre must be set before
        /// saving. Its 150-character limit also bounds the key value.
        /// </summary>
        [Key]
        [Column(Order = 13)]
        [StringLength(150)]
        public string Nombre { get; set; }

        [StringLength(250)]
        public string Expr3 { get; set; }

        [Key]
        [Column(Order = 14)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Expr4 { get; set; }

        public int? Expr5 { get; set; }

        [Key]
        [Column(Order = 15)]
        [StringLength(150)]
        public string Expr6 { get; set; }

        [StringLength(250)]
        public string Expr7 { get; set; }

        [Key]
        [Column(Order = 16)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Expr8 { get; set; }

        [Key]
        [Column(Order = 17)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Expr9 { get; set; }

        [Key]
        [Column(Order = 18)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Expr10 { get; set; }

        [StringLength(50)]
        public string Expr11 { get; set; }

        [StringLength(250)]
        public string Expr12 { get; set; }

        [Key]
        [Column(Order = 19)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Expr13 { get; set; }

        [Key]
        [Column(Order = 20)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Expr14 { get; set; }

        [StringLength(50)]
        public string Expr15 { get; set; }

        [StringLength(250)]
        public string Expr16 { get; set; }

        [Key]
        [Column(Order = 21)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Expr17 { get; set; }

        /// <summary>
        /// Order 22 is the last key position, so a new key property would need the next free
        /// number.
        /// </summary>
        [Key]
        [Column(Order = 22)]
        [StringLength(10)]
        public string Expr18 { get; set; }

        /// <summary>
        /// Expr19 is an ordinary data column and not part of the key, so changing it never alters
        /// which entity a row matches.
        /// </summary>
        [StringLength(150)]
        public string Expr19 { get; set; }
    }
}
