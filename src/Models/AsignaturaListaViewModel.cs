/*
 * Flat list row joining a subject-career link's ids, year, order, active flag and period with the
 * names of its career, period, subject and format. The names are nullable, while each id is a
 * plain int that reads as zero when unset.
 */
namespace myEduSis.Models
{
    public class AsignaturaListaViewModel
    {
        public int Id { get; set; }
        public int IdCarrera { get; set; }
        public string? CarreraNombre { get; set; }
        public int IdAsignatura { get; set; }
        public int AnioDictado { get; set; }
        public int Orden { get; set; }
        public bool Activo { get; set; }
        public int IdPeriodoCursado { get; set; }
        public string? PeriodoCursadoNombre { get; set; }
        public string? AsignaturaNombre { get; set; }
        public int IdFormato { get; set; }
        public string? FormatoNombre { get; set; }
    }

}
