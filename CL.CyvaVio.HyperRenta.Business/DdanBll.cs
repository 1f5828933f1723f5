/*
 * Reads, saves and deletes one DdanDto for a contributor by handing each call to DdanDal, with no
 * checks or changes of its own.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;


namespace CL.CyvaVio.HyperRenta.Business
{
    public static class DdanBll
    {

        /// <summary>
        /// idDdan is nullable and is passed on as given, so DdanDal alone decides what a null id
        /// means.
        /// </summary>
        public static DdanDto ObtenerDdan(int? idDdan, int idContrib)
        {
            DdanDto dto = DdanDal.ObtenerDdan(idDdan, idContrib);
            return dto;
        }

        /// <summary>
        /// The argument is replaced by whatever DdanDal.GuardarDdan returns, so callers should keep
        /// the returned object and not the one they passed in.
        /// </summary>
        public static DdanDto GuardarDdan(DdanDto dto)
        {
            dto = DdanDal.GuardarDdan(dto);
            return dto;
        }

        public static void EliminarDdan(int? idDdan, int idContrib)
        {
            DdanDal.EliminarDdan(idDdan, idContrib);

        }

    }
}
