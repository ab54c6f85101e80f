/*
 * An exception for the metadata layer that can also carry the name of the LeadTools method that
 * failed. Only the two constructors that take a method name store one, and the others leave it as
 * an empty string. Message appends the name on its own line when it is present.
 */
using System;

namespace IXVEVO.CUE.Imaging
{
  public class MetadataManagerException : System.Exception
  {
    private string _LeadToolsMethodName;

    public MetadataManagerException()
      : base()
    {
      _LeadToolsMethodName = "";
    }

    public MetadataManagerException(string message)
      : base(message)
    {
      _LeadToolsMethodName = "";
    }

    public MetadataManagerException(string message, System.Exception innerException)
      : base(message, innerException)
    {
      _LeadToolsMethodName = "";
    }

    public string LeadToolsMethodName
    {
      get { return _LeadToolsMethodName; }
    }

    public override string Message
    {
      get
      {
        string temp = base.Message;
        // For example, message "M" with method name "N" yields "M", a newline, then "LeadTools
        // method: N". A null or empty name leaves the message unchanged.
        if ((_LeadToolsMethodName != null) && (_LeadToolsMethodName.Length > 0))
        {
          temp = temp + Environment.NewLine + "LeadTools method: " + _LeadToolsMethodName;
        }
        return temp;
      }
    }

    public MetadataManagerException(string message, string leadToolsMethodName)
      : this(message)
    {
      _LeadToolsMethodName = leadToolsMethodName;
    }

    public MetadataManagerException(string message, string leadToolsMethodName,
      System.Exception innerException)
      : this(message, innerException)
    {
      _LeadToolsMethodName = leadToolsMethodName;
    }

  }
}
