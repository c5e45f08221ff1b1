namespace AutoSyncLib.FileManagerServiceReference {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FileManagerServiceReference.IFileManagerService")]
    public interface IFileManagerService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileManagerService/GetWSVersion", ReplyAction="http://tempuri.org/IFileManagerService/GetWSVersionResponse")]
        string GetWSVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileManagerService/GetWSBuildNumber", ReplyAction="http://tempuri.org/IFileManagerService/GetWSBuildNumberResponse")]
        string GetWSBuildNumber();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileManagerService/GetAutoSyncZipUrl", ReplyAction="http://tempuri.org/IFileManagerService/GetAutoSyncZipUrlResponse")]
        string GetAutoSyncZipUrl();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileManagerService/GetSyncToken", ReplyAction="http://tempuri.org/IFileManagerService/GetSyncTokenResponse")]
        void GetSyncToken();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileManagerService/BeginAction", ReplyAction="http://tempuri.org/IFileManagerService/BeginActionResponse")]
        string[] BeginAction(bool isDownload, int repDocRID, string hash, long fileLength, bool isSheetUpload);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileManagerService/SetRepDocProjectName", ReplyAction="http://tempuri.org/IFileManagerService/SetRepDocProjectNameResponse")]
        void SetRepDocProjectName(int repDocRID, string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileManagerService/GetAvailSheetNumbers", ReplyAction="http://tempuri.org/IFileManagerService/GetAvailSheetNumbersResponse")]
        string[] GetAvailSheetNumbers(out bool matchSheetNumbers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileManagerService/GetRefObjInfo", ReplyAction="http://tempuri.org/IFileManagerService/GetRefObjInfoResponse")]
        string[] GetRefObjInfo(int repDocRID, int RepBORelRID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileManagerService/DeleteRepDocs", ReplyAction="http://tempuri.org/IFileManagerService/DeleteRepDocsResponse")]
        void DeleteRepDocs(int[] repDocRIDs, string[] fileNames, bool isAutoSyncOrDocumentSetManager);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileManagerService/CheckOutRepDocs", ReplyAction="http://tempuri.org/IFileManagerService/CheckOutRepDocsResponse")]
        void CheckOutRepDocs(int[] repDocRIDs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileManagerService/CheckInRepDocs", ReplyAction="http://tempuri.org/IFileManagerService/CheckInRepDocsResponse")]
        void CheckInRepDocs(int[] repDocRIDs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileManagerService/DetachFilesFromReleaseOrDocumentSet", ReplyAction="http://tempuri.org/IFileManagerService/DetachFilesFromReleaseOrDocumentSetResponse")]
        int[] DetachFilesFromReleaseOrDocumentSet(int[] repDocRIDs, int docSetRepDocRID, int repBORelRID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileManagerService/GetDocumentMetaData", ReplyAction="http://tempuri.org/IFileManagerService/GetDocumentMetaDataResponse")]
        AutoSyncLib.FileManagerServiceReference.InitDownloadResult GetDocumentMetaData(int communityRID, int repBORelRID, int[] repDocList, int fileVersion, bool includeBusinessObjects, bool autoSync);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileManagerService/InitializeGroupAutoSync", ReplyAction="http://tempuri.org/IFileManagerService/InitializeGroupAutoSyncResponse")]
        AutoSyncLib.FileManagerServiceReference.InitDownloadResult InitializeGroupAutoSync(int communityRID, int[] repDocList, string[] nameFilters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileManagerService/InitializeDownload", ReplyAction="http://tempuri.org/IFileManagerService/InitializeDownloadResponse")]
        AutoSyncLib.FileManagerServiceReference.InitDownloadResult InitializeDownload(int communityRID, int repBORelRID, int[] repDocList, bool includeBusinessObjects, string[] nameFilters, int[] fileVersions, bool launchEvents, bool includeDeleted, bool autoSync, bool isDocumentSetManager);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileManagerService/GetFilePart", ReplyAction="http://tempuri.org/IFileManagerService/GetFilePartResponse")]
        byte[] GetFilePart(int repDocRID, int fileVersion, long receivedBytes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileManagerService/InitializeBatchUpload", ReplyAction="http://tempuri.org/IFileManagerService/InitializeBatchUploadResponse")]
        AutoSyncLib.FileManagerServiceReference.InitBatchUploadResult InitializeBatchUpload(int parentRepDocRID, int repBORelRID, string[] folders, string[] files, string[] nameFilters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileManagerService/UploadFilePart", ReplyAction="http://tempuri.org/IFileManagerService/UploadFilePartResponse")]
        AutoSyncLib.FileManagerServiceReference.UploadResult UploadFilePart(int parentRepDocRID, string hash, long targetFileLength, byte[] data, long offset, bool IsSheetPart);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileManagerService/CommitFileUpload", ReplyAction="http://tempuri.org/IFileManagerService/CommitFileUploadResponse")]
        AutoSyncLib.FileManagerServiceReference.UploadResult CommitFileUpload(int parentRepDocRID, string filename, string hash, long targetFileLength, string comments, int DocSetRepDocRID, int repBORelRID, bool autoSync);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileManagerService/CommitSheetUpload", ReplyAction="http://tempuri.org/IFileManagerService/CommitSheetUploadResponse")]
        AutoSyncLib.FileManagerServiceReference.UploadResult CommitSheetUpload(string refObjType, int refObjRID, string filename, string hash, long targetFileLength, string comments, bool forceCreate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileManagerService/InitOPSDocumentSet", ReplyAction="http://tempuri.org/IFileManagerService/InitOPSDocumentSetResponse")]
        int InitOPSDocumentSet(string refObjType, int refObjRID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileManagerService/GetDownloadManagerInstaller", ReplyAction="http://tempuri.org/IFileManagerService/GetDownloadManagerInstallerResponse")]
        byte[] GetDownloadManagerInstaller();
    }
}
