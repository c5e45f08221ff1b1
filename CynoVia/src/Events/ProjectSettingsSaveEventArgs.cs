using System;

namespace CynoVia.Events
{
  /// <summary>
  /// Provides information for the project settings save event.
  /// </summary>
  public class ProjectSettingsSaveEventArgs : EventArgs
  {
    /// <summary>
    /// Gets the address of the webservice to be used.
    /// </summary>
    public string ServiceAddress { get; private set; }
    /// <summary>
    /// Initializes the event arguments with the specified server address.
    /// </summary>
    public ProjectSettingsSaveEventArgs(string serviceAddress)
    {
      // The address is stored exactly as given; null or empty text is accepted without checks.
      ServiceAddress = serviceAddress;
    }
  }
}
