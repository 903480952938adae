#pragma warning disable 1591

namespace ServiceReferenceCumulatedComponentsUpgrader {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.norvofen.com/CumulatedComponentsUpgrader", ConfigurationName="ServiceReferenceCumulatedComponentsUpgrader.CumulatedComponentsUpgrader")]
    internal interface CumulatedComponentsUpgrader {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/CumulatedComponentsUpgrader/CheckDownloadUpdates", ReplyAction="http://webservices.norvofen.com/CumulatedComponentsUpgrader/CheckDownloadUpdat" +
            "esResponse")]
        CumulatedComponentsUpdateCheckResult CheckDownloadUpdates(CumulatedComponentsUpdateCheckInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/CumulatedComponentsUpgrader/CheckDownloadUpdates", ReplyAction="http://webservices.norvofen.com/CumulatedComponentsUpgrader/CheckDownloadUpdat" +
            "esResponse")]
        System.Threading.Tasks.Task<CumulatedComponentsUpdateCheckResult> CheckDownloadUpdatesAsync(CumulatedComponentsUpdateCheckInformation information);
    }
}

#pragma warning restore 1591
