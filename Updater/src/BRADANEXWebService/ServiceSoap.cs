namespace Updater.BRADANEXWebService {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://dvm-service.example/", ConfigurationName="BRADANEXWebService.ServiceSoap")]
    public interface ServiceSoap {

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetSWUpdateList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetSWUpdateList(int version);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetSWUpdateList64", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetSWUpdateList64(int version);
    }
}
