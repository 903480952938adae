#pragma warning disable 1591

namespace ServiceReferenceOnlineImageLibrary {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.norvofen.com/OnlineImageLibrary", ConfigurationName="ServiceReferenceOnlineImageLibrary.OnlineImageLibrary")]
    internal interface OnlineImageLibrary {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/OnlineImageLibrary/Ping", ReplyAction="http://webservices.norvofen.com/OnlineImageLibrary/PingResponse")]
        OnlineImageLibraryPingResult Ping(OnlineImageLibraryPingInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/OnlineImageLibrary/Ping", ReplyAction="http://webservices.norvofen.com/OnlineImageLibrary/PingResponse")]
        System.Threading.Tasks.Task<OnlineImageLibraryPingResult> PingAsync(OnlineImageLibraryPingInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/OnlineImageLibrary/GetCategories", ReplyAction="http://webservices.norvofen.com/OnlineImageLibrary/GetCategoriesResponse")]
        OnlineImageLibraryCategoriesResult GetCategories(OnlineImageLibraryCategoriesInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/OnlineImageLibrary/GetCategories", ReplyAction="http://webservices.norvofen.com/OnlineImageLibrary/GetCategoriesResponse")]
        System.Threading.Tasks.Task<OnlineImageLibraryCategoriesResult> GetCategoriesAsync(OnlineImageLibraryCategoriesInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/OnlineImageLibrary/GetImageDefinitions", ReplyAction="http://webservices.norvofen.com/OnlineImageLibrary/GetImageDefinitionsRespon" +
            "se")]
        OnlineImageLibraryImageDefinitionsResult GetImageDefinitions(OnlineImageLibraryImageDefinitionsInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/OnlineImageLibrary/GetImageDefinitions", ReplyAction="http://webservices.norvofen.com/OnlineImageLibrary/GetImageDefinitionsRespon" +
            "se")]
        System.Threading.Tasks.Task<OnlineImageLibraryImageDefinitionsResult> GetImageDefinitionsAsync(OnlineImageLibraryImageDefinitionsInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/OnlineImageLibrary/DownloadImages", ReplyAction="http://webservices.norvofen.com/OnlineImageLibrary/DownloadImagesResponse")]
        OnlineImageLibraryImageDownloadResult DownloadImages(OnlineImageLibraryImageDownloadInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/OnlineImageLibrary/DownloadImages", ReplyAction="http://webservices.norvofen.com/OnlineImageLibrary/DownloadImagesResponse")]
        System.Threading.Tasks.Task<OnlineImageLibraryImageDownloadResult> DownloadImagesAsync(OnlineImageLibraryImageDownloadInformation information);
    }
}

#pragma warning restore 1591
