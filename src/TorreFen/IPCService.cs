namespace TorreFen {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.contract.example", ConfigurationName="IPCService")]
    public interface IPCService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.contract.example/IPCService/RegisterClient", ReplyAction="http://www.contract.example/IPCService/RegisterClientResponse")]
        string RegisterClient(string requestCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.contract.example/IPCService/UpdateClientToPayVersion", ReplyAction="http://www.contract.example/IPCService/UpdateClientToPayVersionResponse")]
        string UpdateClientToPayVersion(string requestCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.contract.example/IPCService/GetUpdateInfo", ReplyAction="http://www.contract.example/IPCService/GetUpdateInfoResponse")]
        string[] GetUpdateInfo(string requestCode);
    }
}
