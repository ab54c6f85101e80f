using System;
using System.Windows.Forms;

namespace IXVEVO.CUE.Utilities.Imaging
{
  public interface IImageDate
  {
    // Get/Set the path of the image to open.
    string AccessPathName{get;set;}

    // Get/Set the date to sort by
    DateTime DateToSortBy{get;set;}
  }
}
