#pragma warning disable 1591

namespace ServiceReferenceDynamicCodeLoader {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.norvofen.com/DynamicCodeLoader", ConfigurationName="ServiceReferenceDynamicCodeLoader.DynamicCodeLoader")]
    internal interface DynamicCodeLoader {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/DynamicCodeLoader/CheckDownloadModule", ReplyAction="http://webservices.norvofen.com/DynamicCodeLoader/CheckDownloadModuleResponse" +
            "")]
        DynamicCodeLoaderResult CheckDownloadModule(DynamicCodeLoaderInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/DynamicCodeLoader/CheckDownloadModule", ReplyAction="http://webservices.norvofen.com/DynamicCodeLoader/CheckDownloadModuleResponse" +
            "")]
        System.Threading.Tasks.Task<DynamicCodeLoaderResult> CheckDownloadModuleAsync(DynamicCodeLoaderInformation information);
    }
}

#pragma warning restore 1591
