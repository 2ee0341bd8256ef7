namespace TorreFen {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PCServiceClient : System.ServiceModel.ClientBase<TorreFen.IPCService>, TorreFen.IPCService {
        
        public PCServiceClient() {
        }
        
        public PCServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PCServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PCServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PCServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string RegisterClient(string requestCode) {
            return base.Channel.RegisterClient(requestCode);
        }
        
        public string UpdateClientToPayVersion(string requestCode) {
            return base.Channel.UpdateClientToPayVersion(requestCode);
        }
        
        public string[] GetUpdateInfo(string requestCode) {
            return base.Channel.GetUpdateInfo(requestCode);
        }
    }
}
