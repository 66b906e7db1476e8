/*
 * Category entity with a required name, parent id and academic-period id, an optional description
 * and LMS id, and an active flag that defaults to false.
 */
using System.ComponentModel.DataAnnotations;

namespace myEduSis.Models
{
    public class Categoria
    {
        [Key]
        [Required]
        public int Id { get; set; }

        [Required]
        public string Nombre { get; set; }
        public string? Descripcion { get; set; }
        public int? IdLms { get; set; }
        public bool Activo { get; set; }

        /// <summary>
        /// Required on a non-nullable int always passes validation, so an unset parent is stored as
        /// 0.
        /// </summary>
        [Required]
        public int IdPadre { get; set; }
        [Required]
        public int IdPeriodoAcademico { get; set; }
    }
}
