/*
 * A registration window for one career and one study period, open between FechaHoraInicio and
 * FechaHoraFin. That career's subjects of that period are offered only while the window is open.
 */
using System.ComponentModel.DataAnnotations;

namespace myEduSis.Models
{
    public class MatriculacionPeriodo
    {
        [Key]
        [Required]
        public int Id { get; set; }

        [Required]
        public int IdCarrera { get; set; }

        [Required]
        public int IdPeriodoCursado { get; set; }

        [Required]
        public DateTime FechaHoraInicio { get; set; }

        [Required]
        public DateTime FechaHoraFin { get; set; }

        public bool Automatriculacion { get; set; }
    }

}
