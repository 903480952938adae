#pragma warning disable 1591

namespace ServiceReferenceOnlineLayoutLibrary {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.norvofen.com/OnlineLayoutLibrary", ConfigurationName="ServiceReferenceOnlineLayoutLibrary.OnlineLayoutLibrary")]
    internal interface OnlineLayoutLibrary {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/OnlineLayoutLibrary/IsUpdatePresent", ReplyAction="http://webservices.norvofen.com/OnlineLayoutLibrary/IsUpdatePresentResponse" +
            "")]
        OnlineLayoutLibraryIsUpdatePresentResult IsUpdatePresent(OnlineLayoutLibraryIsUpdatePresentInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/OnlineLayoutLibrary/IsUpdatePresent", ReplyAction="http://webservices.norvofen.com/OnlineLayoutLibrary/IsUpdatePresentResponse" +
            "")]
        System.Threading.Tasks.Task<OnlineLayoutLibraryIsUpdatePresentResult> IsUpdatePresentAsync(OnlineLayoutLibraryIsUpdatePresentInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/OnlineLayoutLibrary/CheckDownloadLayout", ReplyAction="http://webservices.norvofen.com/OnlineLayoutLibrary/CheckDownloadLayoutRespons" +
            "e")]
        OnlineLayoutLibraryDownloadLayoutResult CheckDownloadLayout(OnlineLayoutLibraryDownloadLayoutInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/OnlineLayoutLibrary/CheckDownloadLayout", ReplyAction="http://webservices.norvofen.com/OnlineLayoutLibrary/CheckDownloadLayoutRespons" +
            "e")]
        System.Threading.Tasks.Task<OnlineLayoutLibraryDownloadLayoutResult> CheckDownloadLayoutAsync(OnlineLayoutLibraryDownloadLayoutInformation information);
    }
}

#pragma warning restore 1591
