namespace BTLocalizerGUI.LocalizerWCF {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class WCFServiceClient : System.ServiceModel.ClientBase<IWCFService>, IWCFService {
        
        public WCFServiceClient() {
        }
        
        public WCFServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public WCFServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WCFServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public WCFServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void setImmediateUpdate(bool value) {
            base.Channel.setImmediateUpdate(value);
        }
        
        public System.Collections.Generic.List<BTLocalizerGUI.LocalizerWCF.FileForDevice> SaveFilesInPath(BTLocalizerGUI.LocalizerWCF.LPZFile f, string path) {
            return base.Channel.SaveFilesInPath(f, path);
        }
        
        public System.Collections.Generic.List<BTLocalizerGUI.LocalizerWCF.SupportedLanguage> getLanguagesFromDevicesAndFWVersion(System.Collections.Generic.List<BTLocalizerGUI.LocalizerWCF.Device> deviceList, string fwVersion) {
            return base.Channel.getLanguagesFromDevicesAndFWVersion(deviceList, fwVersion);
        }
        
        public System.Collections.Generic.List<BTLocalizerGUI.LocalizerWCF.LPZFile> getLPZs(bool noUnicode) {
            return base.Channel.getLPZs(noUnicode);
        }
        
        public System.Collections.Generic.List<BTLocalizerGUI.LocalizerWCF.LPZFile> getLatestLPZs(string fwVersion) {
            return base.Channel.getLatestLPZs(fwVersion);
        }
        
        public BTLocalizerGUI.LocalizerWCF.LPZFile getLPZ(string packageID, string version) {
            return base.Channel.getLPZ(packageID, version);
        }
        
        public System.Collections.Generic.List<BTLocalizerGUI.LocalizerWCF.LPZFile> getLPZsFromDevicesANDFWVersion(System.Collections.Generic.List<BTLocalizerGUI.LocalizerWCF.Device> deviceList, string fwVersion) {
            return base.Channel.getLPZsFromDevicesANDFWVersion(deviceList, fwVersion);
        }
        
        public System.Collections.Generic.List<BTLocalizerGUI.LocalizerWCF.LPZFile> getLPZsFromLanguageDevicesANDFWVersion(BTLocalizerGUI.LocalizerWCF.SupportedLanguage lang, System.Collections.Generic.List<BTLocalizerGUI.LocalizerWCF.Device> deviceList, string fwVersion) {
            return base.Channel.getLPZsFromLanguageDevicesANDFWVersion(lang, deviceList, fwVersion);
        }
        
        public string getLPZPath() {
            return base.Channel.getLPZPath();
        }
        
        public bool isUpToDateLPZLists(System.Collections.Generic.List<BTLocalizerGUI.LocalizerWCF.LPZFile> list) {
            return base.Channel.isUpToDateLPZLists(list);
        }
        
        public BTLocalizerGUI.LocalizerWCF.SupportedLanguage getDefaultLanguage(BTLocalizerGUI.LocalizerWCF.LPZFile f) {
            return base.Channel.getDefaultLanguage(f);
        }
        
        public BTLocalizerGUI.LocalizerWCF.OperationResult GetResult() {
            return base.Channel.GetResult();
        }
        
        public int getNumberOfLPZ() {
            return base.Channel.getNumberOfLPZ();
        }
    }
}
