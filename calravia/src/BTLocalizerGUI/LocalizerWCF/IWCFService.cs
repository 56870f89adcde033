namespace BTLocalizerGUI.LocalizerWCF {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="LocalizerWCF.IWCFService")]
    public interface IWCFService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/setImmediateUpdate", ReplyAction="http://tempuri.org/IWCFService/setImmediateUpdateResponse")]
        void setImmediateUpdate(bool value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/SaveFilesInPath", ReplyAction="http://tempuri.org/IWCFService/SaveFilesInPathResponse")]
        System.Collections.Generic.List<BTLocalizerGUI.LocalizerWCF.FileForDevice> SaveFilesInPath(BTLocalizerGUI.LocalizerWCF.LPZFile f, string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/getLanguagesFromDevicesAndFWVersion", ReplyAction="http://tempuri.org/IWCFService/getLanguagesFromDevicesAndFWVersionResponse")]
        System.Collections.Generic.List<BTLocalizerGUI.LocalizerWCF.SupportedLanguage> getLanguagesFromDevicesAndFWVersion(System.Collections.Generic.List<BTLocalizerGUI.LocalizerWCF.Device> deviceList, string fwVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/getLPZs", ReplyAction="http://tempuri.org/IWCFService/getLPZsResponse")]
        System.Collections.Generic.List<BTLocalizerGUI.LocalizerWCF.LPZFile> getLPZs(bool noUnicode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/getLatestLPZs", ReplyAction="http://tempuri.org/IWCFService/getLatestLPZsResponse")]
        System.Collections.Generic.List<BTLocalizerGUI.LocalizerWCF.LPZFile> getLatestLPZs(string fwVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/getLPZ", ReplyAction="http://tempuri.org/IWCFService/getLPZResponse")]
        BTLocalizerGUI.LocalizerWCF.LPZFile getLPZ(string packageID, string version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/getLPZsFromDevicesANDFWVersion", ReplyAction="http://tempuri.org/IWCFService/getLPZsFromDevicesANDFWVersionResponse")]
        System.Collections.Generic.List<BTLocalizerGUI.LocalizerWCF.LPZFile> getLPZsFromDevicesANDFWVersion(System.Collections.Generic.List<BTLocalizerGUI.LocalizerWCF.Device> deviceList, string fwVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/getLPZsFromLanguageDevicesANDFWVersion", ReplyAction="http://tempuri.org/IWCFService/getLPZsFromLanguageDevicesANDFWVersionResponse")]
        System.Collections.Generic.List<BTLocalizerGUI.LocalizerWCF.LPZFile> getLPZsFromLanguageDevicesANDFWVersion(BTLocalizerGUI.LocalizerWCF.SupportedLanguage lang, System.Collections.Generic.List<BTLocalizerGUI.LocalizerWCF.Device> deviceList, string fwVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/getLPZPath", ReplyAction="http://tempuri.org/IWCFService/getLPZPathResponse")]
        string getLPZPath();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/isUpToDateLPZLists", ReplyAction="http://tempuri.org/IWCFService/isUpToDateLPZListsResponse")]
        bool isUpToDateLPZLists(System.Collections.Generic.List<BTLocalizerGUI.LocalizerWCF.LPZFile> list);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/getDefaultLanguage", ReplyAction="http://tempuri.org/IWCFService/getDefaultLanguageResponse")]
        BTLocalizerGUI.LocalizerWCF.SupportedLanguage getDefaultLanguage(BTLocalizerGUI.LocalizerWCF.LPZFile f);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetResult", ReplyAction="http://tempuri.org/IWCFService/GetResultResponse")]
        BTLocalizerGUI.LocalizerWCF.OperationResult GetResult();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/getNumberOfLPZ", ReplyAction="http://tempuri.org/IWCFService/getNumberOfLPZResponse")]
        int getNumberOfLPZ();
    }
}
