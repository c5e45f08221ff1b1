/*
 * Subclasses FileManagerServiceClient, adding only a constructor that passes a binding and
 * endpoint address to its base.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using AutoSyncLib.Classes;
using AutoSyncLib.FileManagerServiceReference;
using Melvofen;
using Melvofen.IO;
using Melvofen.Linq;
using Melvofen.Logging;
using Melvofen.WCF;

namespace AutoSyncLib
{
    public class MyFileManagerServiceClient
        : FileManagerServiceClient
    {
        /// <summary>
        /// The caller supplies both transport and address; this class sets nothing else itself.
        /// </summary>
        public MyFileManagerServiceClient(Binding binding, EndpointAddress endpointAddress) : base(binding, endpointAddress)
        {
        }
    }
}
