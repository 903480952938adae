namespace ServiceReferenceBuddyCommunication {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.sitebuilder.example/NorvoFenBuddyCommunication", ConfigurationName="ServiceReferenceBuddyCommunication.NorvoFenBuddyCommunication")]
    internal interface NorvoFenBuddyCommunication {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sitebuilder.example/NorvoFenBuddyCommunication/CallFunction", ReplyAction="http://webservices.sitebuilder.example/NorvoFenBuddyCommunication/CallFunctionRespons" +
            "e")]
        NorvoFenBuddyFunctionCallResult CallFunction(NorvoFenBuddyFunctionCallInput input);

        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sitebuilder.example/NorvoFenBuddyCommunication/CallFunction", ReplyAction="http://webservices.sitebuilder.example/NorvoFenBuddyCommunication/CallFunctionRespons" +
            "e")]
        System.Threading.Tasks.Task<NorvoFenBuddyFunctionCallResult> CallFunctionAsync(NorvoFenBuddyFunctionCallInput input);
    }
}
