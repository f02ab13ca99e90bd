namespace Updater.BRADANEXWebService {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ServiceSoapClient : System.ServiceModel.ClientBase<ServiceSoap>, ServiceSoap {

        public ServiceSoapClient() {
        }

        public ServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        public System.Data.DataSet GetSWUpdateList(int version) {
            return base.Channel.GetSWUpdateList(version);
        }

        public System.Data.DataSet GetSWUpdateList64(int version) {
            return base.Channel.GetSWUpdateList64(version);
        }
    }
}
