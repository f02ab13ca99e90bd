namespace DVMPro.DVMWebService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="IsSingle", WrapperNamespace="http://dvm-service.example/", IsWrapped=true)]
    public partial class IsSingleRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dvm-service.example/", Order=0)]
        public int id;

        public IsSingleRequest() {
        }

        public IsSingleRequest(int id) {
            this.id = id;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="IsSingleResponse", WrapperNamespace="http://dvm-service.example/", IsWrapped=true)]
    public partial class IsSingleResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dvm-service.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsSingleResult;

        public IsSingleResponse() {
        }

        public IsSingleResponse(System.Nullable<bool> IsSingleResult) {
            this.IsSingleResult = IsSingleResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadFile", WrapperNamespace="http://dvm-service.example/", IsWrapped=true)]
    public partial class UploadFileRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dvm-service.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] f;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dvm-service.example/", Order=1)]
        public string fileSubPath;

        public UploadFileRequest() {
        }

        public UploadFileRequest(byte[] f, string fileSubPath) {
            this.f = f;
            this.fileSubPath = fileSubPath;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadFileResponse", WrapperNamespace="http://dvm-service.example/", IsWrapped=true)]
    public partial class UploadFileResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dvm-service.example/", Order=0)]
        public string UploadFileResult;

        public UploadFileResponse() {
        }

        public UploadFileResponse(string UploadFileResult) {
            this.UploadFileResult = UploadFileResult;
        }
    }
}
