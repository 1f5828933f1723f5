/*
 * Turns the taxpayer's regime string into regime-specific node, structure and rate numbers, and
 * holds the fixed codes, factors and report texts that the rest of the program reads. A regime
 * string, one of the ContribRegimen constants, chooses which of four parallel enums a member name
 * is parsed in. One logical node name therefore gives a different number in each regime, or 0
 * where that regime lacks it. Most lookups fall back to VarGlobal.TipoRegimenContribuyente, so
 * their answer depends on that shared value at the moment of the call. ConstantesAuditoria
 * separately builds, per instance, key-to-text lists of ParVal pairs for audit modules,
 * functionalities and actions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Util
{
    /// <summary>
    /// Holder of the regime code lists, fixed rates, report texts and lookups that turn the
    /// taxpayer's regime ("14 A", "14 D3", "14 D8", "14 G") into node and structure numbers.
    /// </summary>
    namespace DrareNor
    {
        /// <summary>
        /// Has only static members and nested types, so nothing here depends on an instance. The
        /// regime lookups compare the caller's string to the ContribRegimen constants with
        /// string.Equals, which is ordinal and case-sensitive. Text such as "14 a" or "14A"
        /// therefore falls through to the 0 result. GetNodoCalculo is the exception: it upper-cases
        /// its input first. Static string fields that embed VarGlobal years are computed once, when
        /// the type initializes.
        /// </summary>
        public class Constantes
        {
            /// <summary>
            /// ArbolAnexo14A, ArbolAnexo14D3, ArbolAnexo14D8 and ArbolAnexo14G declare the same
            /// names with the same values. GetNodosArbolPorNombre parses a name in all four enums,
            /// so "Rai" yields [5, 5, 5, 5] and an unknown name yields an empty array. If a value
            /// is edited in only one copy, those four entries stop agreeing.
            /// </summary>
            public enum ArbolAnexo14A
            {
                Rai=5,
                Ddan=6,
                RexRtaImpGlbCom=8,
                RexIngNoReta=10,
                RexOtraRtaPerc=12,
                RexRtaRap=13,
                RexRtaGenAfectadas=14,
                SacNsrSinDrDev=18,
                SacNsrConDrDev=19,
                SacSrSinDrDev=21,
                SacSrConDrDev=22,
                SacCredTotalAnnioAct=23,
                SacConDrDev=25,
                SacSinDrDev=26,
                SacCredTotalAnnioAnt=27,
                SaldoTotalStut=28,
                CredImpTasaArt21=50,
                RetDivNoImp=51,
                RexRentasExcesoDistrD=52,
                RexRentasG31121983=53,
                RexRenCapPopu=54,
                SacRegBNoRes2020SinDev=56,
                SacRegBNoRes2020ConDev=57
            }
            /// <summary>
            /// Same members and numbers as ArbolAnexo14A. Keep this copy in step with the others,
            /// because GetNodosArbolPorNombre reads every copy.
            /// </summary>
            public enum ArbolAnexo14D3
            {
                Rai=5,
                Ddan=6,
                RexRtaImpGlbCom=8,
				RexIngNoReta = 10,
                RexOtraRtaPerc=12,
                RexRtaRap=13,
                RexRtaGenAfectadas=14,
                SacNsrSinDrDev=18,
                SacNsrConDrDev=19,
                SacSrSinDrDev=21,
                SacSrConDrDev=22,
                SacCredTotalAnnioAct=23,
                SacConDrDev=25,
                SacSinDrDev=26,
                SacCredTotalAnnioAnt=27,
                SaldoTotalStut=28,
                CredImpTasaArt21=50,
                RetDivNoImp=51,
                RexRentasExcesoDistrD=52,
                RexRentasG31121983=53,
                RexRenCapPopu=54,
                SacRegBNoRes2020SinDev=56,
                SacRegBNoRes2020ConDev=57
            }
            /// <summary>
            /// Third identical copy of the ArbolAnexo members. Its values must match ArbolAnexo14A
            /// for the per-regime results of GetNodosArbolPorNombre to be equal.
            /// </summary>
            public enum ArbolAnexo14D8
            {
                 Rai=5,
                Ddan=6,
                RexRtaImpGlbCom=8,
                RexIngNoReta=10,
                RexOtraRtaPerc=12,
                RexRtaRap=13,
                RexRtaGenAfectadas=14,
                SacNsrSinDrDev=18,
                SacNsrConDrDev=19,
                SacSrSinDrDev=21,
                SacSrConDrDev=22,
                SacCredTotalAnnioAct=23,
                SacConDrDev=25,
                SacSinDrDev=26,
                SacCredTotalAnnioAnt=27,
                SaldoTotalStut=28,
                CredImpTasaArt21=50,
                RetDivNoImp=51,

                RexRentasExcesoDistrD=52,
                RexRentasG31121983=53,
                RexRenCapPopu=54,
                SacRegBNoRes2020SinDev=56,
                SacRegBNoRes2020ConDev=57
            }
            /// <summary>
            /// Fourth identical copy of the ArbolAnexo members. GetNodosArbolPorNombre places its
            /// value last in the array it returns.
            /// </summary>
            public enum ArbolAnexo14G 
            {
                Rai=5,
                Ddan=6,
                RexRtaImpGlbCom=8,
                RexIngNoReta=10,
				RexOtraRtaPerc = 12,
                RexRtaRap=13,
                RexRtaGenAfectadas=14,
                SacNsrSinDrDev=18,
                SacNsrConDrDev=19,
                SacSrSinDrDev=21,
                SacSrConDrDev=22,
                SacCredTotalAnnioAct=23,
                SacConDrDev=25,
                SacSinDrDev=26,
                SacCredTotalAnnioAnt=27,
                SaldoTotalStut=28,
                CredImpTasaArt21=50,
                RetDivNoImp=51,
                RexRentasExcesoDistrD=52,
                RexRentasG31121983=53,
                RexRenCapPopu=54,
                SacRegBNoRes2020SinDev=56,
                SacRegBNoRes2020ConDev=57
            }
            /// <summary>
            /// Numbered from 1 with no gap up to 5. The default value 0 therefore names no member,
            /// and a zero read from elsewhere casts without error to an undefined value.
            /// </summary>
            public enum ColumnaOrigenRex
            {
                ExentoGc = 1,
                Inr = 2,
                OtrasRentas = 3,
                RentasRap = 4,
                RtaIsFut = 5
            }
            /// <summary>
            /// Values run from 1 to 8 in declaration order. Casting an int outside that range
            /// succeeds but gives an unnamed value, which Enum.IsDefined reports as false.
            /// </summary>
            public enum ColumnaOrigenSac
            {
                TasaCreditoVigente = 1,
                TasaEfectiva = 2,
                TasaIpe = 3,
                Acum01SinDerechoDev = 4,
                Acum01ConDerechoDev = 5,
                Acum31ConDerechoDev = 6,
                Acum31SinDerechoDev = 7,
                CreditoTotalDisponible = 8
            }
            /// <summary>
            /// These are the node numbers of the 14 A tree. GetNodoCorrectoSegunTipoRegimen maps
            /// one of these numbers back to its member name, then parses that name in the current
            /// regime's enum. Renaming a member here therefore breaks the match with the member of
            /// the same name in NodoRli14D3, NodoRli14D8 or NodoRli14G. The values are not in
            /// declaration order: AgregadosPagados is 3, while RentaLiquidaImponible, declared much
            /// further down, is 1.
            /// </summary>
            public enum NodoRli14A
            {
                ImpuestoTerritorial = 15,
                ImpuestoUnicoUtilAfeRec = 25,
                Donaciones = 28,
                AgregadosPagados = 3,
                AgregadosAdeudados = 44,
                DedPercibidas = 78,
                DedDevengadas = 94,
                Desagregados = 108,
                AgaImpuestos = 45,
                AgaImpPriCat = 47,
                AgaImpTerritorial =48,
                AgaImpOtros  =49,
                AgaImpUnico  =50,
                AgaImpPatMineras =51,
                AgaImpProvCatVol =290,
                ProvVarias  =52,
                PvIntReaMult =53,
                PvReaIntDifCambio =54,
                PvPerdidasSufridasNeg =55,
                PvSueldosHijosSol =56,
                PvIndemAnnioServ =59,
                PvOtrasRemNoAcep =61,
                PvInteresesRechazadosGasto = 291,
                PvGratificacionesParticipacionesVol=292 ,
                PvGastosAutomovil =62,
                PvOtrosNoAutFlujFut =63,
                PartPerAfecContaCompleta =80,
                PartContabSimplificada=84,
                DepreciacionFinanciera=74,
                RentasExentasCatGlobal=88,
                DepreciacionNormal=106,
                DepreciacionAcelerada=107,
                DedUtilidadesReinv=128,
                ReversoBeneficio=129,
                PerdidaTribArrastre=97,
                PpuaResul=289,
                PpuaDeduc=103,
                ProvAnioAnteriorPagAnio=110,
                PaReaIntDifCambio=300,
                PaPerdidasSufridasNeg=301,
                PaSueldosHijosSol=302,
                PaIndemAnnioServ=303,
                PaOtrasRemNoAcep=304,
                PaInteresesRechazadosGasto=307,
                PaGratificacionesParticipacionesVol=308,
                PaGastosAutomovil=305,
                PaOtrosNoAutFlujFut=306,
              
                Franquicia14ter =127,
                BaseAfectaIDPCVol =130,
                ResBalance=288,
                BaseAfectaIdpcVolAnioAnt =312,
                CredImpPagExtranjero =313,
                CredIDPCRetirosDividendos =314,
                CredIgcIaRetDiv =316,
                CredIDPCPermanentesPasivas=317,
                CredIDPCMarcasAsesorias=318,
                RentasZonasExtremasRegPref =324,
                RentasExentasNavarino=325,
                RentasExentasTierraFuego=326,
                RentasExentasTocopilla=327,
                RentasExentasOtrasIGCIA=328,
                DonacionesRebajaAceptGto =343,
                DonacionesArt21 =112,
                CorrMonetariaCapitalPropio =377,
                CorrMonetariaActivosNoMonetarios =379,
                DedVarCorrMonCapitalPropioInicial =385,
                DedVarCorrMonAumentosCapPropio =387,
                DedVarCorrMonPasivosNoMonetarios =389,
                InteresesReajustesyMultasFiscales=13,
                ImpuestoPrimeraCategoria=14,
                OtrosImpuestos =17,
                ImpuestoUnico40 =18,
                PatentesMineras =19,
                IDPC2020anteriordepureREX=763,
                DepreciacionIntantanea=756,
                Ingresodiferidocambioregimen=764,
                /// <summary>
                /// The 14 A node 1 shares its number with CalculosNodosRli14A.N_0_0_0. The 14 G
                /// equivalent, 1101, likewise equals CalculosNodosRli14G.N_0_0_0.
                /// </summary>
                RentaLiquidaImponible=1,
                GastosRechazadosNoAfectosNA =12,
                GastosImputablesIngresosNoRentaREXINR=23,
                GastosImputablesIngresosExentosREXEX =26,
                REXINRPROPIOS =89,
                REXEXPROPIOS =92,
                ImputacionesALaPerdida=770,
                DividendosORetirosAfectosAbsorbidosPorLaPT=771,
                IncrementoPorCreditoAbsorbidoPorPT=772,
                IsfutPagadoDurante2020=759,
                GastosfinancierosSFUT=760,
                GtosimputablesingresosNORenta = 24,
                GtosimputablesingresosExentos = 27

               
            }
            /// <summary>
            /// Declares far fewer names than NodoRli14A. A 14 A name that is absent here, such as
            /// ImpuestoTerritorial, makes Enum.Parse throw inside GetNodo, which then returns 0.
            /// Names such as BaseImponible also exist in NodoRli14D8, so
            /// GetNodosPorNombre("BaseImponible") returns [801, 901]. The values are not sorted:
            /// PerdidaDelAnioAnterior, 888, comes after 891.
            /// </summary>
            public enum NodoRli14D3
            {
                BaseImponible = 801,
                TotalIngresos = 802,
                ReajustePPM = 824,
                IngresoDiferidoIncrementadoImputadoEnElAno_Ley21210 = 835,
                EgresosPagados = 842,
                GastosAfectosAlInciso1DelArt21LIR = 861,
                GastosAfectosAlInciso3DelArt21LIR = 862,
                GastosRechazadosPagadosNoGravadosConArt21LIR = 863,
                AgregadoPorGastosRechazadosPagados = 870,
                CreditosIncobrablesPorIngresosQueYaSeReconocieronSobreBaseDevengada = 877,
                AjustesEnElAnoPorCambioDeRegimen = 880,
                GastosAdeudadosAsociadosAIngresosDevengadosConEmpresasRelacionadasDelRegimen14A = 887,
                IngresosExentosDeIDPC = 889,
				IngresosNoRentas = 890,
                OtrasDeduccionesALaRLI = 891,
                PerdidaDelAnioAnterior = 888,
                FranquiciaLetraE_Art14LIR = 892,
                DeduccionPorPagoIDPCVoluntarioEnAnosAnteriores = 893,
                DividendosretirospercibidosafectosIGCabsorbenPT = 998,
				TotalEgresos = 841,
				AjustesLetraambosLIR = 996,
				IncrementoIDPCmontospercibidosafectosIGCabsorbenPT = 999,		
				GastoPerdidaTributariaCambioRegimen = 988,
                CreditoTotalDisponiblePorIPE = 839,
                Pago30PorcientoIsfut = 868,
                Pago30PorcientoIsfutMirror = 875,
                GastosAceptadosPorDonaciones = 993
            }
            /// <summary>
            /// Numbers of the 14 D8 structure. Apart from the four zero members below, they range
            /// from 901 to 1006, so they do not overlap the NodoRli14D3 range.
            /// </summary>
            public enum NodoRli14D8
            {
                BaseImponible = 901,
                RetirosoDividendosRecibidosDesdeOtrasEmpresasAcogidasAlRegimen14A_14B_14D3 = 914,
                MontoLiquidoRecibido = 915,
                IncrementoPorCreditoIDPC = 916,
                IncrementoPorCreditoIPE = 917,
                ReajustePPM = 928,
				IngresoDiferidoIncrementadoImputadoEnElAno_Ley21210 = 939,
				IngresoDiferidoIncrementadoImputadoEnElAno_TransTri = 941,
                PerdidaDelAnioAnterior = 981,
                GastoPerdidaTributariaCambioRegimen = 1006,
                /// <summary>
                /// These four members all hold 0, which is also what GetNodo returns for a name it
                /// cannot parse, so a caller cannot tell an unmapped node from an unknown one.
                /// Enum.GetName or ToString on 0 may return any of the four names.
                /// GetNodosPorNombre("CredIDPCRetirosDividendos") returns [314, 0, 1179] from the
                /// 14 A, 14 D8 and 14 G enums.
                /// </summary>
                CredIDPCRetirosDividendos = 0,
                CredIgcIaRetDiv = 0,
                CredIDPCPermanentesPasivas = 0,
                CredIDPCMarcasAsesorias = 0,
                CreditoTotalDisponiblePorIPE = 945,
                GastosPagadosQueNoCumplenLosRequisitosDelArt31LIR = 967,
				GastosPagadosQueNoCumplenLosRequisitosDelArt31LIR_Mirror = 969
            }            
            /// <summary>
            /// Uses the NodoRli14A member names with 14 G node numbers, so
            /// GetNodoCorrectoSegunTipoRegimen can carry a 14 A node across regimes. For example,
            /// ImpuestoTerritorial (15) becomes 1113. Members set to 0 have no 14 G node: carrying
            /// PvSueldosHijosSol (56) across gives 0, the same result as a failed lookup.
            /// </summary>
            public enum NodoRli14G
            {
                ImpuestoTerritorial = 1113,
                ImpuestoUnicoUtilAfeRec = 1122,
                Donaciones = 1125,
                AgregadosPagados = 1105,
                AgregadosAdeudados = 1144,
                DedPercibidas = 1181,
                DedDevengadas = 1192,
                Desagregados = 1236,
                AgaImpuestos = 1145,
                AgaImpPriCat = 1146,
                AgaImpTerritorial =1147,
                AgaImpOtros  =1148,
                AgaImpUnico  =1149,
                AgaImpPatMineras =1150,
                /// <summary>
                /// A zero here is read back unchanged by GetNodo. Code that tests the result for 0
                /// treats this member as missing for 14 G.
                /// </summary>
                AgaImpProvCatVol =0,
                ProvVarias  =1151,
                PvIntReaMult =1152,
                PvReaIntDifCambio =1153,
                PvPerdidasSufridasNeg =1154,
                PvSueldosHijosSol =0,
                PvIndemAnnioServ =1155,
                PvOtrasRemNoAcep =1156,
                PvInteresesRechazadosGasto = 1159,
                PvGratificacionesParticipacionesVol=1160 ,
                PvGastosAutomovil=1157,
                PvOtrosNoAutFlujFut =1158,
                PartPerAfecContaCompleta =1183,
                PartContabSimplificada=1184,
                DepreciacionFinanciera=1177,
                RentasExentasCatGlobal=1187,
                DepreciacionNormal=1209,
                DepreciacionAcelerada=1210,
                DedUtilidadesReinv=0,
                ReversoBeneficio=0,
                PerdidaTribArrastre=1197,
                PpuaResul=1104,
                PpuaDeduc=1202,
                ProvAnioAnteriorPagAnio=1240,
                PaReaIntDifCambio=1241,
                PaPerdidasSufridasNeg=0,
                PaSueldosHijosSol=0,
                PaIndemAnnioServ=0,
                PaOtrasRemNoAcep=0 ,
                PaInteresesRechazadosGasto=0 ,
                PaGratificacionesParticipacionesVol=0,
                PaGastosAutomovil=0 ,
                PaOtrosNoAutFlujFut=1242,
                Franquicia14ter =0,
                BaseAfectaIDPCVol =0,
                ResBalance=1103,
                BaseAfectaIdpcVolAnioAnt =0,
                CredImpPagExtranjero =1178,
                CredIDPCRetirosDividendos =1179,
                CredIgcIaRetDiv =1180,
                CredIDPCPermanentesPasivas=0,
                CredIDPCMarcasAsesorias=0,
                RentasZonasExtremasRegPref =1212,
                RentasExentasNavarino=1213,
                RentasExentasTierraFuego=1214,
                RentasExentasTocopilla=1215,
                RentasExentasOtrasIGCIA=1216,
                DonacionesRebajaAceptGto =1217,
                DonacionesArt21 =1243,
                CorrMonetariaCapitalPropio =1172,
                CorrMonetariaActivosNoMonetarios =1173,
                DedVarCorrMonCapitalPropioInicial =1205,
                DedVarCorrMonAumentosCapPropio =1206,
                DedVarCorrMonPasivosNoMonetarios =1207,
                InteresesReajustesyMultasFiscales=1111,
                ImpuestoPrimeraCategoria=1112,
                OtrosImpuestos =1110,
                ImpuestoUnico40 =1115,
                PatentesMineras =1116,
                IDPC2020anteriordepureREX=0,
                DepreciacionIntantanea=1211,
                Ingresodiferidocambioregimen=0,
                RentaLiquidaImponible=1101,
                GastosRechazadosNoAfectosNA =1109,
                GastosImputablesIngresosNoRentaREXINR=1120,
                GastosImputablesIngresosExentosREXEX =1123,
                REXINRPROPIOS =1188,
                REXEXPROPIOS =1190,
                ImputacionesALaPerdida=1257,
                DividendosORetirosAfectosAbsorbidosPorLaPT=1258,
                IncrementoPorCreditoAbsorbidoPorPT=1259,
                IsfutPagadoDurante2020=0,
                GastosfinancierosSFUT=0,
                GtosimputablesingresosNORenta = 1121,
                GtosimputablesingresosExentos = 1124               
            }
            /// <summary>
            /// Each nonzero value here (21, 22, 24, 25, 27, 28, 31, 32) is also a
            /// MapeoNodoPercepcion value. A cast between the two enums therefore always lands on a
            /// declared number. SinPropuesta, 0, has no counterpart there and is the enum's
            /// default.
            /// </summary>
            public enum ConfigPercepciones
            {
                SinPropuesta = 0,
                /*Sin*/ ConCredSinResSinDerDev = 21,
                /*Sin*/ ConCredSinResConDerDev = 22,
                /*Con*/ ConCredConResConDerDev = 27,
                /*Con*/ ConCredConResSinDerDev = 28,

                ConCredConDerDev = 31,
                ConCredSinDerDev = 32,
                /*Sin*/ ConCredSinResSinDerDevAct = 24,
                /*Sin*/ ConCredSinResConDerDevAct = 25
            }
            /// <summary>
            /// Numbers 1, 2, 7, 8, 14, 18 to 20, 23, 26, 30, 34, 35 and 38 are skipped. The member
            /// order follows the numbers, from 3 up to DevCapital at 42.
            /// </summary>
            public enum MapeoNodoPercepcion
            {
                AfecCredAnio = 3,
                AfecCredAnioAnt = 4,
                AfecIdpcVol = 5,
                AfecSinCred = 6,
                IngRtaAtribRap = 9,
                IngRtaPerc = 10,
                ExeDisDespro = 11,
                IngRtaAtribIsfut = 12,
                Ren1983AfecISFUT = 13, //DC-txt-66 al 71%
                RenExeIGC = 15,
                RtaEx = 16,
                IngNoRta = 17,
                SacNsrSinDev = 21,
                SacNsrConDev = 22,
                NoSujetoSDDev = 24,
                NoSujetoCDDev = 25,
                SacSrSinDev = 27,
                SacSrConDev = 28,
                SacCredIpe = 29,
                SacAnioAntSinDev = 31,
                SacAnioAntConDev = 32,
                SacAnioAntCredIpe = 33,
                CredRX2017SujetoSDDev = 36,
                CredRX2017SujetoCDDev = 37,
                CredRX2016SDDev = 39,
                CredRX2016CDDev = 40,
                SacCredImpTasaAdic = 41,
                DevCapital = 42

            }
            /// <summary>
            /// Uses the same member names as MapeoNodoPercepcion but different numbers.
            /// AfecCredAnio is 3 there and 29 here, and RtaEx here is 3, the number of AfecCredAnio
            /// in the other enum. Comparing or casting a value across the two enums therefore
            /// matches a different row, so code must pick the enum that fits the data it reads.
            /// </summary>
            public enum MapeoNodoPercepcion2020
            {
                /// <summary>
                /// Renta afecta a crédito de año de retiro.
                /// </summary>
                AfecCredAnio = 29,
                /// <summary>
                /// Renta afecta a crédito de año anterior.
                /// </summary>
                AfecCredAnioAnt = 30,
                /// <summary>
                /// Renta afecta a crédito de IDPC Voluntario.
                /// </summary>
                AfecIdpcVol = 31,
                /// <summary>
                /// Renta afecta sin crédito.
                /// </summary>
                AfecSinCred = 32,
                /// <summary>
                /// Renta exenta de percepción, para Anexo 14 A, 14 D 3 y 14 D 8.
                /// El c&aacute;lculo es el siguiente: F22.Cod159 - F22.Cod165 - F22.Cod167 - F22.Cod169
                /// </summary>
                RtaEx = 3,
                /// <summary>
                /// No constituyen renta, para Anexo 14 A, 14 D 3 y 14 D 8.
                /// Corresponde a donaciones.
                /// El c&aacute;lculo es el siguiente: Anexo 4 14 D 3: (F22.Cod137 + F22.Cod141) - F22.Cod985
                /// </summary>
                IngNoRta = 5,
                /// <summary>
                /// Renta atribuible imputable a part. de perd. tributarias y reverso del beneficio de la letra C del art&iacute;culo 14 ter. ,para 14 D 3 y 14 D 8.
                /// Debe incluirse en este campo:
                /// * Cantidades que fueran atribu&iacute;das al contribuyente como participaciones en p&eacute;rdidas arrastrables a este ejercicio de contribuyentes sujetos a renta presunta o 14 D N&deg; 1 de la Ley de la Renta que declaren renta efectiva a objeto de imputar las mismas. 
                /// * El estimativo del reverso del beneficio de la Letra C) del art&iacute;culo 14 ter verificado durante el ejercicio en su calidad de contribuyente sujeto al r&eacute;gimen de transparencia tributaria.
                /// El c&aacute;lculo es el siguiente: F22.Cod860
                /// </summary>
                IngRtaAtribRap = 10,
                /// <summary>
                /// Renta percibida, para Anexo 14 A, 14 D 3 y 14 D 8.
                /// El c&aacute;lculo es el siguiente: F22.Cod149 + F22.Cod681 + F22.Cod151 + F22.Cod945 + F22.Cod153 + F22.Cod147 + F22.Cod971 + F22.Cod1114 + F22.Cod1120 + F22.Cod1121
                /// </summary>
                IngRtaPerc = 9,
                /// <summary>
                /// Renta atribuida en conformidad al art&iacute;culo 21 de la Ley sobre Impuesto a la Renta.
                /// </summary>
                IngRtaAtribIsfut = 11,
                /// <summary>
                /// Monto del Crédito Total Disponible por Impuesto de Primera Categoría que se absorbe con el Retiro o Dividendo.
                /// </summary>
                SacCredIpe = 20,
                /// <summary>
                /// SAC sin derecho a devoluci&oacute;n.
                /// </summary>
                SacNsrSinDev = 15,
                /// <summary>
                /// SAC con derecho a devoluci&oacute;n.
                /// </summary>
                SacNsrConDev = 16,
                /// <summary>
                /// SAC sin derecho a devoluci&oacute;n a&ntilde;os anteriores.
                /// </summary>
                SacAnioAntSinDev = 22,
                /// <summary>
                /// SAC con derecho a devoluci&oacute;n a&ntilde;os anteriores.
                /// </summary>
                SacAnioAntConDev = 23,
                /// <summary>
                /// SAC por cr&eacute;dito del IVA a&ntilde;os anteriores.
                /// </summary>
                SacAnioAntCredIpe = 24,
                /// <summary>
                /// No sujeto a devolución del art. 14 A (Inciso 2). RAP: Rentas del Art. 30 Número 3, Art. 68 N&uacute;mero 3 de la LIR y Art. 39 N&uacute;mero 1, 2, 3, 4 y 5 de la LIR, sujeta al impuesto de primera categoría e impuesto adicional, con derecho a devolución del crédito.
                /// </summary>
                SacSrConDev = 19,
                /// <summary>
                /// No sujeto a devolución del art. 14 A (Inciso 2). RAP: Rentas del Art. 30 Número 3, Art. 68 N&uacute;mero 3 de la LIR y Art. 39 N&uacute;mero 1, 2, 3, 4 y 5 de la LIR, sujeta al impuesto de primera categoría e impuesto adicional, sin derecho a devolución del crédito.
                /// </summary>
                SacSrSinDev = 18,
                /// <summary>
                /// Cr&eacute;ditos por contribuciones de bienes ra&iacute;ces imputables al impuesto de Primera Categor&iacute;a, art&iacute;culo 2 de la Ley Nº 20.444.
                /// </summary>
                SacCredImpTasaAdic = 28,
                /// <summary>
                /// Cantidad Gravada o No Gravada con Crédito del Impuesto Adicional a Retiros o Dividendos Percibidos por Inv. en Investigación y Desarrollo
                /// </summary>
                DevCapital = 33
            }
            /// <summary>
            /// The values follow declaration order from 7 to 47, with gaps at 9, 23, 32, 35, 36 and
            /// 39 to 42. Casting a number from one of those gaps gives an unnamed value.
            /// </summary>
            public enum NodoCredIdpc
            {
                RLIFuenteChilena = 7,
                RLIFuenteExtranjera = 8,
                RLIZonaFranca = 10,
                ImpuestoCat = 11,
                IDPCFuenteChilena = 12,
                IDPCFuentaExtranjera = 13,
                RemanenteCredAnnioAnt = 14,
                RemanenteCred = 15,
                DonacionesUniversidadesAnnioAnt = 16,
                CredInversionesArica = 17,
                CredInversionesAustral = 18,
                CredIPE_LetraA = 19,
                CredIPE_LetraB = 20,
                CredInversionPrivadaActID = 21,
                CredContraIDPCform22 = 22,
                DonaFNR = 24,
                DonaCulturales = 25,
                ContribucionesBienesRaices = 26,
                DonaEducacionales = 27,
                DonaDeportivos = 28,
                DonaSociales = 29,
                BienesFisicos = 30,
                CredRtaZonasFrancas = 31,
                RemCred1999al2002 = 33,
                DonaUniversidades = 34,
                CredIPELetraAC = 37,
                CredIPELetraBC = 38,
                CredEmpA = 43,
                CredSinResEmpB = 44,
                CredConResEmpB = 45,
                CredIDPCEmpAB = 46,
                CreditoPorIngresoDiferido = 47

            }
            /// <summary>
            /// Each member name repeats its own number, for example Codigo938 is 938. The
            /// exceptions are the Linea members and Codigo927, so the name alone does not always
            /// give the value. The 8001 to 8031 block is contiguous.
            /// </summary>
            public enum TablaCodigoF22
            {
                Codigo938 = 938,
                Codigo942 = 942,
                Codigo949 = 949,
                Codigo950 = 950,
                Codigo982 = 982,
                Codigo912 = 912,
                Codigo167 = 167,
                Codigo238 = 238,
                Codigo1040 = 1040,
                Codigo1041 = 1041,
                Codigo113 = 113,
                Codigo986 = 986,
                Codigo987 = 987,
                Codigo988 = 988,
                Codigo792 = 792,
                Codigo989 = 989,
                Codigo772 = 772,
                Codigo994 = 994,
                Codigo873 = 873,
                Codigo990 = 990,
                Codigo991 = 991,
                Codigo1001 = 1001,
                Codigo794 = 794,
                Codigo923 = 923,
                Codigo993 = 993,
                Codigo811 = 811,
                Codigo833 = 833,
                Codigo876 = 876,
                Codigo1002 = 1002,
                Codigo1048 = 1048,
                Codigo1049 = 1049,
                Codigo1122 = 1122,
                Codigo1120 = 1120,
                Codigo1124 = 1124,
                Codigo1121 = 1121,
                //Códigos nuevos agregados para el aplicativo HyperRenta Rab
                Codigo8001 = 8001,
                Codigo8002 = 8002,
                Codigo8003 = 8003,
                Codigo8004 = 8004,
                Codigo8005 = 8005,
                Codigo8006 = 8006,
                Codigo8007 = 8007,
                Codigo8008 = 8008,
                Codigo8009 = 8009,
                Codigo8010 = 8010,
                Codigo8011 = 8011,
                Codigo8012 = 8012,
                Codigo8013 = 8013,
                Codigo8014 = 8014,
                Codigo8015 = 8015,
                Codigo8016 = 8016,
                Codigo8017 = 8017,
                Codigo8018 = 8018,
                Codigo8019 = 8019,
                Codigo8020 = 8020,
                Codigo8021 = 8021,
                Codigo8022 = 8022,
                Codigo8023 = 8023,
                Codigo8024 = 8024,
                Codigo8025 = 8025,
                Codigo8026 = 8026,
                Codigo8027 = 8027,
                Codigo8028 = 8028,
                Codigo8029 = 8029,
                Codigo8030 = 8030,
                Codigo8031 = 8031,
                Codigo911 = 911,
                Linea76 = 76, //Nro de atención del Contribuyente (Acuse de recibo Linea F22) es un correlativo que incluye todo la F22
                Linea51 = 51, //El total de la hoja se encuentra en la <linea 50> y se importa concatenado
                Linea44 = 44, //El total de la hoja se encuentra en la <linea 50> y se importa concatenado
                Codigo1138 = 1138,//DP-01-19300-03-Tributación Ley 20780: 
                Codigo1139 = 1139, //DP-01-19300-03-Letra B) -> (B-C)x35%
                /// <summary>
                /// This member's value is 1679, not 927. Casting 927 to TablaCodigoF22 gives no
                /// named member, and (int)Codigo927 is 1679.
                /// </summary>
                Codigo927 = 1679 //DP-01-19300-00-Casilla Global las Donaciones clasificadas con numeral 7 
                //DP-01-19400-00-Credito por Donaciones Cod768 Total del Credito = Cantidad Art71
                //DP-01-19600-02-Rentas Atribuidas 14 Bis D.L Nº 824, de 1974 el campo T se inserta en la columna HJ
            }
            /// <summary>
            /// Numbered 1 to 13 in declaration order with no gaps.
            /// </summary>
            public enum TablaTipoPersona
            {
                PerNaturalNacional = 1,
                PerNaturalExt = 2,
                PerJuridicaExt = 3,
                EmpIndividual = 4,
                SocPersonas = 5,
                SocAnonima = 6,
                SocComandita = 7,
                AgenciaExt = 8,
                SocHecho = 9,
                Comunidad = 10,
                SocAcciones = 11,
                Otros = 12,
                EmpIndRespLim = 13
            }
            /// <summary>
            /// SocXAccion, 3, is declared after SocAccion, 5. Enum.GetValues sorts by number, so it
            /// lists SocXAccion between SocAnonimaAbierta and SocAnonimaCerrada rather than in
            /// declaration order.
            /// </summary>
            public enum TablaTipoContribuyente
            {
                SocPerPriCat = 1,
                SocAnonimaAbierta = 2,
                SocAnonimaCerrada = 4,
                SocAccion = 5,
                SocXAccion = 3,
                EmpIndResLtda = 6,
                EmpIndPersonaNatural = 7,
                SocSegundaCategoria = 8,
                SocComanditaAccion = 9,
                EstablecimientoPermanente = 10,
                Comunidades = 11,
                Cooperativas = 12,
                OSFL = 13
            }
            /// <summary>
            /// Taxpayer types that change the menu. Professional companies are the second-category
            /// companies and the individual company is the natural person's; agricultural companies
            /// have no type in TablaTipoContribuyente, so they take the next code.
            /// </summary>
            public enum TipoContribuyente
            {
                /// <summary>
                /// Numerically, SociedadProfesional is 8 and EmpresaIndividual is 7. An int holding
                /// a TablaTipoContribuyente value can therefore be compared directly with these
                /// members.
                /// </summary>
                SociedadProfesional = TablaTipoContribuyente.SocSegundaCategoria,
                EmpresaIndividual = TablaTipoContribuyente.EmpIndPersonaNatural,
                SociedadAgrivola = 14
            }
            /// <summary>
            /// Only two values, 1 and 999. Any other number cast to this enum has no name.
            /// </summary>
            public enum TablaTipoComputo
            {
                MontoActualizadoIpc = 1,
                AsignableSocios = 999
            }
            /// <summary>
            /// TABLA MONTO ACTUALIZADO IPC ORDEN
            /// Agregados, por defecto elementos se ordenarán por cantidad de items ingresados (Cant Decl DJ3300/F22905 y f22909)
            /// </summary>
            public enum TablaMontoActualizadoIpcOrden
            {
                /// <summary>
                /// Se Ordena de forma Ascendente por fecha de origen del Agregado (Fecha se Agrega el mas Antiguo) [penultimo lugar]
                /// </summary>
                Fecha = 1,
                /// <summary>
                /// Se Ordena a partir del Monto Actualizado Iu1 (IU1 del registro mas grande, lugar indicado en campo ORDEN_CANT) [ultimo lugar]
                /// </summary>
                MontoHistorico = 2
            }
            /// <summary>
            /// Numbers 2 to 4 are not declared. The list runs from 5 up to ContextoAplicativo at
            /// 20, and 20 is the highest value.
            /// </summary>
            public enum TablaParametros
            {
                TipoPersona = 1,
                AgregadosAdeudados = 5,
                FutPositivo = 6,
                FutNegativo = 7,
                FuntPositivo = 8,
                FuntNegativo = 9,
                TipoComputo = 10,
                ReglaAsignacion = 11,
                TipoIndicador = 12,
                TipoFactor = 13,
                RegimenEmpFuente = 14,
                ContaPercep = 15,
                TipoConceptoRetiroDist=16,
                ContextoFranquicia=17,
                GastosRechazados = 18,
                TipoRegRtasAtribTercero =19,				  
				ContextoAplicativo=20
            }
            /// <summary>
            /// Values are not contiguous: after DONACIONES at 7 the next is 12, and the list jumps
            /// again after ISFUT (22). The Frm members at 30 to 35 and
            /// INGRESO_DIFERIDO_CAMBIO_REGIMEN at 36 extend the numbering past PERDIDA_ARRASTRE
            /// (29).
            /// </summary>
            public enum TipoPlantilla
            {
                AGP_NR_NASIG = 1,
                AGP_R_ASIG = 2,
                AGP_R_NASIG = 3,
                AGA_NR_NASIG = 4,
                DED_PER_NR = 5,
                DED_DEV_NR = 6,
                DONACIONES = 7,
                GRP_R_ASIG_CONSULTA = 12,
                AGP_PROV_R_PAG_MODAL = 13,
                AGA_NR_NASIG_RE = 18,
                DED_DEV_ZE = 19,
                ISFUT = 22,
                AGP_PROV_R_PAG_ESPECIAL = 23,
                FRANQ_DED_UTIL_REINV = 24,
                FRANQ_REV_BENEF =25,
                PERDIDA_ARRASTRE= 29,
                FrmFechaDescValorNominal=30,
                FrmFechaDescCosPagAct = 31,
                FrmReajustePPM=32,
                FrmPPUA_14D=33,
                FrmDedUtilidadesReinv_14D=34,
                FrmIdpcVoluntarioControl_14D=35,
                INGRESO_DIFERIDO_CAMBIO_REGIMEN=36
            }
            /// <summary>
            /// Values 4 and 5 are not used. Numero is 6 and Monto is 7.
            /// </summary>
            public enum TablaTipoItem
            {
                Fecha = 1,
                Texto = 2,
                Decimal = 3,
                Numero = 6,
                Monto = 7
            }
            /// <summary>
            /// Contiguous from 1 to 8. IDPCAT2020 is the last, at 8.
            /// </summary>
            public enum TablaGastProvNoAfecto
            {
                ImpPriCat = 1,
                ImpTerritorial = 2,
                OtrosImp = 3,
                ImpUnico = 4,
                PatentesMineras = 5,
                ProvImpPriCatVol = 6,
                ReaIntMultas = 7,
                IDPCAT2020 = 8
            }
            /// <summary>
            /// Contiguous and zero-based from 0 to 7, with detalle first and detalleID last. Each
            /// value equals the member's position in the declaration.
            /// </summary>
            public enum IngPropiosDgvColumns
            {
                detalle = 0,
                at1IngGiro = 1,
                at1IngRenta = 2,
                at2IngGiro = 3,
                at2IngRenta = 4,
                at3IngGiro = 5,
                at3IngRenta = 6,
                detalleID = 7
            }
            /// <summary>
            /// Contiguous and zero-based from 0 to 14. The company identity fields come first, then
            /// giro and renta pairs for three periods, then three percentages and three results.
            /// </summary>
            public enum IngRelacionadosDgvColumns
            {
                ingRelRutEmp = 0,
                ingRelNomEmp = 1,
                ingRelNorma = 2,
                ingRelAT1IngGiro = 3,
                ingRelAT1IngRenta = 4,
                ingRelAT2IngGiro = 5,
                ingRelAT2IngRenta = 6,
                ingRelAT3IngGiro = 7,
                ingRelAT3IngRenta = 8,
                ingRelAT1PorcPar = 9,
                ingRelAT2PorcPar = 10,
                ingRelAT3PorcPar = 11,
                ingRelResAt1 = 12,
                ingRelResAt2 = 13,
                ingRelResAt3 = 14
            }
            /// <summary>
            /// Month members equal the numbers DateTime.Month returns, where January is 1. A date's
            /// Month therefore casts straight to its member. CreditosIncobrables, at 13, lies past
            /// any month.
            /// </summary>
            public enum IngPropiosDetalle
            {
                Enero = 1,
                Febrero = 2,
                Marzo = 3,
                Abril = 4,
                Mayo = 5,
                Junio = 6,
                Julio = 7,
                Agosto = 8,
                Septiembre = 9,
                Octubre = 10,
                Noviembre = 11,
                Diciembre = 12,
                CreditosIncobrables = 13
            }
            /// <summary>
            /// Seleccione is 0, so it is also default(IngRelacionadosNormaRelacion). The letters a
            /// to e take 1 to 5.
            /// </summary>
            public enum IngRelacionadosNormaRelacion
            {
                Seleccione = 0,
                a = 1,
                b = 2,
                c = 3,
                d = 4,
                e = 5
            }

            /// <summary>
            /// These six members carry the same names and numbers as the first six members of
            /// TipoOrigenMotorCalculo, Stut 1 through Sac 6.
            /// </summary>
            public enum LibroOrigenMotorCalculo
            {
                Stut=1,
                Control =2,
                Rex = 3,
                Ddan = 4,
                Rap = 5,
                Sac = 6
            }

            /// <summary>
            /// Numbered 1 to 3. The default 0 names no component type.
            /// </summary>
            public enum TablaTipoComponente
            {
                TextBox = 1,
                DateTimePicker = 2,
                CheckBox = 3
            }

            /// <summary>
            /// Only two states, 1 and 2. The default 0 is neither.
            /// </summary>
            public enum TablaTipoEdicion
            {
                SoloLectura = 1,
                Editable = 2
            }

            /// <summary>
            /// CapitalPropTrib (2) and CapPropTrib (9) are separate members with similar names.
            /// CP02_CAPITAL_PROPIO_TRIBUTARIO_INICIO below reads the value 2.
            /// </summary>
            public enum TablaVariableContexto
            { 
                CredIpeNoAbsPt=1,
                CapitalPropTrib = 2,
                DonacionPlus =3,
                TasaTefInicial=4,
                TasaTefFinal=5,
                TasaTefIsfut=6,
                FranSaldoRevAnterior = 7,
                FranUtilidadesReinv = 8,
                CapPropTrib = 9,
                EmpTermGiro =10,
                DonPlsCantTrab=11,
                BdEnterpriseError=12,
                DistribucionDividendos=13,
                DeterminacionIsfut=14,
                CPTSimplificado=15,
                CalculoTEF =16,
                CapPropTribNegativo=17,
                TraspasoDDJJ1929 = 18,
                CapAportReaj = 19
            }
            /// <summary>
            /// Context variable holding the opening tax equity (capital propio tributario).
            /// </summary>
            public const int CP02_CAPITAL_PROPIO_TRIBUTARIO_INICIO = (int)TablaVariableContexto.CapitalPropTrib;
            /// <summary>
            /// Most members sit from 1657 to 1671, but RsbGastoAdqSuperNegocios is 969 and the last
            /// three are 1140 to 1142. Several members share their names with the string constants
            /// declared further down. Inside Constantes, an unqualified RsbIngGiroPerDev therefore
            /// refers to the string, and the enum member needs the TablaResultadoSegunBalance
            /// prefix.
            /// </summary>
            public enum TablaResultadoSegunBalance
            {
                RsbIngGiroPerDev=1657, RsbRentasFuenteExtranjera=1658, RsbInteresesPerDev=1659, RsbOtrosIngPerDev=1660, RsbCostoDirectoBienesServ=1661,
                RsbRemuneraciones=1662, DepreFinancieraEjer=1663, RsbInteresesPagAdeu=1664, GstosDonaciones=1665, RsbOtrosGastosFinancieros=1666, RsbGastosInvDesCertif=1667,
                RsbGastosInvDesNoCertif=1668, RsbCostosGasRtasFuenteExt=1669, RsbGastosImpRtaImpDiferido=1670, RsbGastoAdqSuperNegocios = 969, RsbOtrosGasDeducIngBrutos=1671,
                RsbArriendo = 1140,
                RsbtxtGastosMediambientales = 1141,
                RsbtxtGastosClienteUsuario = 1142
            }
            /// <summary>
            /// These fields are static rather than const because they concatenate
            /// VarGlobal.AnioTributario and VarGlobal.AnioComercial. The texts are built once, when
            /// Constantes first initializes, so a later change to those years does not reach them.
            /// </summary>
            public static string GlbCopyRight = "Copyright © " + VarGlobal.AnioTributario + " Empresa Ejemplo";
            public static string GlosaReporteOficial = "Año Tributario: " + VarGlobal.AnioTributario + " (Ejercicio Año " + VarGlobal.AnioComercial + ")";
            public static string GlosaReporteBorrador = "Información de Respaldo HR RAD Año Tributario: " + VarGlobal.AnioTributario + " (Ejercicio Año " + VarGlobal.AnioComercial + ")";
            public const string ErrorWin = "WIN";
            public const string ErrorDatos = "DAL";
            public const int GlbPrSegundos = 2;
            public const string GlbWeb = "www.sitio-producto.example";
            public const string GlbProteccion = "Programa protegido por las leyes de derecho de autor y otros tratados internacionales.";
            public const string GlbDireccion = "Calle Ejemplo 100, Oficina 1. Ciudad Ejemplo";
            public const string GlbCasilla = "0000";
            public const string GlbFono = "+56 2 0000 0000";
            public const string GlbEmail = "soporte@empresa.example";
            public const string GlbNomProd = "HR - Régimen A y D";
            public const string GlbNomProdDemo = "HR - Régimen A y D DEMO";

            /// <summary>
            /// These are the only regime strings the lookups recognise. Each has a space between
            /// "14" and the letter, and the methods compare exactly, so a caller must pass these
            /// constants rather than freshly typed text.
            /// </summary>
            public const string ContribRegimen14A = "14 A";
            public const string ContribRegimen14D3 = "14 D3";
            public const string ContribRegimen14D8 = "14 D8";
            public const string ContribRegimen14G = "14 G";

            /// <summary>
            /// Plain display words that the shown code does not read.
            /// </summary>
            public const string NombreSocio = "Socio";
            public const string NombreAccionista = "Accionista";

            /// <summary>
            /// Built at type initialization like the report texts, so the year is fixed at that
            /// moment. AnioAnt uses AnioComercial minus 1. The {0} placeholder is left for
            /// string.Format to fill.
            /// </summary>
            public static string DS_BdHrRabCompactAnioAnt = "Data Source={0};Password=<DB_PASSWORD>." + (VarGlobal.AnioComercial - 1) + ";Persist Security Info=True";
            public static string DS_BdHrRabCompactAnioAct = "Data Source={0};Password=<DB_PASSWORD>." + VarGlobal.AnioComercial + ";Persist Security Info=True";
            /// <summary>
            /// A format string with four placeholders that string.Format fills in order: data
            /// source, initial catalog, user id and password. MultipleActiveResultSets=True lets
            /// several readers stay open on one connection, and Connection Timeout is in seconds.
            /// </summary>
            public const string DS_BdHrRabSqlServer = "Data Source={0};initial catalog={1};user id={2};password={3};MultipleActiveResultSets=True;Connection Timeout=200";

            public const string UrlWsParametros = "http://servicios.proveedor.example/webservice/wsparametros/Service.asmx";

            public const long MargenTolerancia = 5000;

            /// <summary>
            /// This numbering, 1 to 5, is its own scheme. GlbTipSocAnon_Abierta is 4 here, while
            /// TablaTipoContribuyente.SocAnonimaAbierta is 2, so the two sets cannot be swapped.
            /// </summary>
            public const int GlbTipSoc_OS = 1;
            public const int GlbTipSoc_EI = 2;
            public const int GlbTipSoc_SA = 3;
            public const int GlbTipSocAnon_Abierta = 4;
            public const int GlbTipSocAnon_Cerrada = 5;

            /// <summary>
            /// These are report line texts. Their leading "-", "+" or "(+/-)" is part of the text
            /// shown on screen.
            /// </summary>
            public const string RegBGastosRechazados = "- G.R. no afectos al art. 21 LIR provisionadas antes del 01.01.2017 y pagados este año";
            public const string RegBPagoIDPCREX = "- Pago de IDPC u otros gastos que depuran REX con tributación cumplida";
            public const string RegBReclasificacionISFUT = "(+/-) Reclasificación de rentas gravadas con ISFUT según art. 25° transitorio Ley 21.210";
            public const string RegBPagoISFUT = "- Pago de ISFUT y otros gastos financieros";
            public const string RegBIncorRentaCred = "+ Incorporación de las rentas y créditos asociados a bienes adjudicados por un término de giro";
            public const string RegBReajusteRemanenteInicial = "(+/-) Reajuste Remanente Inicial";
            public const string RegBRemanenteActualizado = "Remanente Actualizado";
            public const string RegBRetirosRemesasDiv = "- Retiros, remesas o distribuciones del ejercicio";
            /// <summary>
            /// Holds the same text as RegBRemanenteActualizado. The text alone therefore cannot
            /// tell which of the two rows produced it.
            /// </summary>
            public const string RegBSubtotalRemInicial = "Remanente Actualizado";
            public const string RegBSubtotal = "Sub Total";
            public const string RegBIncorporacion = "(+/-) Incorporación de las rentas o cantidades y créditos asignados producto de una fusión";
            public const string RegBImputacionrenta = "- Imputación de rentas o cantidades y créditos que se asignen en una división";
            public const string RegBReajusteAcntidad = "(+/-) Reajuste de las cantidades";
            public const string RegBSaldosIniciales = "Saldos iniciales o Remanentes Año Anterior";
            public const string RegBTotalProvisoriosReajustados = "- Total de Retiros o Dividendos Provisorios reajustados";
            
            /// <summary>
            /// Two texts for the ISFUT block, each starting with "-" like the RegB lines.
            /// </summary>
            public const string RegIsFutMonto = "- Monto Acogido Is Fut";
            public const string RegIsFutDesembolso = "- Desembolso de pago de ISFUT en F-50";

            public const string ColunmType_NUMERIC = "NUMERIC";
            public const string ColunmType_BIGINT = "BIGINT";

            /// <summary>
            /// Display texts that pair by name with members of TablaResultadoSegunBalance. Members
            /// such as DepreFinancieraEjer, GstosDonaciones and the last three have no string here.
            /// </summary>
            public const string RsbIngGiroPerDev = "Ingresos  del Giro Percibidos o Devengados";
            public const string RsbRentasFuenteExtranjera = "Rentas de Fuente Extranjera";
            public const string RsbInteresesPerDev = "Intereses Percibidos o Devengados";
            public const string RsbOtrosIngPerDev = "Otros Ingresos Percibidos o Devengados";
            public const string RsbCostoDirectoBienesServ = "Costo Directo de los Bienes y Servicios";
            public const string RsbRemuneraciones = "Remuneraciones";
            public const string RsbInteresesPagAdeu = "Intereses Pagados o Adeudados";
            public const string RsbOtrosGastosFinancieros = "Otros Gastos Financieros";
            public const string RsbGastosInvDesCertif = "Gastos por Inversión en Investigación y Desarrollo Certificados por Corfo";
            public const string RsbGastosInvDesNoCertif = "Gastos por Inversión en Investigación y Desarrollo No  Certificados por Corfo";
            public const string RsbCostosGasRtasFuenteExt = "Costos y Gastos necesarios para producir las rentas de Fuente Extranjera";
            public const string RsbGastosImpRtaImpDiferido = "Gastos por Impuesto Renta e Impuesto Diferido";
            public const string RsbGastoAdqSuperNegocios = "Gasto por Adquisición en supermercado y negocios similares";
            public const string RsbOtrosGasDeducIngBrutos = "Otros Gastos Deducidos de los ingresos Brutos";

            /// <summary>
            /// Numbered 1 to 8 in declaration order.
            /// </summary>
            public enum TablaConceptoSaldoInicial
            {
                FutPositivo = 1,
                FutNegativo = 2,
                FUF = 3,
                FUNTPositivo = 4,
                FUNTNegativo = 5,
                ExcesosRetiros = 6,
                Utilidades1983 = 7,
                CredExArt21 = 8
            }

            /// <summary>
            /// Three keys, 1 to 3, with no zero member.
            /// </summary>
            public enum TablaContextoFranquicia
            {
                PorcentajeRliReinvertida = 1,
                CantTopeUf = 2,
                PorcentajeRetiroDividendos = 3
            }

            /// <summary>
            /// Contiguous from 1 to 18, so a count of members equals the highest value.
            /// </summary>
            public enum TablaDonaciones
            {
                DonaCulturales = 1,
                DonaEducacionales = 2,
                DonaDeportivos50 = 3,
                DonaDeportivos30 = 4,
                DonaSociales = 5,
                DonaSocialesAlcoholDrogas = 6,
                DonaUniversidades = 7,
                DonaDL3063 = 8,
                DonacionesDL4573 = 9,
                DonaFunTeresaAndes = 10,
                DonaArt317LIR = 11,
                DonaCORFO = 12,
                DonaFNR = 13,
                DonaCatastrofes = 14,
                DonaLey21015 = 15,
                DonaDLN1939 = 16,
                DonaLey21207 = 17,
                DonaLey21258 = 18
            }

            /// <summary>
            /// Contiguous from 1 to 12. The three DONACIONES members at 10, 11 and 12 line up with
            /// TipoGrupoDonacion.
            /// </summary>
            public enum TipoFormularioTraspaso
            {
                Autogenerado = 1,
                ISFUT = 2,
                RLINODO = 3,
                PERCEPCIONES = 4,
                AutogeneradoConsulta = 5,
                AgregadosPagadosProvisionados = 6,
                ImputacionSocio = 7,
                PPUABALANCE = 8,
                DDAN = 9,
                DONACIONES_TotDonacion = 10,
                DONACIONES_GtoAceptado = 11,
                DONACIONES_GtoAfecto = 12
            }

            /// <summary>
            /// Each value plus 9 gives the matching TipoFormularioTraspaso member. For example,
            /// TotalDonacion 1 maps to DONACIONES_TotDonacion 10, and GastoAfecto 3 maps to
            /// DONACIONES_GtoAfecto 12.
            /// </summary>
            public enum TipoGrupoDonacion
            {
                TotalDonacion = 1,
                GastoAceptado = 2,
                GastoAfecto = 3
            }

            /// <summary>
            /// Values run from 0 in declaration order up to ImpRecuadro12. CantidadesDistribuidas then
            /// jumps to 70, so ImpRecuadro9FUR is 73 and ControlRentasRetiradas is 74. Inserting a member
            /// before 70 shifts the earlier values.
            /// </summary>
            public enum TipoImpresion
            {
                Varios,
                TermGiroA,
                CantidadesAcumuladasTerminoGiroB,
                Ppua,
                DeterminacionIdpcVoluntario,
                CreditosContraImpuestoPrimeraCategoria,
                Ddjj1926,
                RentaGlosa,
                Renfe,
                AhorroUtilidadesReinvertidas,
                DonCalculo,
                AjusteDonaciones,
                SituacionTributariaDonaciones,
                FurRemanenteSigAnno,
                FurRemanenteAnnioAnt,
                ImpDetDon,
                ImpSaldoInicialRegA,
                ImpSaldoInicialRegBGruposI,
                CalculoRaiFinal,
                IdpcVoluntarioSfl,
                RliDetallada,
                RliResumida,
                ImpCalcRevBeneficio,
                ImpPercepciones,
                CantidadesArt21DelAnno,
                CantidadesGastosRechazados,
                CantidadesArt21Transitorias,
                CantidadesArt21TransitoriasDeclaradaAntes17PagadaAhora,
                ImpSaldoInicialRaiTransicion,
                ImpCaptotalformalizado,
                ImpBasesImponibles,
                ImpRentasPercibidas,
                ImpDisminucionesCapital,
                ImpPartidasIncisoDosArtVeintiUno,
                ImpRetirosDividRepartidos,
                ImpcapitalPropioTributarioSimplificadoProPyme,
                ImpSaldosSemiIntegrado,
                ImpSaldosRentaAtribuida,
                ImpSaldoRegimenTransitorio,
                ImpCpt14NPU,
                ImpCapitalPropioTributarioVariacionAnual,
                ImpMasOtrosAjustes,
                ImpMenosOtrosAjustes,
                ImpRecuadro17ProPyme,
                ImpRecuadro22RegTrans,
                IdpcVoluntarioSflGeneral,
                AhorroUtilidadesReinvertidasGeneral,
                RentasAfectasImpuestosFinales,
                ImpRecuadro14,
                ImpRecuadro13,
                ImpRecuadro18,
                ImpRecuadro7,
                ImpRecuadro19ProPyme,
                ImpRecuadro23RegTrans,
                ImpRecuadro15,
                ImpRecuadro16,
                ImpRecuadro20,
                ImpRecuadro21,
                ImpRecuadro8,
                ImpRecuadro10,
                ImpRecuadro12,
                /// <summary>
                /// ImpRecuadro12 is 60, so the values 61 to 69 belong to no member. Casting an int
                /// in that range gives an unnamed TipoImpresion.
                /// </summary>
                CantidadesDistribuidas = 70,
                CantidadesRetiradasTerminoGiro14D8,
                CantidadesDistribuidasDetalle,
                ImpRecuadro9FUR,
                ControlRentasRetiradas,
                // Reports opened by other screens and the generic viewer.
                TerminoGiro, NotaCreditoTributario, ViewReport, RenovacionUsuario, ImpSaldo14DTransitorio, A, C,
                // Draft reports read by FrmImpresionGenerica.CargarBorrador.
                DetalleCalculoPagosPropUtilidadesAbsorbidas, AnexoDeclaracionJada1926SecB, Donaciones,
                // Official reports read by FrmImpresionGenerica.CargarOficial.
                Cap, Tg2, Idpc, Rfcia, ImpRentFuentes, ImpCalculoREnFe, ImpDedUtilidadesRetInv, Donac, DonMiTemp,
                /// <summary>
                /// Counting on from ControlRentasRetiradas (74): TerminoGiro is 75, A is 80, C is
                /// 81 and Cap is 85, so ImpRatoTrib is 94. Inserting a member anywhere above
                /// renumbers every member below it.
                /// </summary>
                ImpRatoTrib, ImpRATANTERIORES, ImpDetDonac, ImpSaldoIni, ImpSaldoIniT,
                CptDividendosRetirosANT2022, CptPartidaInciso2Ant2022, CptDisminucionCapitalANT2022,
                CptRentasPercibidasParticipacionesANT2022, CptBaseImponiblePorAnoANT2022,
                ImpCPTTotFormalizado, OtrosIngresosYRentasExentas, ImpCPTMasAjustes, ImpCPTMenosAjustes,
                ImpRE14D3, ImpRE14D8, ImpRE14A, ImpRE14D3DetalleRAI, ImpCPTSimpliRE14D3, ImpCPTSimpliRE14D8, ImpRE14GA3,
                /// <summary>
                /// ImpSaldoSemiIntegrado and ImpSaldoInicialRaiTran here are different members from
                /// ImpSaldosSemiIntegrado and ImpSaldoInicialRaiTransicion declared earlier. They
                /// have different numbers, 116 and 115, against 46 and 28.
                /// </summary>
                ImpSaldoInicialRaiTran, ImpSaldoSemiIntegrado, ImpSaldoRentaAtribuida, ImpSaldo14TransitorioAgricola,
                ImpSaldoRegimenTransp, ImpRaiFinal, ImpIdpc, ImpRli, ImpRtgC, ImpRevBeneficio,
                ImpRE14A614D3, ImpRE14A614D8, ImpRE14D314D3, ImpRE14D316D3, DescDistribRegT2, ImpRE14D8ANNERV,
                /// <summary>
                /// ImpD8Anexo1 is 131 and ImpRea14D3 is 132, the largest value in the enum.
                /// </summary>
                ImpD8Anexo1, ImpRea14D3
            }

            /// <summary>
            /// Fractions, so 0.35 means 35 percent. The two constants are independent, and changing
            /// one does not change the other.
            /// </summary>
            public const decimal TopeUnilateral = 0.35m;
            public const decimal TopeBilateral = 0.35m;

            /// <summary>
            /// 14 G is 7, so 4 to 6 are unused. This numbering differs from TablaTipoEstructura (2,
            /// 4, 5, 6) and from TablaTipoAnexo, where every member is 2. Because
            /// General_No_Atribuido is an alias of 1, ToString or Enum.GetName on 1 may return
            /// either name.
            /// </summary>
            public enum TipoRegimen
            {
                Anexo14A = 1,
                Anexo14D3 = 2,
                Anexo14D8 = 3,
                Anexo14G = 7,
                /// <summary>
                /// The general regime whose income is not attributed: 14 A.
                /// </summary>
                General_No_Atribuido = Anexo14A
            }

            /// <summary>
            /// Kind of row in the rate table; the first-category rate of each regime is Tasa.
            /// </summary>
            public enum TipoLimiteTasa
            {
                Tasa = 1
            }
            /// <summary>
            /// Rows of the regime B tax-situation layout (DistribucionRetiroAnexoBll.ObtieneSituacionTributariaRegB)
            /// that bear the additional-tax withholding on dividends: imputations to RAI (3), to DDAN
            /// (4) and the amounts not imputed (5).
            /// </summary>
            public enum SituacionTributariaFila
            {
                Dividendo_a_TR = 3,
                Dividendo_a_Honorarios = 4,
                Dividendo_como_TI = 5
            }
            /// <summary>
            /// All four members are 2, so they are aliases. GetTipoAnexoSegunTipoRegimen returns 2
            /// for every recognised regime, and ToString on 2 may print any of the four names.
            /// </summary>
            public enum TablaTipoAnexo
            {
                Anexo14A = 2,
                Anexo14D3 = 2,
                Anexo14D8 = 2,
                Anexo14G = 2
            }

            /// <summary>
            /// Structure numbers 2, 4, 5 and 6 for 14 A, 14 D3, 14 D8 and 14 G. Only the 14 A value
            /// equals TipoEstructura.EMPRESARIAL.
            /// </summary>
            public enum TablaTipoEstructura
            {
                Rli14A = 2,
                Rli14D3 = 4,
                Rli14D8 = 5,
                Rli14G = 6
            }

            /// <summary>
            /// Structure (annex) type returned by GetTipoAnexoSegunTipoRegimen; the business
            /// structure is the TablaTipoAnexo value of every regime.
            /// </summary>
            public enum TipoEstructura
            {
                EMPRESARIAL = 2
            }

            /// <summary>
            /// Option kept in context variable 15 (CPTSimplificado) under 14 D8: 0, stored by
            /// default, leaves box 23 out of the F22 and EmpresaRetiroProp brings it in.
            /// </summary>
            public enum EmpresaRetiro
            {
                EmpresaRetiroProp = 1
            }

            /// <summary>
            /// Returns the TablaTipoAnexo value for a recognised regime, which is always 2, and 0
            /// for any other text. Calling it with no argument reads the regime stored in
            /// VarGlobal.
            /// </summary>
            public static int GetTipoAnexoSegunTipoRegimen(string tipoRegimen="")
            {
                // Only the empty string triggers the fallback to VarGlobal. A null argument skips
                // the fallback and makes the Equals call on the next line throw
                // NullReferenceException.
                if (tipoRegimen == "") tipoRegimen = VarGlobal.TipoRegimenContribuyente;
                if(tipoRegimen.Equals(ContribRegimen14A))    return (int)TablaTipoAnexo.Anexo14A;
                else if (tipoRegimen.Equals(ContribRegimen14D3)) return (int)TablaTipoAnexo.Anexo14D3;
                else if (tipoRegimen.Equals(ContribRegimen14D8)) return (int)TablaTipoAnexo.Anexo14D8;
                else if (tipoRegimen.Equals(ContribRegimen14G))  return (int)TablaTipoAnexo.Anexo14G;
                else return 0;
            }

            /// <summary>
            /// Re-targets a 14 A node number to the current regime. It finds the NodoRli14A name
            /// and lets GetNodo parse that name in the current regime's enum. Under 14 G, 15
            /// (ImpuestoTerritorial) becomes 1113. Under 14 A, the same number comes back. Under 14
            /// D3 or 14 D8, where that name is missing, the result is 0.
            /// </summary>
            public static int GetNodoCorrectoSegunTipoRegimen(int? idNodo)
            {
                // A null id, or a number that no NodoRli14A member holds, leaves nombreNodo null.
                // Enum.Parse then throws inside GetNodo's try block, and the result is 0.
                var nombreNodo = idNodo.HasValue ? Enum.GetName(typeof(NodoRli14A), idNodo.Value) : null;
                return GetNodo(VarGlobal.TipoRegimenContribuyente, nombreNodo);
            }


            /// <summary>
            /// Example: "14 D8" gives 5 and "14 G" gives 6. An unrecognised regime gives 0, and
            /// null throws, as in GetTipoAnexoSegunTipoRegimen.
            /// </summary>
            public static int GetTipoEstructura(string tipoRegimen="")
            {
                if (tipoRegimen == "") tipoRegimen = VarGlobal.TipoRegimenContribuyente;
                if (tipoRegimen.Equals(ContribRegimen14A))    return  (int)TablaTipoEstructura.Rli14A;
                else if(tipoRegimen.Equals(ContribRegimen14D3))   return (int)TablaTipoEstructura.Rli14D3;
                else if (tipoRegimen.Equals(ContribRegimen14D8))  return (int)TablaTipoEstructura.Rli14D8;
                else if (tipoRegimen.Equals(ContribRegimen14G))   return (int)TablaTipoEstructura.Rli14G;
                else return 0;
            }

            /// <summary>
            /// Same as the two-argument GetNodo, using the regime currently stored in VarGlobal.
            /// </summary>
            public static int GetNodo(string nombreNodo)
            {
                return GetNodo(VarGlobal.TipoRegimenContribuyente, nombreNodo);
            }
            /// <summary>
            /// Parses a member name in the enum that belongs to the regime and returns its number.
            /// Every failure returns 0: an unknown regime, a null regime, a null, empty or
            /// unmatched name. So do members declared as 0, which makes 0 ambiguous. Example: ("14
            /// G", "resbalance") ignores case and returns 1103.
            /// </summary>
            public static int GetNodo(string tipoRegimen, string nombreNodo)
            {
                try
                {
                    // Enum.Parse also accepts a numeric string without checking that a member has
                    // that value. GetNodo("14 A", "999") therefore returns 999 rather than 0.
                    if (tipoRegimen.Equals(ContribRegimen14A))    return (int) Enum.Parse(typeof (Constantes.NodoRli14A), nombreNodo, true);
                    if (tipoRegimen.Equals(ContribRegimen14D3))   return (int)Enum.Parse(typeof(Constantes.NodoRli14D3), nombreNodo, true);
                    if (tipoRegimen.Equals(ContribRegimen14D8))   return (int)Enum.Parse(typeof(Constantes.NodoRli14D8), nombreNodo, true);
                    if (tipoRegimen.Equals(ContribRegimen14G  ))  return (int)Enum.Parse(typeof(Constantes.NodoRli14G), nombreNodo, true);
                    return 0;
                }
                catch (Exception)
                {
                    // Any exception, including one from a null tipoRegimen, ends here. The caller
                    // sees only 0, not the cause.
                    return 0;
                }
            }

            /// <summary>
            /// Collects the node number of a name from each regime enum that parses it, always in
            /// the order 14 A, 14 D3, 14 D8, 14 G. Regimes that lack the name are skipped, so the
            /// array can be shorter than four and its positions do not identify the regime.
            /// "ImpuestoTerritorial" gives [15, 1113], and a name known nowhere gives an empty
            /// array.
            /// </summary>
            public static int[] GetNodosPorNombre(string nombre)
            {
                List<int> nodosList = new List<int>();
                try
                {
                    // Each parse has its own try block, so a failure in one regime does not stop
                    // the lookups in the remaining ones.
                    nodosList.Add( (int)Enum.Parse(typeof(Constantes.NodoRli14A), nombre, true));
                }
                catch { }
                try
                {
                    nodosList.Add((int)Enum.Parse(typeof(Constantes.NodoRli14D3), nombre, true));
                }
                catch { }
                try
                {
                    nodosList.Add((int)Enum.Parse(typeof(Constantes.NodoRli14D8), nombre, true));
                }
                catch { }
                try
                {
                    nodosList.Add((int)Enum.Parse(typeof(Constantes.NodoRli14G), nombre, true));
                }
                catch { }
                return nodosList.ToArray();
            }

            /// <summary>
            /// Same pattern as GetNodosPorNombre over the four ArbolAnexo enums. Since those copies
            /// are identical, a known name gives four equal numbers, for example "SaldoTotalStut"
            /// gives [28, 28, 28, 28], and an unknown name gives an empty array.
            /// </summary>
            public static int[] GetNodosArbolPorNombre(string nombre)
            {
                List<int> nodosList = new List<int>();

                try
                {
                    nodosList.Add((int)Enum.Parse(typeof(Constantes.ArbolAnexo14A), nombre, true));
                }
                catch { }
                try
                {
                    nodosList.Add((int)Enum.Parse(typeof(Constantes.ArbolAnexo14D3), nombre, true));
                }
                catch { }
                try
                {
                    nodosList.Add((int)Enum.Parse(typeof(Constantes.ArbolAnexo14D8), nombre, true));
                }
                catch { }
                try
                {
                    nodosList.Add((int)Enum.Parse(typeof(Constantes.ArbolAnexo14G), nombre, true));
                }
                catch { }
                return nodosList.ToArray();
            }
            /// <summary>
            /// A value is added only when a parse succeeds, so no element is ever null. The array
            /// holds the same numbers, in the same order, as GetNodosPorNombre, typed as int?.
            /// </summary>
            public static int?[] GetNodosPorNombreWithNulls(string nombre)
            {
                List<int?> nodosList = new List<int?>();
                try
                {
                    nodosList.Add((int)Enum.Parse(typeof(Constantes.NodoRli14A), nombre, true));
                }
                catch { }
                try
                {
                    nodosList.Add((int)Enum.Parse(typeof(Constantes.NodoRli14D3), nombre, true));
                }
                catch { }
                try
                {
                    nodosList.Add((int)Enum.Parse(typeof(Constantes.NodoRli14D8), nombre, true));
                }
                catch { }
                try
                {
                    nodosList.Add((int)Enum.Parse(typeof(Constantes.NodoRli14G), nombre, true));
                }
                catch { }
              
                return nodosList.ToArray();
            }
            /// <summary>
            /// Returns a calculation node from the CalculosNodosRli enum of the given regime, or 0
            /// for an unknown regime. The regime text is upper-cased first, so "14 d3" matches "14
            /// D3". Example: ("14 d3", "N_0_0_0") returns 406, and ("14 G", "N_4_3_5") returns 0
            /// because that member is 0.
            /// </summary>
            public static int GetNodoCalculo(string tipo, string nombre)
            {
                // Unlike GetNodo there is no try block. An unknown or empty name makes Enum.Parse
                // throw ArgumentException, a null name throws ArgumentNullException, and a null
                // tipo throws NullReferenceException, each back to the caller.
                if (tipo.ToUpper().Equals(ContribRegimen14A))    return  (int)Enum.Parse(typeof(Constantes.CalculosNodosRli14A), nombre, true);
                else if (tipo.ToUpper().Equals(ContribRegimen14D3))   return  (int)Enum.Parse(typeof(Constantes.CalculosNodosRli14D3), nombre, true);
                else if (tipo.ToUpper().Equals(ContribRegimen14D8))   return  (int)Enum.Parse(typeof(Constantes.CalculosNodosRli14D8), nombre, true);
                else if (tipo.ToUpper().Equals(ContribRegimen14G))    return  (int)Enum.Parse(typeof(Constantes.CalculosNodosRli14G), nombre, true);
                else return 0;
            }
            /// <summary>
            /// Several numbers coincide with NodoRli14A members. N_0_0_0 is 1
            /// (RentaLiquidaImponible), N_1_4_1 is 24, N_4_3_4 is 314 (CredIDPCRetirosDividendos)
            /// and N_3_1_6 is 316 (CredIgcIaRetDiv). N_3_3_1 (90) and N_3_4_1 (93) have no
            /// NodoRli14A member with that number.
            /// </summary>
            public enum CalculosNodosRli14A
            {
                N_3_4_1 = 93,
                N_1_5_1 = 27,
                N_3_3_1 = 90,
                N_1_4_1 = 24,
                N_1_4_2 = 25,
                N_0_0_0 = 1,
                N_1_2_0 = 12,
                N_4_3_1 = 326,
                N_4_3_2 = 325,
                N_4_3_4 = 314,
                N_4_3_5 = 317,
                N_4_3_6 = 318,
                N_3_1_6 = 316
            }

            /// <summary>
            /// N_1_2_0 here, 863, equals NodoRli14D3.GastosRechazadosPagadosNoGravadosConArt21LIR.
            /// Keep the thirteen names the same across the four CalculosNodos enums, because
            /// GetNodoCalculo parses one name in whichever enum the regime selects.
            /// </summary>
            public enum CalculosNodosRli14D3
            {
                N_3_4_1 = 485,
                N_1_5_1 = 432,
                N_3_3_1 = 483,
                N_1_4_1 = 429,
                N_1_4_2 = 430,
                N_0_0_0 = 406,
                N_1_2_0 = 863,
                N_4_3_1 = 547,
                N_4_3_2 = 546,
                N_4_3_4 = 541,
                N_4_3_5 = 543,
                N_4_3_6 = 544,
                N_3_1_6 = 542
            }
            /// <summary>
            /// Same thirteen names as the other CalculosNodos enums, holding 14 D8 numbers from 581
            /// to 722.
            /// </summary>
            public enum CalculosNodosRli14D8
            {
                N_3_4_1 = 660,
                N_1_5_1 = 607,
                N_3_3_1 = 658,
                N_1_4_1 = 604,
                N_1_4_2 = 605,
                N_0_0_0 = 581,
                N_1_2_0 = 592,
                N_4_3_1 = 722,
                N_4_3_2 = 721,
                N_4_3_4 = 716,
                N_4_3_5 = 718,
                N_4_3_6 = 719,
                N_3_1_6 = 717
            }
            /// <summary>
            /// Most numbers equal NodoRli14G members of the same role, such as N_0_0_0 1101 and
            /// N_4_3_4 1179. N_4_3_5 and N_4_3_6 are 0, so GetNodoCalculo returns 0 for them under
            /// 14 G.
            /// </summary>
            public enum CalculosNodosRli14G
            {
                N_3_4_1 = 1191,
                N_1_5_1 = 1124,
                N_3_3_1 = 1189,
                N_1_4_1 = 1121,
                N_1_4_2 = 1122,
                N_0_0_0 = 1101,
                N_1_2_0 = 1109,
                N_4_3_1 = 1214,
                N_4_3_2 = 1213,
                N_4_3_4 = 1179,
                N_4_3_5 = 0,
                N_4_3_6 = 0,
                N_3_1_6 = 1180
            }

            /// <summary>
            /// Numbered 1 to 6 with no gap. The default 0 names no data type.
            /// </summary>
            public enum TablaTipoDato
            {
                Integer = 1,
                Datetime = 2,
                Numeric = 3,
                Bit = 4,
                Nvarchar = 5,
                BigInt = 6
            }

            /// <summary>
            /// Reads VarGlobal.TipoRegimenContribuyente on every call and returns that regime's
            /// rate from VarGlobal, or 0 if the text matches no regime. A null regime makes the
            /// first Equals throw NullReferenceException, because there is no try block.
            /// </summary>
            public static decimal GetTasaSegunTipoRegimen()
            {
                if (VarGlobal.TipoRegimenContribuyente.Equals(ContribRegimen14A)) return VarGlobal.TasaReg14A;
                else if (VarGlobal.TipoRegimenContribuyente.Equals(ContribRegimen14D3)) return VarGlobal.TasaReg14D3;
                else if (VarGlobal.TipoRegimenContribuyente.Equals(ContribRegimen14D8)) return VarGlobal.TasaReg14D8;
                else if (VarGlobal.TipoRegimenContribuyente.Equals(ContribRegimen14G)) return VarGlobal.TasaReg14G;
                else return 0;
            }
            /// <summary>
            /// Retiro 1 and Dividendo 2 use the same numbers as OrigenSituacionTributaria and
            /// TablaAgregadoAdeudadoBase.
            /// </summary>
            public enum ComposionRetDiv
            {
                Retiro = 1,
                Dividendo = 2
            }
            public enum TablaTipoConcepRetiroDist
            {
                Retiros = 1,
                Prestamos = 2,
                EjecucionGtia = 3
            }
            public enum OrigenSituacionTributaria
            {
                Retiros = 1,
                Dividendos = 2
            }
            public enum TablaAgregadoAdeudadoBase
            {
                Retiros = 1,
                Dividendos = 2
            }
            public enum AperturaSituacionTributaria
            {
                MontosAfectosIGCoIA = 1,
                MontosExentosINR = 2
            }
            /// <summary>
            /// Holds the same figure as TasaEfectivaRegABTopeSinCreditoIpe below. The two are
            /// separate constants, so changing one leaves the other as it was.
            /// </summary>
            public const decimal FactorValSISTUT = 0.315789m;
            public enum OrigenAgregadoAdeudado
            {
                ProvAnnioAnt = 1,
                NoAfecto = 2,
            }
            public const decimal FactorValSICredTotal = 0.169231m;
            /// <summary>
            /// A multiplier slightly above 1. An amount of 1,000,000 times FactorAnual2017 gives
            /// 1,019,000.
            /// </summary>
            public const decimal FactorAnual2017 = 1.019m;
            public const decimal TasaEfectivaRegATope = 0.369863m;
            public const decimal TasaEfectivaRegBTope = 0.111111m;
            public const decimal TasaEfectivaRegABTopeSinCreditoIpe = 0.315789m;
            /// <summary>
            /// These hold whole percentages, where 40 means 40 percent, while the rates around them
            /// are fractions such as 0.35. Multiplying 1,000 directly by Tasa40 gives 40,000, not
            /// 400.
            /// </summary>
            public const decimal Tasa40 = 40; 
            public const decimal Tasa30 = 30;
            public const decimal Tasa15 = 15;
            /// <summary>
            /// Fractions: 1,000 times TasaRetIARegAGastoRechazado gives 450. TasaRetIARegARtaAtrib
            /// and TasaRetIARegBF50 are both 0.35 but are independent constants.
            /// </summary>
            public const decimal TasaRetIARegARtaAtrib = 0.35m;
            public const decimal TasaRetIARegAGastoRechazado = 0.45m;
            public const decimal TasaRetIARegBF50 = 0.35m;
            /// <summary>
            /// A fraction: 1,000,000 times PorcentajeCPT gives 160,000.
            /// </summary>
            public const decimal PorcentajeCPT = 0.16m;
            /// <summary>
            /// CPTMetodoVariacioManual is 0, so an unset CPTMetodo field or default(CPTMetodo)
            /// means the manual method.
            /// </summary>
            public enum CPTMetodo
            {
                CPTMetodoVariacioManual = 0,
                CPTMetodoHistorialAcumulado = 1
            }

            /// <summary>
            /// Contiguous from 1 to 28. The HI members occupy 1 to 9 and the MA members 10 to 20.
            /// </summary>
            public enum CPTMetodoItem
            {
                HICapitalPropioTributarioSimplificado =1,
                HICapitalAportado = 2,
                HIBasesImponibles = 3,
                HIRentasPercibidasparticipaciones = 4,
                HIDisminucionesCapital = 5,
                HIGastospagadosnogravadosart21LIR = 6,
                HIRetirosDividendos = 7,
                HIMasotrosajustes = 8,
                HIsMenosotrosajustes = 9,
                MACPTinicioejercicio = 10,
                MAAumentosposterioresCapital = 11,
                MAReposicionperdidasarrastre = 12,
                MABaseImponibleejercicio = 13,
                MARentaspercibidasparticipaciones = 14,
                MADisminucionesformalescapital = 15,
                MAGastospagadosnogravados = 16,
                MARetirosdividendospropietarios =17,
                MAMasotrosajustes = 18,
                MAMenosotrosajustes = 19,
                MACPTSimplificadocierre = 20,
                CapitalAportado = 21,
                RentasExentasIngresosNoRentaPropios = 22,
                PerdidaRentasExentasingresosNoRentaEjercicio = 23,
                UtPercibidasImputadasPerdidaEjercicio = 24,
                IngresoDiferidoIncrementadoA = 25,
                CTDImputableImpuestosFinalesIPE = 26,
                IncentivoAhorroSegunLIR = 27,
                BaseIDPCVoluntarioLIR = 28
            }
            public enum TipoReglaAsignacion
            {
                ReglaGeneral = 1,
                ReglaResidual = 2
            }
            public enum TipoIndicador
            {
                UF = 1,
                UTM = 2,
                IPC = 3
            }
            public enum TipoFactor
            {
                FactorIPC = 1
            }
            /// <summary>
            /// ContribucionesBienesRaices and Contribuciones are both 4, so they are aliases.
            /// ToString or Enum.GetName on 4 may return either name.
            /// </summary>
            public enum TablaControlRemanente
            {
                DonacionesFNR=2,
                DonacionesFinesCulturales=3,
                ContribucionesBienesRaices=4,
                DonacionesFinesEducacionales=5,
                DonacionesFinesDeportivos=6,
                DonacionesFinesSociales=7,
                CredRtaZonasFrancas=9,
                CredIPE_LetraA=15,
                CredIPE_LetraB=16,
                CreditoIdpcVoluntario=21,
                Contribuciones=4
            }
            public enum TipoRenfe
            {
                DivRetUtilidades = 1,
                EstPermanente = 2,
                MarcaAsesoriaServ = 3
            }
            /// <summary>
            /// The first three numbers equal TipoRegimen for 14 A, 14 D3 and 14 D8. After that the
            /// two enums diverge: 4 and 5 here are B1 and B2, while TipoRegimen puts 14 G at 7.
            /// </summary>
            public enum TipoRegEmpFuente
            {
                Reg14A = 1,
                Reg14D3 = 2,
                Reg14D8 = 3,
                Reg14B1 = 4,
                Reg14B2 = 5
            }
            public enum TipoContabilizacion
            {
                MenorActivo = 1,
                IngresoContable = 2,
            }
            /// <summary>
            /// Extends LibroOrigenMotorCalculo: 1 to 6 match it exactly, and 7 to 12 are added
            /// here.
            /// </summary>
            public enum TipoOrigenMotorCalculo
            {
                Stut=1,
                Control = 2,
                Rex = 3,
                Ddan = 4,
                Rap = 5,
                Sac = 6,
                Rli= 7,
                Dividendos=8,
                Retiros=9,
                SaldosIniciales=10,
                Percepciones=11,
                Parametros=12
            }
            public enum OrigenImpSocio
            {
                ItemValor=1,
                GastosProvisionados=2,
                DonacionesDetalle=3,
                DonacionesPlus=4

            }

            /// <summary>
            /// Seleccione is 0 and therefore the default. A TipBien that was never set reads as
            /// Seleccione.
            /// </summary>
            public enum TipBien
            {
                Seleccione = 0,
                Automovil = 1,
                BienRaiz = 2,
                OtroBien = 3
            }

            public enum TablaTipoRegRtasAtribTercero
            {
                C14 = 1,
                TER14 = 2,
                RtaPresunta = 3,
                ATG14 = 4
            }

            public enum TipoModificadorDon
            {
                Inferior33FMAS = 1,
                Inferior25FMAS = 2,
                ObraEspecifica = 3,
                Generica = 4,
                CantTrabaj = 5
            }
            /// <summary>
            /// vDonLey21015B and vDonLey21015A are both 390, and vDonLey1939B and vDonLey1939A are
            /// both 392. These pairs are aliases, so ToString on 390 or 392 may return either name.
            /// </summary>
            public enum ValoresArbolF22
            {
                //12D
                vDonFinCultu = 29,
                vDonFinEduc = 31,
                vDonFinDep50 = 32,
                vDonFinDep30 = 33,
                vDonFinSoc = 34,
                vDonUnivInst = 36,
                vDonFnr = 30,
                vDonArt7 = 43,
                vDonLey21015B = 390,
                vDonLey1939B = 392,

                vDonFinCultuG = 344,
                vDonFinEducG = 346,
                vDonFinDep50G = 347,
                vDonFinDep30G = 349,
                vDonFinSocG = 350,
                vDonUnivInstG = 352,
                vDonArt7G = 358,
                vDonLey21015BAfecto = 398,
                //15D
                vDonFinCultuA = 171,
                vDonFinEducA = 173,
                vDonFinDep50A = 174,
                vDonFinDep30A = 175,
                vDonFinSocA = 176,
                vDonUnivInstA = 178,
                vDonFnrA = 172,
                vDonArt7A = 184,
                vDonLey21015A = 390,
                vDonLey1939A = 392,

                vDonFinCultuGA = 360,
                vDonFinEducGA = 362,
                vDonFinDep50GA = 363,
                vDonFinDep30GA = 364,
                vDonFinSocGA = 365,
                vDonUnivInstGA = 367,
                vDonArt7GA = 373,
                vDonLey21015AAfecto = 399
            }

            public enum TablaTipoPlantilla
            {
                SoloFormulario =1,
                SoloGrilla = 2
            }
        }
        /// <summary>
        /// Each instance builds its own three lists in the constructor, and the three Glosa methods
        /// return the text stored for a key. A key with no entry makes the LINQ call return null,
        /// and reading .Value then throws NullReferenceException.
        /// </summary>
        public class ConstantesAuditoria
        {
            /// <summary>
            /// Private and filled only by the constructor, so the lookup methods always find it
            /// non-null.
            /// </summary>
            private List<DrareNor.ParVal> ListTipoModulo { get; set; }
            /// <summary>
            /// SingleOrDefault throws InvalidOperationException if two entries share a key. Each
            /// module key from 1 to 14 is added exactly once.
            /// </summary>
            public string TipoModuloGlosa(int _key) { return ListTipoModulo.Where(p => p.Key == _key).SingleOrDefault().Value; }

            private List<DrareNor.ParVal> ListTipoFuncionalidad { get; set; }
            /// <summary>
            /// Uses FirstOrDefault because key 55 appears twice, and the first entry added wins.
            /// TipoFuncionalidadGlosa(55) therefore returns the capital-prorating text, not the UTM
            /// update text. Key 62 has no entry, so it throws.
            /// </summary>
            public string TipoFuncionalidadGlosa(int _key) { return ListTipoFuncionalidad.Where(p => p.Key == _key).FirstOrDefault().Value; }

            private List<DrareNor.ParVal> ListTipoAccion { get; set; }
            /// <summary>
            /// SingleOrDefault over keys 1 to 4, each added once. Key 0 or 5 finds nothing, and
            /// .Value then throws NullReferenceException.
            /// </summary>
            public string TipoAccionGlosa(int _key) { return ListTipoAccion.Where(p => p.Key == _key).SingleOrDefault().Value; }


            /// <summary>
            /// Numbers 1 to 14, each of which the constructor pairs with a text in ListTipoModulo.
            /// </summary>
            public enum TipoModulo
            {
                RLI=1,
                FUR=2,
                IDPC=3,
                RETDIV=4,
                PARAMETRO=5,
                RREE=6,
                SOCACC = 7,
                ANEXO = 8,
                FLUJOSALDOS = 9,
                CPT=10,
                ISFUT=11,
                MOVRRE = 12,
                CONTROLRENRET = 13,
                Atributiva = 14
            }
            /// <summary>
            /// The numbers do not follow declaration order: RLI_CREDRETDIVRECIB is 45 between 25
            /// and 26, and 17 is skipped.
            /// </summary>
            public enum TipoFuncionalidad
            {
                AGA_NR_NASIG = 1,
                AGA_NR_NASIG_RE = 2,
                AGP_R_ASIG = 3,
                AGP_R_NASIG = 4,
                DED_DEV_NR = 5,
                DED_DEV_ZE = 6,
                DED_PER_NR = 7,
                AGP_NR_NASIG= 8,

                IDPC_ContribBienesRaices = 9,
                IDPC_IngresoCredito = 10,
                IDPC_IngresoZonaFranca = 11,
                IDPC_GenerarCalculo = 12,

                RETDIV_Retiro = 13,
                RETDIV_Dividendo = 14,
                RETDIV_DividendoBienes = 15,

                RLI_FRANINCENTIVOAHORRO = 16,

                RLI_AGP_PROV_R_PAG_MODAL = 18,
                RLI_GASTOPROVISIONADOSANTERIORES = 19,
                RLI_DDAN = 20, 
                RLI_DONACIONES = 21,
                RLI_BASEIDPCVOL = 22,
                RLI_RESULTADOBALANCE = 23,
                RLI_PERCEPCIONES = 24,
                RLI_CREDTERMGIRO = 25, 

                RLI_CREDRETDIVRECIB = 45,

                PAR_IPCWS = 26, 
                PAR_IPCFACTOR = 27,
                PAR_UFWS = 43,

                RREE_CALCULO = 28,
                RREE_CALCULOIDPC = 44, 
                RREE_DETIDPCVOL = 29,
                RREE_DETRAIFINAL = 46,

                SOCACC_COMPSOCIET = 30,
                SOCACC_MANTSOCACC = 31,
                ANEXO_RTAATRIB = 32,

                FLUJOSALDOS_RTAATRIBTER = 33,
                FLUJOSALDOS_SALDOINICIAL = 34,
                FLUJOSALDOS_SALDOINICIALCARGA = 35,
                FLUJOSALDOS_RETIROSEXCESO = 36,

                FUR_ControlAccionesEnajenadas = 37,
                FUR_DevolucionCapital = 38,
                FUR_DerechosSocialesEnajenados = 39,
                FUR_DetalleReinversiones = 40,
                FUR_EnajenacionesDS = 41,
                FUR_EnajenacionesAcciones = 42,

                FLUJOSALDOS_SALDOTRANSICION = 47,

                RLI_RENFE_DIVRETUTIL = 48,
                RLI_RENFE_ESTPERMANENT = 49,
                RLI_RENFE_MARCASERVICIO = 50,
                RLI_DONACIONES_PLUS = 51,
                RLI_PerdidaArrastre = 52,
                RLI_MODAL_AGREGADOADEUDADO = 53,
                RLI_REVERSOBENEFICIO = 54,
                PAR_UTMWS = 55,
                /// <summary>
                /// Shares 55 with PAR_UTMWS, so the two are aliases and ToString on 55 may return
                /// either name.
                /// </summary>
                RLI_CAPITALPROPIOTRIB = 55,

                RLI_TERMGIRO = 56,

                PAR_CONFIGDONACIONES = 57,
                CAR_LPCONTABILIDAD = 58,

                PAR_CONFIGRECPPUA = 59,
                PAR_CONFIGPERCEPCIONES = 60,
                PAR_CONFIGRTAEXT = 61,
                /// <summary>
                /// PAR_CONFIGDISDIV, 62, is the one member that the constructor gives no text.
                /// </summary>
                PAR_CONFIGDISDIV = 62,

                RLI_CARGADESDEARCHIVO=63,
                CPTSImplificado=64,
                REAJUSTESPPM=65,
                CPTBASEIMPONIBLE = 66,
                CPTCAPITALAPORTADO = 67,
               CPTDISMINUCIONES = 68,
                DETERMINACIONISFUT = 69,
                ISFUTMANUAL=70,
                ISFUTAUTOMATICO=71,
                DONACIONES14D3=72,
                CARGA_BI_DESDEARCHIVOCONTA =73,
                CARGA_CPT_DESDEARCHIVOCONTA = 74,
                ConfCalculoTEF=75,
                MOVRRE = 76,
                CONTROLRENRET = 77,
                ProcesoRecalculo = 78
            }
            /// <summary>
            /// Code numbers for Anexo 3, in ascending order from 146 to 319.
            /// </summary>
            public enum CodigosAnexo3
            {
                GRechazadosAfIUArt21IGCAd = 146, //Agregar para Anexo 3
                GRechazadosNoAf = 154, //Agregar para Anexo 3
                GRechazadosSAum = 162, //Agregar para Anexo 3
                IngNoRentaREXINR = 165, //Agregar para Anexo 3
				IngExentosREXEX = 168,
                Donaciones = 170, //Agregar para Anexo 3
                Impuestos = 186, //Agregar para Anexo 3
                ProvisionesVarias = 192, //Agregar para Anexo 3
                EstVariasAjCont = 201, //Agregar para Anexo 3
			    DeprecFinanc = 209,
                CredImpPagExt = 319 // RREE- se agrega al Anexo 3 Lp
                
            }
            public enum CodigosAnexo4
            {
                GRechazadosAfIUArt21IGC = 4, //Agregar para Anexo 4
                GRechazadosNoAfNA = 12 //Agregar para Anexo 4
            }
            public enum TipoAccion
            {
                Ingresar = 1,
                Modificar = 2,
                Eliminar = 3,
                Recálculo = 4
            }
            /// <summary>
            /// The lists are created before any Add, and the module and functionality entries are
            /// added in groups. Within a group, the module entry comes first and its
            /// functionalities follow. Order matters only for duplicate functionality keys, because
            /// TipoFuncionalidadGlosa returns the first match.
            /// </summary>
            public ConstantesAuditoria()
            {
                ListTipoAccion = new List<DrareNor.ParVal>();  
                
                ListTipoModulo = new List<DrareNor.ParVal>();
                ListTipoFuncionalidad = new List<DrareNor.ParVal>();
                   
                // Keys and texts mirror the TipoAccion enum, 1 to 4, including the accented
                // Recálculo.
                ListTipoAccion.Add(new DrareNor.ParVal(1, "Ingresar"));
                ListTipoAccion.Add(new DrareNor.ParVal(2, "Modificar"));
                ListTipoAccion.Add(new DrareNor.ParVal(3, "Eliminar"));
                ListTipoAccion.Add(new DrareNor.ParVal(4, "Recálculo"));

                ListTipoModulo.Add(new DrareNor.ParVal(1, "Renta Líquida Imponible"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(1, "AGA-NR-NASIG (AGREGADOS ADEUDADOS, NO REAJUSTABLES, NO ASIGNABLES)"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(2, "AGA-NR-NASIG-RE (CRÉDITOS POR IMPUESTOS PAGADOS EN EL EXTRANJERO)"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(3, "AGP-R-ASIG (AGREGADOS PAGADOS, REAJUSTABLES, ASIGNABLES)"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(4, "AGP-R-NASIG  (AGREGADOS PAGADOS, REAJUSTABLES, NO ASIGNABLES)"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(5, "DED-DEV-NR (DEDUCCIONES DEVENGADAS, NO REAJUSTABLES)"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(6, "DED-DEV-ZE (DEDUCCIONES DEVENGADAS, NO REAJUSTABLES)"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(7, "DED-PER-NR (DEDUCCIONES PERCIBIDAS, NO REAJUSTABLES)"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(8, "AGP-NR-NASIG (AGREGADOS PAGADOS, NO REAJUSTABLES, NO ASIGNABLES)"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(16, "INCENTIVO AL AHORRO PARA MEDIANAS EMPRESAS (LETRA E, ART. 14 LIR)"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(18, "AGP-PROV-R-PAG-MODAL (AGREGADOS PAGADOS PROVISIONADOS AÑOS ANTERIORES, PAGADOS AÑO ACTUAL, REAJUSTABLES Y ASIGNABLES)"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(19, "GASTO PROVISIONADOS EN AÑOS ANTERIORES NO AFECTOS AL IMPTO. ÚNICO ART. 21"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(20, "DEPRECIACIÓN FINANCIERA Y TRIBUTARIA"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(21, "Donaciones Calculadas por el Usuario"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(22, "BASE AFECTA A IDPC VOLUNTARIO PAGADO EN AÑOS ANTERIORES"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(23, "RESULTADO SEGÚN BALANCE"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(24, "Detalle de las Cantidades Percibidas"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(25, "Crédito por Impto. Pagado por Término de Giro"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(45, "Creditos por retiros o dividendos recibidos"));

                ListTipoFuncionalidad.Add(new DrareNor.ParVal(48, "Dividendos y retiros de utilidades"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(49, "Establecimientos Permanentes"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(50, "Marcas, Asesorias, Servicios, etc."));

                ListTipoFuncionalidad.Add(new DrareNor.ParVal(52, "Pérdida de Arrastre de Años anteriores"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(53, "Modal Agregado Adeudado"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(54, "CÁLCULO REVERSO DEL BENEFICIO DE LA LETRA C, DEL ART. 14 TER, PARA CONTRIBUYENTES DEL RÉGIMEN B"));
                // This first entry for key 55 is the text TipoFuncionalidadGlosa(55) returns,
                // because it is added before the UTM entry further down.
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(55, "PRORRATEO CAPITAL PROPIO TRIBUTARIO"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(56, "TERMINO DE GIRO"));

                ListTipoFuncionalidad.Add(new DrareNor.ParVal(51, "Donaciones Calculadas por el Sistema"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(63, "Capturar RLI desde archivo LP Conta"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(58, "Capturar Resultado según Balance desde archivo LP Conta"));

                ListTipoModulo.Add(new DrareNor.ParVal(6, "Registros Empresariales"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(28, "Ejecución del Motor de Cálculo"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(44, "Ejecución del Motor de Cálculo IDPC"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(29, "Determinación IDPC Voluntario"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(46, "Determinación de RAI al término del Ejercicio"));

                ListTipoModulo.Add(new DrareNor.ParVal(3, "IDPC e Imputación Créditos"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(9, "Contribuciones de Bienes Raíces"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(10, "Ingreso de Créditos"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(11, "RLI Proveniente de Zonas Francas"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(12, "Calcular IDPC a Pagar"));

                ListTipoModulo.Add(new DrareNor.ParVal(4, "Distribución Retiro o Dividendo"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(13, "Registro cronológico de Retiros de socios"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(14, "Dividendos distribuidos durante el año"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(15, "Prestamos y Ejecuciones de Bienes en Garantía"));


                ListTipoModulo.Add(new DrareNor.ParVal(5, "PARÁMETROS"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(26, "Actualización Online IPC"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(43, "Actualización Online UF"));
                // This second entry for key 55 is never returned by TipoFuncionalidadGlosa, since
                // FirstOrDefault stops at the earlier one.
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(55, "Actualización Online UTM"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(27, "Período de Actividad"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(57, "Donaciones Calculadas Plus"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(59, "Reconocimiento contable automatico del PPUA"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(60, "Credito sugerido Percepciones"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(61, "Ticket automatico de paises con CDTI en módulo de rentas externas"));

                ListTipoModulo.Add(new DrareNor.ParVal(7, "SOCIO O ACCIONISTA"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(30, "COMPOSICIÓN SOCIETARIA"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(31, "MANTENEDOR SOCIO O ACCIONISTA"));

                ListTipoModulo.Add(new DrareNor.ParVal(8, "ANEXO O CERTIFICADO"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(32, "Información sobre Rentas Atribuidas"));

                ListTipoModulo.Add(new DrareNor.ParVal(9, "FLUJOS, SALDOS"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(33, "Rentas Atribuidas de Terceros"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(34, "Saldos Iniciales"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(35, "Obtención y Carga de Saldos Iniciales"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(36, "Retiro en Exceso"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(47, "Saldos Transición"));


                ListTipoModulo.Add(new DrareNor.ParVal(2, "Fondo Utilidades Reinvertidas"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(37, "Control de Acciones Enajenadas"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(38, "Devoluciones de Capital"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(39, "Porcentaje de Derechos Sociales Enajenados"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(40, "Detalle de Reinversiones"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(41, "Enajenaciones Del Ejercicio - DS"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(42, "Enajenaciones Del Ejercicio - Acciones"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(65, "Reajustes de PPM"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(69, "Determinación ISFUT"));


                ListTipoModulo.Add(new DrareNor.ParVal(10, "CPT"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(66, "CPT Base Imponible"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(67, "CPT Capital Aportado"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(68, "CPT Disminuciones"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(64, "CPT General"));

                ListTipoModulo.Add(new DrareNor.ParVal(11, "ISFUT"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(71, "ISFUTAUTOMATICO"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(70, "ISFUTMANUAL"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(72, "Donaciones 14D3"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(74, "CARGA CPT DESDE ARCHIVO CONTA")); 
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(73, "CARGA BI DESDE ARCHIVO CONTA"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(75, "Configuración Cálculo de la TEF"));
                ListTipoModulo.Add(new DrareNor.ParVal(12, "MOVRRE"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(76, "MOVRRE"));

                ListTipoModulo.Add(new DrareNor.ParVal(13, "CONTROL RENTAS RETIRADAS"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(77, "CONTROL RENTAS RETIRADAS"));

                ListTipoModulo.Add(new DrareNor.ParVal(14, "ATRIBUTIVA"));
                ListTipoFuncionalidad.Add(new DrareNor.ParVal(78, "PROCESO RECÁLCULO"));

            }
        }
        /// <summary>
        /// A mutable key and text pair. The constructor only assigns both values and does not check
        /// the text for null.
        /// </summary>
        public class ParVal
        {
            public int Key {get; set;}
            public string Value { get; set; }
            public ParVal(int _key, string _value)
            {
                Key = _key;
                Value = _value;
            }
        }
    }
}
