/*
 * A reason record with an id and required text, which InscripcionCarrera points to through
 * IdMotivoBaja.
 */
using System.ComponentModel.DataAnnotations;

namespace myEduSis.Models
{
    public class MotivoBaja
    {
        [Key]
        [Required]
        public int Id { get; set; }

        [Required]
        public string Detalle { get; set; }
    }

}
