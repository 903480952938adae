#pragma warning disable 1591

namespace ServiceReferenceOnlineProjectTemplateLibrary {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.norvofen.com/OnlineProjectTemplateLibrary", ConfigurationName="ServiceReferenceOnlineProjectTemplateLibrary.OnlineProjectTemplateLibrary")]
    internal interface OnlineProjectTemplateLibrary {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/OnlineProjectTemplateLibrary/IsUpdatePresent", ReplyAction="http://webservices.norvofen.com/OnlineProjectTemplateLibrary/IsUpdatePresent" +
            "Response")]
        OnlineProjectTemplateLibraryIsUpdatePresentResult IsUpdatePresent(OnlineProjectTemplateLibraryIsUpdatePresentInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/OnlineProjectTemplateLibrary/IsUpdatePresent", ReplyAction="http://webservices.norvofen.com/OnlineProjectTemplateLibrary/IsUpdatePresent" +
            "Response")]
        System.Threading.Tasks.Task<OnlineProjectTemplateLibraryIsUpdatePresentResult> IsUpdatePresentAsync(OnlineProjectTemplateLibraryIsUpdatePresentInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/OnlineProjectTemplateLibrary/CheckDownloadProjectTemplate", ReplyAction="http://webservices.norvofen.com/OnlineProjectTemplateLibrary/CheckDownloadP" +
            "rojectTemplateResponse")]
        OnlineProjectTemplateLibraryDownloadProjectTemplateResult CheckDownloadProjectTemplate(OnlineProjectTemplateLibraryDownloadProjectTemplateInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/OnlineProjectTemplateLibrary/CheckDownloadProjectTemplate", ReplyAction="http://webservices.norvofen.com/OnlineProjectTemplateLibrary/CheckDownloadP" +
            "rojectTemplateResponse")]
        System.Threading.Tasks.Task<OnlineProjectTemplateLibraryDownloadProjectTemplateResult> CheckDownloadProjectTemplateAsync(OnlineProjectTemplateLibraryDownloadProjectTemplateInformation information);
    }
}

#pragma warning restore 1591
