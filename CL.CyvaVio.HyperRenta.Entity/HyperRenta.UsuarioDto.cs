/*
 * Plain data holder for one user account with ids, type, name parts, login and password text,
 * email, state, security question and answer, creation and last-change timestamps, and a session
 * id; it has no behavior.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
	using System;

	public class UsuarioDto
	{
		public int UsrIdUsuario { get; set; }
		public int UsrIdTipo { get; set; }
		public int IdAdmUsuario { get; set; }
		public string UsrRutStr { get; set; }
		public string UsrNombre { get; set; }
		public string UsrPaterno { get; set; }
		public string UsrMaterno { get; set; }
		public string UsrLogin { get; set; }
		public string UsrClave { get; set; }
		public string UsrCorreo { get; set; }
		public DateTime UsrFechaCreacion { get; set; }
		public int UsrEstado { get; set; }
		public string UsrPregunta { get; set; }
		public string UsrRespuesta { get; set; }
		public DateTime UsrFechaUltModificacion { get; set; }
		public int UsrIdSesion { get; set; }
	}
}
