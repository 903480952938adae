#pragma warning disable 1591

namespace ServiceReferenceOnlineArticleGroupLibrary {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.norvofen.com/OnlineArticleGroupLibrary", ConfigurationName="ServiceReferenceOnlineArticleGroupLibrary.OnlineArticleGroupLibrary")]
    internal interface OnlineArticleGroupLibrary {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/OnlineArticleGroupLibrary/IsUpdatePresent", ReplyAction="http://webservices.norvofen.com/OnlineArticleGroupLibrary/IsUpdatePresentRespon" +
            "se")]
        OnlineArticleGroupLibraryIsUpdatePresentResult IsUpdatePresent(OnlineArticleGroupLibraryIsUpdatePresentInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/OnlineArticleGroupLibrary/IsUpdatePresent", ReplyAction="http://webservices.norvofen.com/OnlineArticleGroupLibrary/IsUpdatePresentRespon" +
            "se")]
        System.Threading.Tasks.Task<OnlineArticleGroupLibraryIsUpdatePresentResult> IsUpdatePresentAsync(OnlineArticleGroupLibraryIsUpdatePresentInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/OnlineArticleGroupLibrary/CheckDownloadArticleGroup", ReplyAction="http://webservices.norvofen.com/OnlineArticleGroupLibrary/CheckDownloadArticl" +
            "eGroupResponse")]
        OnlineArticleGroupLibraryDownloadArticleGroupResult CheckDownloadArticleGroup(OnlineArticleGroupLibraryDownloadArticleGroupInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/OnlineArticleGroupLibrary/CheckDownloadArticleGroup", ReplyAction="http://webservices.norvofen.com/OnlineArticleGroupLibrary/CheckDownloadArticl" +
            "eGroupResponse")]
        System.Threading.Tasks.Task<OnlineArticleGroupLibraryDownloadArticleGroupResult> CheckDownloadArticleGroupAsync(OnlineArticleGroupLibraryDownloadArticleGroupInformation information);
    }
}

#pragma warning restore 1591
