namespace ServiceReferenceBuddyCommunication {
    using System.Runtime.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NorvoFenBuddyFunctionCallInput", Namespace="http://schemas.datacontract.org/2004/07/NorvoFen.B" +
        "ackendWebApplication.SoapServices.WebServicesInformations.NorvoFenBuddyCommu" +
        "nication")]
    internal class NorvoFenBuddyFunctionCallInput {
        private string ApiKeyField;
        
        private NorvoFenBuddyPair[] DataField;
        
        private NorvoFenBuddySafeApplicationEnvironmentInformation EnvironmentInfoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ApiKey {
            get {
                return this.ApiKeyField;
            }
            set {
                this.ApiKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal NorvoFenBuddyPair[] Data {
            get {
                return this.DataField;
            }
            set {
                this.DataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal NorvoFenBuddySafeApplicationEnvironmentInformation EnvironmentInfo {
            get {
                return this.EnvironmentInfoField;
            }
            set {
                this.EnvironmentInfoField = value;
            }
        }
    }
}
