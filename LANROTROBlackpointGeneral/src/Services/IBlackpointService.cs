namespace LANROTROBlackpointGeneral.Services
{
    using System.ServiceModel;

    /// <summary>
    /// Service that each running CAD plug-in hosts over NetTcp on its own port.
    /// </summary>
    [ServiceContract]
    public interface IBlackpointService
    {
        [OperationContract]
        void RunOpsMode();

        [OperationContract]
        bool IsDrawingActive();

        [OperationContract]
        bool IsQuiescent();

        [OperationContract]
        string GetProcessExecutableLocation();

        [OperationContract]
        int TestMe();
    }
}
