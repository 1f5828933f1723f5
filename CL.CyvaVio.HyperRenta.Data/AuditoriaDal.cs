/*
 * Writes audit records and reads them back to decide whether the calculation engine must be
 * recalculated. GuardarAuditoria turns an AuditoriaDto into a ShrT_Auditoria row, stamped with the
 * current local time, and saves it. DebeReCalculoMotor compares two audit timestamps: the latest
 * change to the ParametrosRentaEmpl or ParametrosMenorCuantia settings, and the latest change to a
 * fixed set of general-parameter modules. Both methods open their own UnitOfWork and share no
 * state. Any failure goes through the "DAL" exception policy and is rethrown as SelnoRixException.
 */
using System;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;


namespace CL.CyvaVio.HyperRenta.Data
{
    public static class AuditoriaDal
    {
        /// <summary>
        /// Stores the codes from the DTO together with their text labels, so a saved row can be
        /// read without looking the codes up again. It returns the same DTO instance it was given,
        /// with Id filled in.
        /// </summary>
        public static AuditoriaDto GuardarAuditoria(AuditoriaDto dto)
        {
            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    // ConstantesAuditoria maps each module, functionality and action code to the
                    // label saved in the matching Glosa column.
                    var constantesAuditoria = new ConstantesAuditoria();
                    // Aud_Fecha takes the server's local clock and not a value from the DTO, and
                    // DebeReCalculoMotor orders rows by this column.
                    var entidad = new ShrT_Auditoria
                    {
                        Aud_TipoModulo = dto.TipoModulo,
                        Aud_TipoModuloGlosa = constantesAuditoria.TipoModuloGlosa(dto.TipoModulo),
                        Aud_TipoFuncionalidad = dto.TipoFuncionalidad,
                        Aud_TipoFuncionalidadGlosa = constantesAuditoria.TipoFuncionalidadGlosa(dto.TipoFuncionalidad),
                        Aud_NodoDescripcion = dto.NodoDescripcion,
                        Aud_TipoAccion = dto.TipoAccion,
                        Aud_TipoAccionGlosa = constantesAuditoria.TipoAccionGlosa(dto.TipoAccion),
                        Aud_IdUsuario = dto.IdUsuario,
                        Aud_Usuario = dto.Usuario,
                        Aud_Observacion = dto.Observacion,
                        Aud_Fecha = DateTime.Now
                    };
                    unitOfWork.ShrT_Auditoria.Add(entidad);
                    // Aud_Id is read only after Save, so any key set while saving is copied back
                    // into the DTO.
                    unitOfWork.Save();
                    dto.Id = entidad.Aud_Id;
                }
                return dto;
            }
            catch (Exception exception)
            {
                // The "DAL" policy handles the error first, then it is always rethrown wrapped in
                // SelnoRixException, so callers never get a partial result.
                ExceptionPolicy.HandleException(exception, "DAL");
                throw new SelnoRixException(exception.Message, exception, "DAL");
            }
        }
        /// <summary>
        /// Returns true when the engine should be recalculated: when no ParametrosRentaEmpl or
        /// ParametrosMenorCuantia record exists yet, or when a general-parameter change is strictly
        /// newer than the latest such record.
        /// </summary>
        public static bool DebeReCalculoMotor()
        {
            try
            {
                // The unit of work is disposed on every exit, including the early returns below.
                using (var unitOfWork = new UnitOfWork())
                {
                    // Takes the most recent audit row for either of the two functionalities, and
                    // its date is the reference point for the comparison.
                    var ultimoParametroMenorCuantia = unitOfWork.ShrT_Auditoria.GetAll().Where(p => p.Aud_TipoFuncionalidad == (int)TipoFuncionalidadAuditoria.ParametrosRentaEmpl || p.Aud_TipoFuncionalidad == (int)TipoFuncionalidadAuditoria.ParametrosMenorCuantia)
                                                                                  .OrderByDescending(p => p.Aud_Fecha)
                                                                                  .FirstOrDefault();

                    // This check must come first, because the later comparison reads
                    // ultimoParametroMenorCuantia.Aud_Fecha. With no reference record at all, the
                    // answer is always true, even if no general parameter was ever changed.
                    if (ultimoParametroMenorCuantia == null)
                        return true;

                    // Most modules count for any functionality, but CargaSimple counts only with
                    // MasivaComplementaria and ParametrizacionRenta only with
                    // UnidadTributariaMensual. For example, a general change at 10:05 against a
                    // reference at 10:00 gives true, while two rows stamped at the same 10:00 give
                    // false, because DateTime.Compare must be greater than zero.
                    var ultimoParametroGeneral = unitOfWork.ShrT_Auditoria.GetAll().Where(p => p.Aud_TipoModulo == (int)TipoModuloAuditoria.ParametrosGenerales ||
                                                                                               p.Aud_TipoModulo == (int)TipoModuloAuditoria.RetencionPorcentaje||
                                                                                               p.Aud_TipoModulo == (int)TipoModuloAuditoria.ParticipacionSociedades ||
                                                                                               p.Aud_TipoModulo == (int)TipoModuloAuditoria.Direccion ||
                                                                                               p.Aud_TipoModulo == (int)TipoModuloAuditoria.Honorario ||
                                                                                               p.Aud_TipoModulo == (int)TipoModuloAuditoria.DiasSubsidio ||
                                                                                               p.Aud_TipoModulo == (int)TipoModuloAuditoria.RemuneracionRetroactiva ||
                                                                                               p.Aud_TipoModulo == (int)TipoModuloAuditoria.Movilizacion ||
                                                                                               p.Aud_TipoModulo == (int)TipoModuloAuditoria.Colacion ||
                                                                                               (p.Aud_TipoModulo == (int)TipoModuloAuditoria.CargaSimple && p.Aud_TipoFuncionalidad == (int)TipoFuncionalidadAuditoria.MasivaComplementaria) ||
                                                                                               (p.Aud_TipoModulo == (int)TipoModuloAuditoria.ParametrizacionRenta && p.Aud_TipoFuncionalidad == (int)TipoFuncionalidadAuditoria.UnidadTributariaMensual) ||
                                                                                               p.Aud_TipoModulo == (int)TipoModuloAuditoria.UnidadTributariaAnual)
                                                                                   .OrderByDescending(p => p.Aud_Fecha)
                                                                                   .FirstOrDefault();

                    //Si no hay auditoría de los parámetros generales, no se debe recalcular el motor.
                    if (ultimoParametroGeneral == null)
                        return false;

                    //se compara las fechas, si la fecha del último parámetro general (ultimoParametroGeneral)
                    //es mayor a la fecha de la configuración de la menor cuantía, se recalcula el motor con el fin de utilizar los nuevos parámetros
                    return (DateTime.Compare(ultimoParametroGeneral.Aud_Fecha, ultimoParametroMenorCuantia.Aud_Fecha) > 0) ? true : false;
                }
            }
            catch (Exception exception)
            {
                // Failures take the same path as in GuardarAuditoria: handled by the "DAL" policy,
                // then rethrown as SelnoRixException.
                ExceptionPolicy.HandleException(exception, "DAL");
                throw new SelnoRixException(exception.Message, exception, "DAL");
            }
        }
    }
}
