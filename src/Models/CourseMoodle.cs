/*
 * Holds a Moodle course as its web service returns it, with lowercase names that match the
 * service's JSON fields. Local date fields and three lists of linked subject-career data are added
 * to it.
 */
using System.ComponentModel.DataAnnotations;

namespace myEduSis.Models
{
	public class CourseMoodle
	{
		public int id {  get; set; }
		public string fullname {  get; set; }
		public string shortname { get; set; }
		public string summary { get; set; }
		public string format {  get; set; }
		public int enrolledusercount { get; set; }
		public string idnumber { get; set; }
		public int visible { get; set; }
		public bool visibility { get; set; }
		public string courseimage { get; set; }
		public int? category { get; set; }
		public int? categoryid { get; set; }
		public double? progress { get; set; }
		public int? completed { get; set; }
		/// <summary>
		/// Moodle sends start and end dates as Unix timestamps in seconds; fechaDesde and
		/// fechaHasta are separate DateTime fields, and this class does not convert between them.
		/// </summary>
		public long? startdate { get; set; }
		public long? enddate { get; set; }

		public DateTime? fechaDesde { get; set; }

		public DateTime? fechaHasta { get; set; }

		/// <summary>
		/// The three lists start out empty rather than null, so callers can add to them directly.
		/// </summary>
		public List<AsignaturaCarrera> asignaturaCarreras { get; set; } = new List<AsignaturaCarrera>();

		public List<int> IdAsignaturasCarreras { get; set; } = new List<int>();

		public List<string> AsignaturasCarrerasText { get; set; } = new List<string>();

		
	}

}
