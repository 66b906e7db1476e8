/*
 * Display row with a subject id, an empty-by-default name and a year.
 */
namespace myEduSis.Models
{
    public class AsignaturaCarreraViewModel
    {
        public int Id { get; set; }
        public string Nombre { get; set; } = string.Empty;
        public int AnioCursado { get; set; }
    }

}
