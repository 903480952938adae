#pragma warning disable 1591

namespace ServiceReferenceMiscHelper {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.norvofen.com/MiscWebService", ConfigurationName="ServiceReferenceMiscHelper.MiscHelper")]
    internal interface MiscHelper {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/MiscWebService/Ping", ReplyAction="http://webservices.norvofen.com/MiscWebService/PingResponse")]
        MiscPingResult Ping(MiscPingInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/MiscWebService/Ping", ReplyAction="http://webservices.norvofen.com/MiscWebService/PingResponse")]
        System.Threading.Tasks.Task<MiscPingResult> PingAsync(MiscPingInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/MiscWebService/ReportImport", ReplyAction="http://webservices.norvofen.com/MiscWebService/ReportImportResponse")]
        ReportImportResult ReportImport(ReportImportInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/MiscWebService/ReportImport", ReplyAction="http://webservices.norvofen.com/MiscWebService/ReportImportResponse")]
        System.Threading.Tasks.Task<ReportImportResult> ReportImportAsync(ReportImportInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/MiscWebService/QueryUINotification", ReplyAction="http://webservices.norvofen.com/MiscWebService/QueryUINotificationResponse")]
        MiscUINotificationResult QueryUINotification(MiscUINotificationInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/MiscWebService/QueryUINotification", ReplyAction="http://webservices.norvofen.com/MiscWebService/QueryUINotificationResponse")]
        System.Threading.Tasks.Task<MiscUINotificationResult> QueryUINotificationAsync(MiscUINotificationInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/MiscWebService/GetAdditionalClientSettings", ReplyAction="http://webservices.norvofen.com/MiscWebService/GetAdditionalClientSetting" +
            "sResponse")]
        AdditionalClientSettingsResult GetAdditionalClientSettings(AdditionalClientSettingsInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/MiscWebService/GetAdditionalClientSettings", ReplyAction="http://webservices.norvofen.com/MiscWebService/GetAdditionalClientSetting" +
            "sResponse")]
        System.Threading.Tasks.Task<AdditionalClientSettingsResult> GetAdditionalClientSettingsAsync(AdditionalClientSettingsInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/MiscWebService/GetFreewareVersionNotify", ReplyAction="http://webservices.norvofen.com/MiscWebService/GetFreewareVersionNotifyResp" +
            "onse")]
        FreewareVersionNotifyResult GetFreewareVersionNotify(FreewareVersionNotifyInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/MiscWebService/GetFreewareVersionNotify", ReplyAction="http://webservices.norvofen.com/MiscWebService/GetFreewareVersionNotifyResp" +
            "onse")]
        System.Threading.Tasks.Task<FreewareVersionNotifyResult> GetFreewareVersionNotifyAsync(FreewareVersionNotifyInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/MiscWebService/SendRecommendationEMailMessage", ReplyAction="http://webservices.norvofen.com/MiscWebService/SendRecommendationEMailMess" +
            "ageResponse")]
        void SendRecommendationEMailMessage(string senderAddress, string receiverAddresses, string subject, string body);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/MiscWebService/SendRecommendationEMailMessage", ReplyAction="http://webservices.norvofen.com/MiscWebService/SendRecommendationEMailMess" +
            "ageResponse")]
        System.Threading.Tasks.Task SendRecommendationEMailMessageAsync(string senderAddress, string receiverAddresses, string subject, string body);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/MiscWebService/SubscribeToNewsletter2", ReplyAction="http://webservices.norvofen.com/MiscWebService/SubscribeToNewsletter2Respon" +
            "se")]
        void SubscribeToNewsletter2(string emailAddress, string language3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/MiscWebService/SubscribeToNewsletter2", ReplyAction="http://webservices.norvofen.com/MiscWebService/SubscribeToNewsletter2Respon" +
            "se")]
        System.Threading.Tasks.Task SubscribeToNewsletter2Async(string emailAddress, string language3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/MiscWebService/Call", ReplyAction="http://webservices.norvofen.com/MiscWebService/CallResponse")]
        CallResult Call(CallInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.norvofen.com/MiscWebService/Call", ReplyAction="http://webservices.norvofen.com/MiscWebService/CallResponse")]
        System.Threading.Tasks.Task<CallResult> CallAsync(CallInformation information);
    }
}

#pragma warning restore 1591
