/*
 * Runs a single call against a WCF service over net.tcp and reports the outcome as a Result
 * instead of throwing. Each call to Use builds a new buffered NetTcpBinding channel factory with
 * security mode None and hands the channel to the caller's delegate. It then closes the channel on
 * success or aborts it on failure.
 */
using System;
using System.ServiceModel;

namespace VelnoVex.ServiceClients
{
    public static class NetTcpService<T>
    {

        private static ChannelFactory<T> GetChannelFactory(Uri uri)
        {
            NetTcpBinding tcp = new NetTcpBinding();
            tcp.TransferMode = TransferMode.Buffered;
            tcp.Security.Mode = System.ServiceModel.SecurityMode.None;

            return new ChannelFactory<T>(tcp, new EndpointAddress(uri));
        }


        public static LANROTROBlackpointGeneral.Result Use(UseServiceDelegate<T> serviceCall, Uri uri)
        {
            LANROTROBlackpointGeneral.Result result = new LANROTROBlackpointGeneral.Result();
            // A null Uri fails at once, without creating any channel.
            if (uri == null)
            {
                result.Success = false;
                result.Message = "Service connection failed: Uri is null.";
                return result;
            }

            IClientChannel proxy = null;

            try
            {
                // Inside the try: Mono connects when the channel is made, so a service that is not
                // listening fails here.
                proxy = (IClientChannel)GetChannelFactory(uri).CreateChannel();
                serviceCall((T)proxy);

                proxy.Close();
                result.Success = true;
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Message = ex.ToString();
            }
            finally
            {
                // Abort runs whenever Success is false, including when Close itself threw, and the
                // null check covers failures before the channel existed.
                if(result.Success == false)
                {
                    proxy?.Abort();
                }
            }

            return result;
        }

        public delegate void UseServiceDelegate<serviceType>(serviceType proxy);
    }

}
