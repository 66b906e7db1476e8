/*
 * The person data behind students and users: names, document, birth date, contact details and
 * address. Nombre, Apellido, Documento and Email are required, so the form fails validation
 * without them. Documento and Email are also the values a new person is checked against for
 * duplicates. The catalog ids are optional and point to the seeded document types, marital
 * statuses and provinces.
 */
using System.ComponentModel.DataAnnotations;

namespace myEduSis.Models
{
    public class Persona
    {
        [Key]
        [Required]
        public int Id { get; set; }

        [Required]
        public string Nombre { get; set; }

        [Required]
        public string Apellido { get; set; }

        public int? IdTipoDocumento { get; set; }

        [Required]
        public string Documento { get; set; }

        public string? Cuit { get; set; }

        [DisplayFormat(DataFormatString = "{0:dd/MM/yyyy}", ApplyFormatInEditMode = true)]
        public DateTime? FechaNacimiento { get; set; }

        public int? IdEstadoCivil { get; set; }

        [Required]
        public string Email { get; set; }

        public int? IdProvincia { get; set; }
        public string? Localidad { get; set; }
        public string? Departamento { get; set; }
        public string? Domicilio { get; set; }
        public string? DomicilioActual { get; set; }
        public string? Telefono { get; set; }
        public string? Celular { get; set; }
    }

}
