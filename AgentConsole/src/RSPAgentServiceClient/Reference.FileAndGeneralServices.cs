/*
 * Declares the client-side WCF contracts the console uses to call a remote agent service: one for
 * file operations and one for status, connection tests and registration. Each operation has
 * explicit action and reply-action strings, which route the request and match its reply, and a
 * typed RSPFault fault contract, so a declared service error reaches the caller as
 * FaultException<RSPFault>. The file contract is duplex: it names a callback contract that the
 * service invokes on the client while a call runs. A channel for it must therefore be built with a
 * callback instance over a duplex-capable binding. Each ConfigurationName links a contract to the
 * endpoint entries in configuration.
 */
namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    
    
    /// <summary>
    /// ConfigurationName must equal the contract attribute of an endpoint in configuration, or no
    /// endpoint can be found for it. Because CallbackContract is set, channels for this contract
    /// must be created through the duplex client types with an InstanceContext wrapping an
    /// IFileServiceCallback implementation, over a binding that supports callbacks.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="RSPAgentServiceClient.IFileService", CallbackContract=typeof(RSPAgentServiceClient.IFileServiceCallback), Namespace="http://service.vendor.example/smb/sbo/rsp/")]
    public interface IFileService {
        
        /// <summary>
        /// startPosition is a 64-bit offset, so files past 2 GB can still be addressed. bufferSize
        /// is sent in the request, and the value in the reply then overwrites the caller's
        /// variable. If a caller passes 65536, it must read bufferSize again after the call rather
        /// than assume 65536 came back. Parameter names become message element names, so renaming
        /// one breaks the match with the service.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IFileService/DownloadFile", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IFileService/DownloadFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IFileService/DownloadFileRSPFaultFault", Name="RSPFault")]
        byte[] DownloadFile(string folderName, string fileName, long startPosition, ref int bufferSize);
        
        /// <summary>
        /// Only a name is sent, with no location type as in FileExistsByLocationType, so the place
        /// searched is up to the service.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IFileService/FileExists", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IFileService/FileExistsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IFileService/FileExistsRSPFaultFault", Name="RSPFault")]
        bool FileExists(string fileName);
        
        /// <summary>
        /// The action literals are joined at compile time into one string. Any stray character at
        /// the join changes the action, and the service will no longer dispatch the call.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IFileService/FileExistsByLocationType", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IFileService/FileExistsByLocationTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IFileService/FileExistsByLocationTypeRSPFaultFau" +
            "lt", Name="RSPFault")]
        bool FileExistsByLocationType(BELTARIA.Agent.Console.RSPAgentServiceClient.FileContentLocationType fileLocationType, string fileName);
        
        /// <summary>
        /// The location type is an enum from the proxy types and is serialized by member name.
        /// Sending a numeric value that is not a defined member fails during serialization, before
        /// the request is sent.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IFileService/FolderExists", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IFileService/FolderExistsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IFileService/FolderExistsRSPFaultFault", Name="RSPFault")]
        bool FolderExists(BELTARIA.Agent.Console.RSPAgentServiceClient.FileContentLocationType fileLocationType, string folder);
        
        /// <summary>
        /// Returns a long, so sizes beyond the int range come back intact; like FileExists, it
        /// takes a bare name and no location type.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IFileService/GetFileSize", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IFileService/GetFileSizeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IFileService/GetFileSizeRSPFaultFault", Name="RSPFault")]
        long GetFileSize(string fileName);
        
        /// <summary>
        /// Each reply is deserialized into a new ObservableCollection. Edits to it stay local, and
        /// its change notifications fire only for later local edits, never for changes on the
        /// service.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IFileService/GetFilesInFolder", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IFileService/GetFilesInFolderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IFileService/GetFilesInFolderRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<string> GetFilesInFolder(BELTARIA.Agent.Console.RSPAgentServiceClient.FileContentLocationType fileLocationType, string folder);
        
        /// <summary>
        /// Selects files by category alone, with no folder argument, so the service decides which
        /// folder the category maps to.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IFileService/GetFilesInFolderByCategory", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IFileService/GetFilesInFolderByCategoryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IFileService/GetFilesInFolderByCategoryRSPFaul" +
            "tFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<string> GetFilesInFolderByCategory(BELTARIA.Agent.Console.RSPAgentServiceClient.FileCategory category);
        
        /// <summary>
        /// Free space comes back as a long; the parameter is named driverName and is passed through
        /// unchanged together with the location type.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IFileService/GetFreeDiskSpace", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IFileService/GetFreeDiskSpaceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IFileService/GetFreeDiskSpaceRSPFaultFault", Name="RSPFault")]
        long GetFreeDiskSpace(BELTARIA.Agent.Console.RSPAgentServiceClient.FileContentLocationType fileLocationType, string driverName);
        
        /// <summary>
        /// The version is passed as a plain string with no parsing or checks on the client, so any
        /// format rules are enforced only on the service side.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IFileService/GetPackageFileName", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IFileService/GetPackageFileNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IFileService/GetPackageFileNameRSPFaultFault", Name="RSPFault")]
        string GetPackageFileName(string versionNumber);
        
        /// <summary>
        /// The whole PackageEntity is serialized as a data contract, so each of its serialized
        /// members travels in the request; the fault action is split across two literals that must
        /// join exactly.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IFileService/GetPackageFileNameByPackage", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IFileService/GetPackageFileNameByPackageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IFileService/GetPackageFileNameByPackageRSPF" +
            "aultFault", Name="RSPFault")]
        string GetPackageFileNameByPackage(BELTARIA.Agent.Console.RSPAgentServiceClient.PackageEntity package);
        
        /// <summary>
        /// Returns a fresh collection per call, like GetFilesInFolder, taking the same
        /// location-type and folder pair.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IFileService/GetSubFolders", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IFileService/GetSubFoldersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IFileService/GetSubFoldersRSPFaultFault", Name="RSPFault")]
        System.Collections.ObjectModel.ObservableCollection<string> GetSubFolders(BELTARIA.Agent.Console.RSPAgentServiceClient.FileContentLocationType fileLocationType, string folder);
        
        /// <summary>
        /// Returns only a bool. A service-side error that is reported as RSPFault arrives as an
        /// exception instead of false.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IFileService/IsFolderWriteable", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IFileService/IsFolderWriteableResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IFileService/IsFolderWriteableRSPFaultFault", Name="RSPFault")]
        bool IsFolderWriteable(BELTARIA.Agent.Console.RSPAgentServiceClient.FileContentLocationType fileLocationType, string folder);
        
        /// <summary>
        /// data holds bytes to be written at startPosition under the given category.
        /// fileNameOnService is sent and then replaced by the reply's value, so read it after the
        /// call rather than assume it still equals fileName. overwriteExistingFile travels as
        /// given; how an existing file is treated is decided by the service.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IFileService/UploadFile", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IFileService/UploadFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IFileService/UploadFileRSPFaultFault", Name="RSPFault")]
        bool UploadFile(BELTARIA.Agent.Console.RSPAgentServiceClient.FileCategory category, byte[] data, long startPosition, string fileName, ref string fileNameOnService, bool overwriteExistingFile);
    }
    
    /// <summary>
    /// Carries no ServiceContract attribute of its own because it is bound through IFileService's
    /// CallbackContract. The client implements it and hands an instance to the duplex channel so
    /// the service can call back.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IFileServiceCallback {
        
        /// <summary>
        /// IsOneWay is not set, so this is request-reply: the service waits for the client handler
        /// to return. If callback dispatch needs a synchronization context whose thread is blocked
        /// waiting on the same service call, neither side can proceed. As a worked case, totalBytes
        /// 1000000 with transferedBytes 250000 gives 25 percent; a handler computing a ratio must
        /// guard totalBytes of zero.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IFileService/OnFileTransfer", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IFileService/OnFileTransferResponse")]
        void OnFileTransfer(string fileName, long totalBytes, long transferedBytes);
    }
    
    /// <summary>
    /// Unlike IFileService it has no callback contract, so an ordinary request-reply binding is
    /// enough for it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="RSPAgentServiceClient.IGeneralSerivce", Namespace="http://service.vendor.example/smb/sbo/rsp/")]
    public interface IGeneralSerivce {
        
        /// <summary>
        /// Takes no arguments and returns a long. If the service is unreachable, the call fails
        /// with a communication exception rather than an RSPFault.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/PingRSPService", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/PingRSPServiceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/PingRSPServiceRSPFaultFault", Name="RSPFault")]
        long PingRSPService();
        
        /// <summary>
        /// Sends a database entity and returns a formatted string. GetB1VersionNumber below takes
        /// the same entity type, so one populated instance can serve both calls.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetFormatedB1Version", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetFormatedB1VersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetFormatedB1VersionRSPFaultFau" +
            "lt", Name="RSPFault")]
        string GetFormatedB1Version(BELTARIA.Agent.Console.RSPAgentServiceClient.B1CommonDBEntity b1CommonDBEntity);
        
        /// <summary>
        /// The number comes back as a string, so any ordering or comparison the caller performs
        /// must parse it first; comparing the strings directly orders them by character.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetB1VersionNumber", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetB1VersionNumberResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetB1VersionNumberRSPFaultFaul" +
            "t", Name="RSPFault")]
        string GetB1VersionNumber(BELTARIA.Agent.Console.RSPAgentServiceClient.B1CommonDBEntity b1CommonDBEntity);
        
        /// <summary>
        /// No arguments; the value is produced on the service and returned as a string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetAgentLevelSystemNumber", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetAgentLevelSystemNumberResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetAgentLevelSystemNumberRSPFault" +
            "Fault", Name="RSPFault")]
        string GetAgentLevelSystemNumber();
        
        /// <summary>
        /// Mirrors GetAgentLevelSystemNumber: a parameterless string query whose fault action is
        /// split across two joined literals.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetAgentLevelInstallationNumber", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetAgentLevelInstallationNumberResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetAgentLevelInstallationNumberRS" +
            "PFaultFault", Name="RSPFault")]
        string GetAgentLevelInstallationNumber();
        
        /// <summary>
        /// Returns void but is still request-reply, so the caller blocks until the service finishes
        /// and receives any RSPFault raised during the reload.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/ReloadAgentLevelLicense", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/ReloadAgentLevelLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/ReloadAgentLevelLicenseRSPFaultFault" +
            "", Name="RSPFault")]
        void ReloadAgentLevelLicense();
        
        /// <summary>
        /// The returned entity is a deserialized copy taken at the moment of the call; it does not
        /// track later changes on the service, so poll again for fresh state.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetCurrentConnectionStatus", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetCurrentConnectionStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetCurrentConnectionStatusRSPF" +
            "aultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.ConnectionStatusMemoryEntity GetCurrentConnectionStatus();
        
        /// <summary>
        /// Sends a single ConnectionStatus enum value. As with other proxy enums, a value outside
        /// its defined members fails serialization on the client.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/UpdatePartnerWebdavConnectionStatus", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/UpdatePartnerWebdavConnectionStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/UpdatePartnerWebdavConnectionStatu" +
            "sRSPFaultFault", Name="RSPFault")]
        void UpdatePartnerWebdavConnectionStatus(BELTARIA.Agent.Console.RSPAgentServiceClient.ConnectionStatus connectionStatus);
        
        /// <summary>
        /// Same shape as UpdatePartnerWebdavConnectionStatus: one enum argument, no return value,
        /// completion signalled by the reply.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/UpdateSmtpConnectionStatus", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/UpdateSmtpConnectionStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/UpdateSmtpConnectionStatusRSPFa" +
            "ultFault", Name="RSPFault")]
        void UpdateSmtpConnectionStatus(BELTARIA.Agent.Console.RSPAgentServiceClient.ConnectionStatus connectionStatus);
        
        /// <summary>
        /// Same shape again, reporting one ConnectionStatus value for a third channel.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/UpdateSapConnectionStatus", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/UpdateSapConnectionStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/UpdateSapConnectionStatusRSPFau" +
            "ltFault", Name="RSPFault")]
        void UpdateSapConnectionStatus(BELTARIA.Agent.Console.RSPAgentServiceClient.ConnectionStatus connectionStatus);
        
        /// <summary>
        /// All four arguments are strings, so swapping two of them at a call site still compiles
        /// but sends the wrong values; the result is only a bool.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionPartnerChannel", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionPartnerChannelResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionPartnerChannelRSPFa" +
            "ultFault", Name="RSPFault")]
        bool TestConnectionPartnerChannel(string webDavAddress, string userName, string password, string certificateSerialNumber);
        
        /// <summary>
        /// Takes the same four strings plus an AuthenticationType and returns a ConnectionResult
        /// object instead of a bool. The action and reply-action are each built from two literals
        /// joined at compile time.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionPartnerChannelWithCertific" +
            "ate", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionPartnerChannelWithCe" +
            "rtificateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionPartnerChannelWithCe" +
            "rtificateRSPFaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.ConnectionResult TestConnectionPartnerChannelWithCertificate(string webDavAddress, string userName, string password, string certificateSerialNumber, BELTARIA.Agent.Console.RSPAgentServiceClient.AuthenticationType authType);
        
        /// <summary>
        /// Takes two strings, user name then password, and returns only a bool, like the
        /// partner-channel test.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionSAPChannel", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionSAPChannelResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionSAPChannelRSPFault" +
            "Fault", Name="RSPFault")]
        bool TestConnectionSAPChannel(string userName, string password);
        
        /// <summary>
        /// Adds an AuthenticationType to the two credentials and returns a ConnectionResult rather
        /// than a bool, parallel to the certificate variant of the partner-channel test.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionSAPChannelWithCertifica" +
            "te", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionSAPChannelWithCertifi" +
            "cateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionSAPChannelWithCertifi" +
            "cateRSPFaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.ConnectionResult TestConnectionSAPChannelWithCertificate(string userName, string password, BELTARIA.Agent.Console.RSPAgentServiceClient.AuthenticationType authType);
        
        /// <summary>
        /// recipients is serialized as a list of strings. SmtpSecurityLevel and
        /// SmtpAuthenticationType come from a namespace outside the proxy types, so their data
        /// contracts must match what the service expects. Several adjacent string arguments can be
        /// transposed without any compile error.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/SendTestEmail", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/SendTestEmailResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/SendTestEmailRSPFaultFault" +
            "", Name="RSPFault")]
        bool SendTestEmail(System.Collections.ObjectModel.ObservableCollection<string> recipients, string from, string serverName, int port, string userName, string password, BELTARIA.Agent.Common.NetMail.SmtpSecurityLevel securityLevel, string clientID, string clientSecret, BELTARIA.Agent.Common.NetMail.SmtpAuthenticationType smtpAuthType);
        
        /// <summary>
        /// Returns an int rather than a bool. useTrustedConnection, instance, tenant and
        /// sslHostName are all sent as given, with no checks on the client.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionDatabaseServer", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionDatabaseServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionDatabaseServerRS" +
            "PFaultFault", Name="RSPFault")]
        int TestConnectionDatabaseServer(BELTARIA.Agent.Console.RSPAgentServiceClient.DbServerType dbServerType, string server, bool useTrustedConnection, string userName, string password, string instance, string tenant, string sslHostName);
        
        /// <summary>
        /// enabled and useDefault are separate flags sent as given; address, port and credentials
        /// are passed through unchanged for the service to apply.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionProxyServer", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionProxyServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionProxyServerRSP" +
            "FaultFault", Name="RSPFault")]
        bool TestConnectionProxyServer(bool enabled, bool useDefault, string address, int port, string userName, string password);
        
        /// <summary>
        /// Four string credentials in a fixed order: techUser, techPass, suser, password. Mixing up
        /// their order at a call site compiles silently.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionSoftwareDownload", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionSoftwareDownloadResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionSoftwareDown" +
            "loadRSPFaultFault", Name="RSPFault")]
        bool TestConnectionSoftwareDownload(string techUser, string techPass, string suser, string password);
        
        /// <summary>
        /// useProxy is a plain flag sent with the request; the URI is passed as a string and is not
        /// validated on the client.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionSLDServer", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionSLDServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionSLDServerRSPFa" +
            "ultFault", Name="RSPFault")]
        bool TestConnectionSLDServer(string serverUri, string userName, string password, bool useProxy);
        
        /// <summary>
        /// Sends the UNC path and credentials as plain strings and returns only a bool.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionNetworkFolder", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionNetworkFolderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestConnectionNetworkFolde" +
            "rRSPFaultFault", Name="RSPFault")]
        bool TestConnectionNetworkFolder(string uncPath, string userName, string password);
        
        /// <summary>
        /// Returns an SLDVersion object deserialized from the reply for the given server URL.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetSLDVersion", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetSLDVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/GetSLDVersionRSPFaultFault" +
            "", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.SLDVersion GetSLDVersion(string serverUrl);
        
        /// <summary>
        /// Parameterless; the result is a proxy enum deserialized from the reply.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/ReturnInstallationType", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/ReturnInstallationTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/ReturnInstallationTypeRSP" +
            "FaultFault", Name="RSPFault")]
        BELTARIA.Agent.Console.RSPAgentServiceClient.SLDProxyInstallationType ReturnInstallationType();
        
        /// <summary>
        /// Sends a single string and returns nothing; success is shown only by the call completing
        /// without an exception.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/RegisterUserConsent", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/RegisterUserConsentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/RegisterUserConsentRSPFau" +
            "ltFault", Name="RSPFault")]
        void RegisterUserConsent(string userConsent);
        
        /// <summary>
        /// Sends a console access token, a server URL and a proxy flag; the bool result is produced
        /// entirely on the service.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/RegisterRSPService", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/RegisterRSPServiceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/RegisterRSPServiceRSPF" +
            "aultFault", Name="RSPFault")]
        bool RegisterRSPService(string accessTokenInConsole, string serverUrl, bool useProxy);
        
        /// <summary>
        /// Parameterless; returns a bool and may also fail with RSPFault, so callers need to handle
        /// both outcomes.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/DeleteRSPOIDCRegistrationData", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/DeleteRSPOIDCRegistrationDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/DeleteRSPOIDCRegistrationDa" +
            "taRSPFaultFault", Name="RSPFault")]
        bool DeleteRSPOIDCRegistrationData();
        
        /// <summary>
        /// Takes no arguments and returns void, so the only signals of the outcome are normal
        /// completion or a fault or communication exception.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestSMTPServiceConnection", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestSMTPServiceConnectionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestSMTPServiceConnecti" +
            "onRSPFaultFault", Name="RSPFault")]
        void TestSMTPServiceConnection();
        
        /// <summary>
        /// Parameterless and void like TestSMTPServiceConnection; the method name is used as it
        /// stands in both the action strings and the signature.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestSAPConnectin", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestSAPConnectinResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestSAPConnectinRSPFau" +
            "ltFault", Name="RSPFault")]
        void TestSAPConnectin();
        
        /// <summary>
        /// Also parameterless and void; as a request-reply call it blocks until the service has run
        /// its test and replied.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestWebDAVConnection", ReplyAction="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestWebDAVConnectionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault), Action="http://service.vendor.example/smb/sbo/rsp/IGeneralSerivce/TestWebDAVConnectionRSPFa" +
            "ultFault", Name="RSPFault")]
        void TestWebDAVConnection();
    }
}
