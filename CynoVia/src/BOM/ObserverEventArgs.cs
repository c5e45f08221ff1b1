/*
 * Event data carrying one RelayEventType as Command, set by the constructor and replaceable
 * through the property.
 */
using System;

namespace CynoVia.BOM
{
  public class ObserverEventArgs : EventArgs
  {
    private RelayEventType _command;

    public RelayEventType Command
    {
      get { return _command; }
      set { _command = value; }
    }

    /// <summary>
    /// Initializes a new instance
    /// </summary>
    public ObserverEventArgs(RelayEventType relayType)
    {
      this.Command = relayType;
    }

  }
}
