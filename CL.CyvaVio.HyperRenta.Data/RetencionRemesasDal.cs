/*
 * Builds one RetencionIARegARemesaDto for each row of ShrT_SocioAccionista, reading through a
 * single UnitOfWork opened for the call. The rows are only counted: every DTO gets the same fixed
 * name, RUT and amounts, none of them taken from the row. Failures pass through the "DAL"
 * exception policy and are rethrown as SelnoRixException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data.Modelo;

namespace CL.CyvaVio.HyperRenta.Data
{
    public static class RetencionRemesasDal
    {
        public static List<RetencionIARegARemesaDto> ObtenerRetencionSobreRemesas()
        {
            try
            {
                var list = new List<RetencionIARegARemesaDto>();

                using (var unit = new UnitOfWork())
                {
                    var retenciones = unit.ShrT_SocioAccionista.GetAll();

                    // With no shareholder rows the loop is skipped and an empty list, not null, is
                    // returned.
                    if (retenciones.Any())
                    { 
                        foreach (var retencion in retenciones)
                        {
                            // A new DTO is created on each pass, so the list holds separate
                            // objects with equal values; three rows give three such entries.
                            var retencionDto = new RetencionIARegARemesaDto();
                            
                            //se reemplaza la consulta productiva por una consulta simple
                            //para ser utilizada mientras se levantan los servicios 
                            //de obtencion de datos
                            retencionDto.Nombre ="Usuario Ejemplo";
                            retencionDto.Rut = 26462759;
                            retencionDto.DvRut ="1";
                            retencionDto.ConCredito01 = 1;
                            retencionDto.ConCredito31 = 1;
                            retencionDto.ConCreditoIDPCVoluntario = 1;
                            retencionDto.SinCredito = 1;
                            retencionDto.Acum01SinDev = 1;
                            retencionDto.Acum01ConDev =1;
                            retencionDto.Acum31ConDev = 1;
                            retencionDto.Acum31SinDev =1;
                            retencionDto.Acum31CreditoIPE = 1;
                            retencionDto.BaseImpIA = 1;
                            retencionDto.TasaRetencion = 1;
                            retencionDto.CreditosIDPCoIPE = 1;
                            retencionDto.RetencionAnualIA = 1;

                            
                            list.Add(retencionDto);
                        }
                    }


                    unit.Save();
                }

                // ToList hands back a new list holding the same DTO references.
                return list.ToList();
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
    }
}
