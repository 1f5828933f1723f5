/*
 * Loads and saves ShrT_RentasAtribuidaTercero rows for the taxpayer in VarGlobal.IdContribuyente,
 * mapping them to and from RentasAtribuidasTercerosDto. Loading filters by that taxpayer, converts
 * the amounts with Convert.ToInt64 and sorts by Id. Saving runs updates, inserts and deletes
 * inside one serializable transaction and writes generated keys back into the caller's DTOs. Both
 * methods log through the "DAL" exception policy and rethrow as SelnoRixException.
 */
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Data
{
    public static class RentasAtribuidasTerceroDal
    {
        public static List<RentasAtribuidasTercerosDto> ObtenerRentasAtribuidasTercero()
        {
            try
            {
                List<RentasAtribuidasTercerosDto> listaDto = new List<RentasAtribuidasTercerosDto>();
                using (var conecction = new UnitOfWork())
                {
                    // VarGlobal.IdContribuyente must be set before the call, or the filter selects
                    // another taxpayer's rows or none.
                    var ratList = conecction.ShrT_RentasAtribuidaTercero.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente);
                    if (ratList.Any())
                    {
                        foreach (var rat in ratList)
                        {
                            var dto = new RentasAtribuidasTercerosDto();
                            dto.Id = rat.Rat_Id;
                            dto.IdContribuyente = rat.Cnt_Id;
                            dto.Nombre = rat.Rat_Nombre;
                            dto.Rut = rat.Rat_Rut;
                            dto.DvRut = rat.Rat_DvRut;
                            dto.TipoRegimen = rat.Rat_TipoRegimen;
                            dto.MontoRentaAtribuida = Convert.ToInt64(rat.Rat_MtoRtaAtrib);
                            dto.ConDerechoDevolucion = Convert.ToInt64(rat.Rat_MtoConDerDev);
                            dto.SinDerechoDevolucion = Convert.ToInt64(rat.Rat_MtoSinDerDev);
                            dto.CreditoIPE = Convert.ToInt64(rat.Rat_MtoCredIpe);
                            listaDto.Add(dto);
                        }
                    }
                    conecction.Save();
                }
                // With no matching rows the result is an empty list, not null.
                return listaDto.OrderBy(p => p.Id).ToList();
            }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                // The original exception is kept as the inner exception, so callers can still
                // inspect the cause.
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }

        public static List<RentasAtribuidasTercerosDto> GuardarRentasAtribuidasTercero(List<RentasAtribuidasTercerosDto> listDto, List<int> listaEliminados)
        {
            // Declared outside the try so the catch block can reach it for rollback.
            var transaction = default(System.Data.Entity.DbContextTransaction);
            try
            {
                // Serializable isolation keeps every update, insert and delete in this call
                // atomic.
                using (var conecction = new UnitOfWork())
                using (transaction = conecction.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                {
                    foreach (var dto in listDto)
                    {
                        // An Id of 0 marks a new row; any other Id must match an existing row, or
                        // editar is null and the next assignment throws, rolling back the whole
                        // save.
                        if (dto.Id != 0)
                        {
                            var editar = conecction.ShrT_RentasAtribuidaTercero.GetAll().Where(p => p.Rat_Id == dto.Id).SingleOrDefault();
                            editar.Rat_Nombre = dto.Nombre;
                            editar.Rat_Rut = dto.Rut;
                            editar.Rat_DvRut = dto.DvRut;
                            editar.Rat_TipoRegimen = dto.TipoRegimen;
                            // Each amount is read with .Value, so a null amount throws and aborts
                            // the save.
                            editar.Rat_MtoRtaAtrib = dto.MontoRentaAtribuida.Value;
                            editar.Rat_MtoConDerDev = dto.ConDerechoDevolucion.Value;
                            editar.Rat_MtoSinDerDev = dto.SinDerechoDevolucion.Value;
                            editar.Rat_MtoCredIpe = dto.CreditoIPE.Value;
                            conecction.Save();
                        }
                        else
                        {
                            var insertar = new ShrT_RentasAtribuidaTercero();
                            // New rows always get the current global taxpayer, not the DTO's
                            // IdContribuyente.
                            insertar.Cnt_Id = VarGlobal.IdContribuyente;
                            insertar.Rat_Nombre = dto.Nombre;
                            insertar.Rat_Rut = dto.Rut;
                            insertar.Rat_DvRut = dto.DvRut;
                            insertar.Rat_TipoRegimen = dto.TipoRegimen;
                            insertar.Rat_MtoRtaAtrib = dto.MontoRentaAtribuida.Value;
                            insertar.Rat_MtoConDerDev = dto.ConDerechoDevolucion.Value;
                            insertar.Rat_MtoSinDerDev = dto.SinDerechoDevolucion.Value;
                            insertar.Rat_MtoCredIpe = dto.CreditoIPE.Value;
                            conecction.ShrT_RentasAtribuidaTercero.Add(insertar);
                            // Save runs before Rat_Id is read so that the database-generated key
                            // is set on insertar.
                            conecction.Save();
                            // The DTO is changed in place, so the caller's own list also sees the
                            // new Id.
                            dto.Id = insertar.Rat_Id;
                        }

                    }
                    // An Id in listaEliminados with no matching row is skipped without error.
                    foreach (var idRat in listaEliminados)
                    {
                        IEnumerable<ShrT_RentasAtribuidaTercero> ratList = conecction.ShrT_RentasAtribuidaTercero.GetAll().Where(p => p.Rat_Id == idRat);
                        if (ratList.Any())
                        {
                            conecction.ShrT_RentasAtribuidaTercero.DeleteRange(ratList);
                            conecction.Save();
                        }
                    }
                    // Nothing is committed until every step above has succeeded.
                    transaction.Commit();
                }
                // Returns a new list, sorted by Id, holding the same DTO objects that were passed
                // in.
                return listDto.OrderBy(p => p.Id).ToList();
            }
            catch (Exception e)
            {
                // transaction stays null if BeginTransaction failed, so there is nothing to roll
                // back.
                if (transaction != null) transaction.RollbackSiPendiente();
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }
    }
}
