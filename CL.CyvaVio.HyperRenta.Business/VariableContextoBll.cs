/*
 * Static pass-through to the data layer for context variables and rates. Saving and reading a
 * context variable go to VariableContextoDal, optionally for the previous year, and rates come
 * from TasaDal; this class keeps no state.
 */
using System.Collections.Generic;

using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Data.MotorCalculo;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class VariableContextoBll
    {
        public static void GuardarVariableContexto(VarContextoDto dto)
        {
            VariableContextoDal.GuardarVariableContexto(dto);
        }

        public static VarContextoDto ObtenerVariableContexto(int idVariable, bool anioAnterior = false)
        {
            return VariableContextoDal.ObtenerVariableContexto(idVariable, anioAnterior);
        }

        public static List<TasaDto> ObtieneTasa()
        {
            return TasaDal.ObtieneTasa();
        }
    }
}
