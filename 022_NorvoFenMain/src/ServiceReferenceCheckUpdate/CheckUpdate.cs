#pragma warning disable 1591

namespace ServiceReferenceCheckUpdate {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.norvofen.com/CheckUpdate", ConfigurationName="ServiceReferenceCheckUpdate.CheckUpdate")]
    internal interface CheckUpdate {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/CheckUpdate/IsUpdatePresent", ReplyAction="http://webservices.norvofen.com/CheckUpdate/IsUpdatePresentResponse")]
        UpdatePresentCheckResult IsUpdatePresent(UpdatePresentCheckInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/CheckUpdate/IsUpdatePresent", ReplyAction="http://webservices.norvofen.com/CheckUpdate/IsUpdatePresentResponse")]
        System.Threading.Tasks.Task<UpdatePresentCheckResult> IsUpdatePresentAsync(UpdatePresentCheckInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/CheckUpdate/DownloadUpdate", ReplyAction="http://webservices.norvofen.com/CheckUpdate/DownloadUpdateResponse")]
        UpdatePresentDownloadResult DownloadUpdate(UpdatePresentCheckInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/CheckUpdate/DownloadUpdate", ReplyAction="http://webservices.norvofen.com/CheckUpdate/DownloadUpdateResponse")]
        System.Threading.Tasks.Task<UpdatePresentDownloadResult> DownloadUpdateAsync(UpdatePresentCheckInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/CheckUpdate/DownloadUpdate2", ReplyAction="http://webservices.norvofen.com/CheckUpdate/DownloadUpdate2Response")]
        UpdatePresentDownloadResult2 DownloadUpdate2(UpdatePresentCheckInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/CheckUpdate/DownloadUpdate2", ReplyAction="http://webservices.norvofen.com/CheckUpdate/DownloadUpdate2Response")]
        System.Threading.Tasks.Task<UpdatePresentDownloadResult2> DownloadUpdate2Async(UpdatePresentCheckInformation information);
    }
}

#pragma warning restore 1591
