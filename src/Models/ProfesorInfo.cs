/*
 * Ties a teacher record to a Persona through IdPersona and holds nothing else.
 */
using System.ComponentModel.DataAnnotations;

namespace myEduSis.Models
{
    public class ProfesorInfo
    {
        [Key]
        [Required]
        public int Id { get; set; }

        [Required]
        public int IdPersona { get; set; }
    }

}
