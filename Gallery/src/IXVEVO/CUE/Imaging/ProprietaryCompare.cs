/*
 * Orders IMetadata objects by ascending ID for IComparer-based sorts such as ArrayList.Sort. Equal
 * IDs compare as 0.
 */
using System;
using System.Collections; 

namespace IXVEVO.CUE.Imaging 
{ 
    public class ProprietaryCompare : IComparer 
    {
      public ProprietaryCompare()
      {
      }

      int IComparer.Compare(Object x, Object y) 
      {
        if(x == null) throw new ArgumentNullException("x");
        if(y == null) throw new ArgumentNullException("y");
        try 
        { 
          IMetadata T1 = (IMetadata)x; 
          IMetadata T2 = (IMetadata)y;
          if(T1 == null) throw new ArgumentException("x"); 
          if(T2 == null) throw new ArgumentException("y"); 
          // Explicit comparison keeps the sign correct where subtraction would overflow, for
          // example int.MinValue minus 1.
          if(T1.ID == T2.ID) 
            return 0; 
          else 
              if(T1.ID > T2.ID) 
                return 1; 
              else 
                return -1; 
        } 
        catch (Exception e) 
        { 
          // An argument that is not an IMetadata fails the cast and surfaces here as an
          // ArgumentException.
          throw new ArgumentException(e.Message, e);
        } 
      } 
    } 
} 
