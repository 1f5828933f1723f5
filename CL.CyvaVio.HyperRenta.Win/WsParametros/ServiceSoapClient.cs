namespace CL.CyvaVio.HyperRenta.Win.WsParametros {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ServiceSoapClient : System.ServiceModel.ClientBase<CL.CyvaVio.HyperRenta.Win.WsParametros.ServiceSoap>, CL.CyvaVio.HyperRenta.Win.WsParametros.ServiceSoap {
        
        public ServiceSoapClient() {
        }
        
        public ServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CL.CyvaVio.HyperRenta.Win.WsParametros.TraerLstParamResponse CL.CyvaVio.HyperRenta.Win.WsParametros.ServiceSoap.TraerLstParam(CL.CyvaVio.HyperRenta.Win.WsParametros.TraerLstParamRequest request) {
            return base.Channel.TraerLstParam(request);
        }
        
        public CL.CyvaVio.HyperRenta.Win.WsParametros.LstParam TraerLstParam(int Mesini, int anioini, int Mesf, int aniof) {
            CL.CyvaVio.HyperRenta.Win.WsParametros.TraerLstParamRequest inValue = new CL.CyvaVio.HyperRenta.Win.WsParametros.TraerLstParamRequest();
            inValue.Body = new CL.CyvaVio.HyperRenta.Win.WsParametros.TraerLstParamRequestBody();
            inValue.Body.Mesini = Mesini;
            inValue.Body.anioini = anioini;
            inValue.Body.Mesf = Mesf;
            inValue.Body.aniof = aniof;
            CL.CyvaVio.HyperRenta.Win.WsParametros.TraerLstParamResponse retVal = ((CL.CyvaVio.HyperRenta.Win.WsParametros.ServiceSoap)(this)).TraerLstParam(inValue);
            return retVal.Body.TraerLstParamResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CL.CyvaVio.HyperRenta.Win.WsParametros.TraerLstTipoParamResponse CL.CyvaVio.HyperRenta.Win.WsParametros.ServiceSoap.TraerLstTipoParam(CL.CyvaVio.HyperRenta.Win.WsParametros.TraerLstTipoParamRequest request) {
            return base.Channel.TraerLstTipoParam(request);
        }
        
        public CL.CyvaVio.HyperRenta.Win.WsParametros.LstParam TraerLstTipoParam(int Mesini, int anioini, int Mesf, int aniof, string Tipo) {
            CL.CyvaVio.HyperRenta.Win.WsParametros.TraerLstTipoParamRequest inValue = new CL.CyvaVio.HyperRenta.Win.WsParametros.TraerLstTipoParamRequest();
            inValue.Body = new CL.CyvaVio.HyperRenta.Win.WsParametros.TraerLstTipoParamRequestBody();
            inValue.Body.Mesini = Mesini;
            inValue.Body.anioini = anioini;
            inValue.Body.Mesf = Mesf;
            inValue.Body.aniof = aniof;
            inValue.Body.Tipo = Tipo;
            CL.CyvaVio.HyperRenta.Win.WsParametros.TraerLstTipoParamResponse retVal = ((CL.CyvaVio.HyperRenta.Win.WsParametros.ServiceSoap)(this)).TraerLstTipoParam(inValue);
            return retVal.Body.TraerLstTipoParamResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CL.CyvaVio.HyperRenta.Win.WsParametros.TraerParamXTipoMesAnioResponse CL.CyvaVio.HyperRenta.Win.WsParametros.ServiceSoap.TraerParamXTipoMesAnio(CL.CyvaVio.HyperRenta.Win.WsParametros.TraerParamXTipoMesAnioRequest request) {
            return base.Channel.TraerParamXTipoMesAnio(request);
        }
        
        public CL.CyvaVio.HyperRenta.Win.WsParametros.Parametro TraerParamXTipoMesAnio(string tipo, int mes, int anio) {
            CL.CyvaVio.HyperRenta.Win.WsParametros.TraerParamXTipoMesAnioRequest inValue = new CL.CyvaVio.HyperRenta.Win.WsParametros.TraerParamXTipoMesAnioRequest();
            inValue.Body = new CL.CyvaVio.HyperRenta.Win.WsParametros.TraerParamXTipoMesAnioRequestBody();
            inValue.Body.tipo = tipo;
            inValue.Body.mes = mes;
            inValue.Body.anio = anio;
            CL.CyvaVio.HyperRenta.Win.WsParametros.TraerParamXTipoMesAnioResponse retVal = ((CL.CyvaVio.HyperRenta.Win.WsParametros.ServiceSoap)(this)).TraerParamXTipoMesAnio(inValue);
            return retVal.Body.TraerParamXTipoMesAnioResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CL.CyvaVio.HyperRenta.Win.WsParametros.TraerParamDiarioXTipoFechaResponse CL.CyvaVio.HyperRenta.Win.WsParametros.ServiceSoap.TraerParamDiarioXTipoFecha(CL.CyvaVio.HyperRenta.Win.WsParametros.TraerParamDiarioXTipoFechaRequest request) {
            return base.Channel.TraerParamDiarioXTipoFecha(request);
        }
        
        public CL.CyvaVio.HyperRenta.Win.WsParametros.ParamDiario TraerParamDiarioXTipoFecha(string fecha, string tipo) {
            CL.CyvaVio.HyperRenta.Win.WsParametros.TraerParamDiarioXTipoFechaRequest inValue = new CL.CyvaVio.HyperRenta.Win.WsParametros.TraerParamDiarioXTipoFechaRequest();
            inValue.Body = new CL.CyvaVio.HyperRenta.Win.WsParametros.TraerParamDiarioXTipoFechaRequestBody();
            inValue.Body.fecha = fecha;
            inValue.Body.tipo = tipo;
            CL.CyvaVio.HyperRenta.Win.WsParametros.TraerParamDiarioXTipoFechaResponse retVal = ((CL.CyvaVio.HyperRenta.Win.WsParametros.ServiceSoap)(this)).TraerParamDiarioXTipoFecha(inValue);
            return retVal.Body.TraerParamDiarioXTipoFechaResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CL.CyvaVio.HyperRenta.Win.WsParametros.TraerParamDiarioXTipoPeriodoResponse CL.CyvaVio.HyperRenta.Win.WsParametros.ServiceSoap.TraerParamDiarioXTipoPeriodo(CL.CyvaVio.HyperRenta.Win.WsParametros.TraerParamDiarioXTipoPeriodoRequest request) {
            return base.Channel.TraerParamDiarioXTipoPeriodo(request);
        }
        
        public CL.CyvaVio.HyperRenta.Win.WsParametros.ParamDiario[] TraerParamDiarioXTipoPeriodo(string fecha, string fechafin, string tipo) {
            CL.CyvaVio.HyperRenta.Win.WsParametros.TraerParamDiarioXTipoPeriodoRequest inValue = new CL.CyvaVio.HyperRenta.Win.WsParametros.TraerParamDiarioXTipoPeriodoRequest();
            inValue.Body = new CL.CyvaVio.HyperRenta.Win.WsParametros.TraerParamDiarioXTipoPeriodoRequestBody();
            inValue.Body.fecha = fecha;
            inValue.Body.fechafin = fechafin;
            inValue.Body.tipo = tipo;
            CL.CyvaVio.HyperRenta.Win.WsParametros.TraerParamDiarioXTipoPeriodoResponse retVal = ((CL.CyvaVio.HyperRenta.Win.WsParametros.ServiceSoap)(this)).TraerParamDiarioXTipoPeriodo(inValue);
            return retVal.Body.TraerParamDiarioXTipoPeriodoResult;
        }
    }
}
