/*
 * A named study period that career subjects and registration windows point to by id.
 */
using System.ComponentModel.DataAnnotations;

namespace myEduSis.Models
{
    public class PeriodoCursado
    {
        [Key]
        [Required]
        public int Id { get; set; }

        [Required]
        public string Nombre { get; set; }
    }

}
