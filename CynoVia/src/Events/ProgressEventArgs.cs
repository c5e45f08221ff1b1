/*
 * Progress event data: a status text, the current Value and its MaxNumber, all set by the
 * constructor and read-only outside.
 */
using System;

namespace CynoVia.Events
{
  public class ProgressEventArgs : EventArgs
  {
    public string Status { get; private set; }
    public int Value { get; private set; }
    public int MaxNumber { get; private set; }
    
    public ProgressEventArgs(string status, int value, int maxNumber)
    {
      Status = status;
      Value = value;
      MaxNumber = maxNumber;
    }
  }
}
