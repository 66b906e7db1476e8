/*
 * Holds a student's record beside their Persona: admission and graduation dates, flags for each
 * submitted document, secondary-school averages, health data and an emergency phone. It is also
 * the form's model. It carries the person to edit and the checked career ids, which are not stored
 * with it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace myEduSis.Models
{
    public class EstudianteInfo
    {
        [Key]
        [Required]
        public int EstudianteInfoId { get; set; }

        /// <summary>
        /// Zero marks a student not yet saved; the controller uses it to choose between creating
        /// and updating.
        /// </summary>
        [Required]
        public int PersonaId { get; set; }

        [ForeignKey("PersonaId")]
        public virtual Persona Persona { get; set; }

        public string? LibroMatriz { get; set; }

        /// <summary>
        /// Dates render and edit as day/month/year, which is the form the es-AR culture parses on
        /// post.
        /// </summary>
        [DisplayFormat(DataFormatString = "{0:dd/MM/yyyy}", ApplyFormatInEditMode = true)]
        public DateTime? fechaIngreso { get; set; }

        [DisplayFormat(DataFormatString = "{0:dd/MM/yyyy}", ApplyFormatInEditMode = true)]
        public DateTime? FechaEgreso { get; set; }

        public bool fotocopiaDni { get; set; }
        public bool PartidaNacimiento { get; set; }
        public bool AnaliticoSecundario { get; set; }
        public bool CertificadoAntecedentes { get; set; }
        public bool CertificadoSalud { get; set; }
        public bool Becado { get; set; }

        public decimal? PromedioSinAplazo { get; set; }
        public decimal? PromedioConAplazo { get; set; }
        public decimal? PromedioUltimoSecundario { get; set; }
        public string? TituloSecundario { get; set; }
        public string? ColegioSecundario { get; set; }
        public string? Observaciones { get; set; }

        public string? GrupoSanguineo { get; set; }
        public string? Factor { get; set; }
        public string? Alergias { get; set; }
        public string? OtrasEnfermedades { get; set; }
        public string? TelEmergencia { get; set; }

        /// <summary>
        /// Not a column. It is filled from active enrolments when the form loads and read on save
        /// to add or drop enrolments.
        /// </summary>
        [NotMapped]
        public List<int> IdCarreras { get; set; } = new List<int>();
    }

}
