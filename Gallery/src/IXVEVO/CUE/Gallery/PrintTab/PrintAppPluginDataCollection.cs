using System;
using System.Collections;

namespace IXVEVO.CUE.Gallery.PrintTab
{
  /// <summary>
  /// Collection class for PrintAppPluginData objects
  /// </summary>
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public class PrintAppPluginDataCollection : CollectionBase
  {
    public PrintAppPluginDataCollection()
    {
    }

    /// <summary>Indexor Property</summary>
    public PrintAppPluginData this[int index]
    {
      get { return (PrintAppPluginData)(this.List[index]); }
      set { this.List[index] = value; }
    }
    /// <summary>Adds a PrintAppPluginData Object to PrintAppPluginDataCollection</summary>
    ///  <param name="printAppDataToAdd">PrintAppPluginData to add to the collection</param>    
    public void Add(PrintAppPluginData printAppDataToAdd)
    {
      this.List.Add(printAppDataToAdd);
    }
    /// <summary>Removes the object at the specified index</summary>
    ///  <param name="index">Index of the object to remove</param>
    public void Remove(int index)
    {
      // Throws ArgumentException instead of letting the list throw ArgumentOutOfRangeException;
      // valid indexes run from 0 to Count - 1.
      if (index > Count - 1 || index < 0)
        throw new ArgumentException("Argument out of range", "index");
      else
        this.List.RemoveAt(index);
    }
    /// <summary>Copies all the collection items into a PrintAppPluginData array, starting at specified index.</summary>
    ///  <param name="printAppDataListToAdd">Destination PrintAppPluginData array</param>
    /// <param name="index">Index of starting position for copying</param>
    public void CopyTo(PrintAppPluginData[] printAppDataListToAdd, int index)
    {
      this.List.CopyTo(printAppDataListToAdd, index);
    }
    /// <summary>Inserts a PrintAppPluginData Object into PrintAppPluginDataCollection</summary>
    ///  <param name="printAppDataToAdd">PrintAppPluginData to add to the collection</param>
    /// <param name="index">Index for the object to add</param>
    public void Insert(PrintAppPluginData printAppDataToAdd, int index)
    {
      // The item comes before the index here, which is the reverse of IList.Insert.
      this.List.Insert(index, printAppDataToAdd);
    }


  }
}
