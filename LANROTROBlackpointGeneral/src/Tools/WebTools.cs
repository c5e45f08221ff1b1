namespace LANROTROBlackpointGeneral.Tools
{
    using System;

    public static class WebTools
    {
        /// <summary>
        /// Name of the user the program runs as.
        /// </summary>
        public static string GetWindowsUserName()
        {
            return Environment.UserName;
        }

        /// <summary>
        /// The portal address as typed, made whole: trimmed, https:// put in front when it names
        /// no scheme, and ending with "/". Text that is no address comes back trimmed.
        /// </summary>
        public static string RebuildPortalUri(string portalAddress)
        {
            string address = (portalAddress ?? string.Empty).Trim();
            Uri uri;
            if (address.Length == 0 || !Uri.TryCreate(address.Contains("://") ? address : "https://" + address, UriKind.Absolute, out uri))
            {
                return address;
            }
            UriBuilder builder = new UriBuilder(uri);
            if (!builder.Path.EndsWith("/"))
            {
                builder.Path += "/";
            }
            return builder.Uri.ToString();
        }
    }
}
