/*
 * Builds the WCF client used for each service call, choosing the binding from the scheme of the
 * configured service URL. Both bindings share two-hour send and receive timeouts, reliable
 * sessions and message quotas of 200,000,000. Apart from their names, they differ only in security
 * settings: transport security for https, none otherwise. After construction, every contract
 * operation's serializer is allowed an unlimited object graph.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace FileManagement.Client
{
    partial class FileManagerProxy
    {
        /// <summary>
        /// A new client is built on every call and is not cached. The comparison with
        /// Uri.UriSchemeHttps is exact, so an https URL gets the secured binding and any other
        /// scheme, such as http, gets the unsecured one.
        /// </summary>
        private AutoSyncLib.MyFileManagerServiceClient CreateClient()
        {
            Binding binding = null;
            // new Uri throws if ServiceUrl is null or not an absolute URI, before any client
            // exists.
            Uri serviceUri = new Uri(settings.ServiceUrl);
            if (serviceUri.Scheme == Uri.UriSchemeHttps)
            {
                binding = CreateHttpsBinding();
            }
            else
            {
                binding = CreateHttpBinding();
            }

            AutoSyncLib.MyFileManagerServiceClient FMC = new AutoSyncLib.MyFileManagerServiceClient(binding, new System.ServiceModel.EndpointAddress(settings.ServiceUrl));

            // Allow unlimited size objects to be submitted to the FileManager WCF methods.
            foreach (OperationDescription op in FMC.ChannelFactory.Endpoint.Contract.Operations)
            {
                // Find returns null for an operation without a data contract serializer behavior,
                // so only operations that have one get the raised limit.
                DataContractSerializerOperationBehavior dataContractBehavior = op.Behaviors.Find<DataContractSerializerOperationBehavior>();
                if (dataContractBehavior != null)
                {
                    dataContractBehavior.MaxItemsInObjectGraph = Int32.MaxValue;
                }
            }
            return FMC;
        }

        /// <summary>
        /// SecurityMode.None sends messages with neither transport nor message protection, and the
        /// quotas let a single received message reach 200,000,000 bytes, about 190 MB.
        /// </summary>
        private static WSHttpBinding CreateHttpBinding()
        {
            WSHttpBinding binding = new WSHttpBinding();
            binding.Name = "WSHttpBinding_IFileManagerService";
            binding.ReceiveTimeout = new TimeSpan(2, 0, 0);
            binding.SendTimeout = new TimeSpan(2, 0, 0);
            binding.ReliableSession.Enabled = true;
            binding.MaxReceivedMessageSize = 200000000;
            binding.MaxBufferPoolSize = 200000000;
            binding.ReaderQuotas.MaxDepth = 200000000;
            binding.ReaderQuotas.MaxStringContentLength = 200000000;
            binding.ReaderQuotas.MaxArrayLength = 200000000;
            binding.ReaderQuotas.MaxBytesPerRead = 200000000;
            binding.ReaderQuotas.MaxNameTableCharCount = 200000000;
            binding.Security.Mode = SecurityMode.None;
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
            binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
            binding.Security.Transport.Realm = "FileManager";
            binding.Security.Message.ClientCredentialType = MessageCredentialType.None;
            return binding;
        }

        /// <summary>
        /// SecurityMode.Transport relies on HTTPS for protection, and no client credential type is
        /// set here, so the binding's defaults apply; the other limits match the unsecured binding.
        /// </summary>
        private static WSHttpBinding CreateHttpsBinding()
        {
            WSHttpBinding binding = new WSHttpBinding();
            binding.Name = "WSHttpBinding_HTTPS_IFileManagerService";
            binding.ReceiveTimeout = new TimeSpan(2, 0, 0);
            binding.SendTimeout = new TimeSpan(2, 0, 0);
            binding.ReliableSession.Enabled = true;
            binding.MaxReceivedMessageSize = 200000000;
            binding.MaxBufferPoolSize = 200000000;
            binding.ReaderQuotas.MaxDepth = 200000000;
            binding.ReaderQuotas.MaxStringContentLength = 200000000;
            binding.ReaderQuotas.MaxArrayLength = 200000000;
            binding.ReaderQuotas.MaxBytesPerRead = 200000000;
            binding.ReaderQuotas.MaxNameTableCharCount = 200000000;
            binding.Security.Mode = SecurityMode.Transport;
            return binding;
        }

    }
}
