/*
 * Static pass-through methods that send reads, deletions by id and saves of Saldo14TransitorioDto
 * lists straight to Saldo14TransitorioDal. They add no checks, state or required call order of
 * their own.
 */
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class Saldo14TransitorioBll
    {
        public static List<Saldo14TransitorioDto> ObtenerSaldo14TransitorioDto()
        {
            return Saldo14TransitorioDal.ObtenerSaldo14Transitorio();
        }

        public static void EliminarSaldo14TransitorioDto(int id)
        {
            Saldo14TransitorioDal.EliminarSaldo14Transitorio(id);
        }

        /// <summary>
        /// regimen and idContrib go to the data layer unchanged, together with the list.
        /// </summary>
        public static void GuardarSaldo14TransitorioDto(List<Saldo14TransitorioDto> ent, string regimen, int idContrib)
        {
            Saldo14TransitorioDal.GuardarSaldo14Transitorio(ent, regimen, idContrib);
        }
    }
}
