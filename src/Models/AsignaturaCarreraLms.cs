/*
 * Maps a subject-career link, by its IdAsignaturaCarrera, to an IdLms value under its own key.
 */
using System.ComponentModel.DataAnnotations;

namespace myEduSis.Models
{
    public class AsignaturaCarreraLms
    {
        [Key]
        [Required]
        public int Id { get; set; }
        [Required]
        public int IdAsignaturaCarrera { get; set; }

        [Required]
        public int IdLms { get; set; }
    }

}
