namespace ServiceReferenceMiscHelper {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.sitebuilder.example/MiscWebService", ConfigurationName="ServiceReferenceMiscHelper.MiscHelper")]
    internal interface MiscHelper {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sitebuilder.example/MiscWebService/Ping", ReplyAction="http://webservices.sitebuilder.example/MiscWebService/PingResponse")]
        MiscPingResult Ping(MiscPingInformation information);

        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sitebuilder.example/MiscWebService/Ping", ReplyAction="http://webservices.sitebuilder.example/MiscWebService/PingResponse")]
        System.Threading.Tasks.Task<MiscPingResult> PingAsync(MiscPingInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sitebuilder.example/MiscWebService/ReportImport", ReplyAction="http://webservices.sitebuilder.example/MiscWebService/ReportImportResponse")]
        ReportImportResult ReportImport(ReportImportInformation information);

        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sitebuilder.example/MiscWebService/ReportImport", ReplyAction="http://webservices.sitebuilder.example/MiscWebService/ReportImportResponse")]
        System.Threading.Tasks.Task<ReportImportResult> ReportImportAsync(ReportImportInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sitebuilder.example/MiscWebService/QueryUINotification", ReplyAction="http://webservices.sitebuilder.example/MiscWebService/QueryUINotificationResponse" +
            "")]
        MiscUINotificationResult QueryUINotification(MiscUINotificationInformation information);

        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sitebuilder.example/MiscWebService/QueryUINotification", ReplyAction="http://webservices.sitebuilder.example/MiscWebService/QueryUINotificationResponse" +
            "")]
        System.Threading.Tasks.Task<MiscUINotificationResult> QueryUINotificationAsync(MiscUINotificationInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sitebuilder.example/MiscWebService/GetAdditionalClientSettings", ReplyAction="http://webservices.sitebuilder.example/MiscWebService/GetAdditionalClientSettingsRes" +
            "ponse")]
        AdditionalClientSettingsResult GetAdditionalClientSettings(AdditionalClientSettingsInformation information);

        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sitebuilder.example/MiscWebService/GetAdditionalClientSettings", ReplyAction="http://webservices.sitebuilder.example/MiscWebService/GetAdditionalClientSettingsRes" +
            "ponse")]
        System.Threading.Tasks.Task<AdditionalClientSettingsResult> GetAdditionalClientSettingsAsync(AdditionalClientSettingsInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sitebuilder.example/MiscWebService/GetFreewareVersionNotify", ReplyAction="http://webservices.sitebuilder.example/MiscWebService/GetFreewareVersionNotifyRespon" +
            "se")]
        FreewareVersionNotifyResult GetFreewareVersionNotify(FreewareVersionNotifyInformation information);

        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sitebuilder.example/MiscWebService/GetFreewareVersionNotify", ReplyAction="http://webservices.sitebuilder.example/MiscWebService/GetFreewareVersionNotifyRespon" +
            "se")]
        System.Threading.Tasks.Task<FreewareVersionNotifyResult> GetFreewareVersionNotifyAsync(FreewareVersionNotifyInformation information);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sitebuilder.example/MiscWebService/SendRecommendationEMailMessage", ReplyAction="http://webservices.sitebuilder.example/MiscWebService/SendRecommendationEMailMessageRes" +
            "ponse")]
        void SendRecommendationEMailMessage(string senderAddress, string receiverAddresses, string subject, string body);

        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sitebuilder.example/MiscWebService/SendRecommendationEMailMessage", ReplyAction="http://webservices.sitebuilder.example/MiscWebService/SendRecommendationEMailMessageRes" +
            "ponse")]
        System.Threading.Tasks.Task SendRecommendationEMailMessageAsync(string senderAddress, string receiverAddresses, string subject, string body);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sitebuilder.example/MiscWebService/SubscribeToNewsletter2", ReplyAction="http://webservices.sitebuilder.example/MiscWebService/SubscribeToNewslette" +
            "r2Response")]
        void SubscribeToNewsletter2(string emailAddress, string language3);

        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sitebuilder.example/MiscWebService/SubscribeToNewsletter2", ReplyAction="http://webservices.sitebuilder.example/MiscWebService/SubscribeToNewslette" +
            "r2Response")]
        System.Threading.Tasks.Task SubscribeToNewsletter2Async(string emailAddress, string language3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sitebuilder.example/MiscWebService/Call", ReplyAction="http://webservices.sitebuilder.example/MiscWebService/CallResponse")]
        CallResult Call(CallInformation information);

        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sitebuilder.example/MiscWebService/Call", ReplyAction="http://webservices.sitebuilder.example/MiscWebService/CallResponse")]
        System.Threading.Tasks.Task<CallResult> CallAsync(CallInformation information);
    }
}
