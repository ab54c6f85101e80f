using System;
using System.Collections;
using System.Globalization; //CultureInfo class

namespace IXVEVO.CUE.Printing.PageLayoutModel
{
  /// <summary>
  /// Base class for DrawingObjects.
  /// DrawingObjects are created and extracted from serialized documents for
  /// consumption by the IXVEVO PageLayoutEngine.
  /// </summary>
  [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
  public abstract class DrawingObject : IComparer
  {
    /// <summary>
    /// Size and location share one Rectangle, so the X, Y, Width and Height accessors all read and
    /// write its fields.
    /// </summary>
    private string _ObjectId;
    private System.Drawing.Rectangle _ObjectWidthHeightLocation;
    private int _ObjectZOrder;
    private Rotation _Rotation;
    
    /// <summary>
    /// Used for debug.
    /// </summary>
    /// <returns>DrawingObject significant data in string form</returns>
    public override string ToString()
    {
      // Rotation is followed directly by "ObjectRect:" with no newline between them.
      return "\nDrawingObject---------------\nID:" + _ObjectId +
                  "\nZorder:" + _ObjectZOrder +
                  "\nRotation:" + _Rotation.ToString().ToString(CultureInfo.InvariantCulture) +
                  "ObjectRect:" + _ObjectWidthHeightLocation.ToString();
    }
    
    /// <summary>
    /// The type of object
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName="Type")]
    public abstract DrawingObjectDataType ObjectType
    {
      get;
      set;
    }

    /// <summary>
    /// Stored height of the object, in 1/100ths of an inch
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName="Height")]
    public int ObjectHeight
    {
      // Rectangle is a struct, but the field is updated in place, so the change is kept.
      get{return _ObjectWidthHeightLocation.Height;}
      set{_ObjectWidthHeightLocation.Height = value;}
    }
    
    /// <summary>
    /// String name to identify this object from others
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName="ID")]
    public string ObjectId
    {
      get{return _ObjectId;}
      set{_ObjectId = value;}
    }
    
    /// <summary>
    /// Stored width of the object, in 1/100ths of an inch
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName="Width")]
    public int ObjectWidth
    {
      get{return _ObjectWidthHeightLocation.Width;}
      set{_ObjectWidthHeightLocation.Width = value;}
    }

    /// <summary>
    /// The location of the top left corner of the object relative to the top left corner of the page,
    /// as a string in the form "x,y"
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName="Location")]
    public string LocationAsString
    {
      get
      {
        // Written as "x,y" in the current culture. The setter parses with the invariant culture.
        return _ObjectWidthHeightLocation.X + "," + _ObjectWidthHeightLocation.Y;
      }
      set
      {
        // At most two parts. An input without a comma makes split[1] throw, and a non-numeric part
        // makes Parse throw.
        string [] split = value.Split(new Char [] {','}, 2);
        // X is assigned before Y is parsed, so a bad Y leaves X already changed.
        _ObjectWidthHeightLocation.X = Int32.Parse(split[0], CultureInfo.InvariantCulture);
        _ObjectWidthHeightLocation.Y = Int32.Parse(split[1], CultureInfo.InvariantCulture);
      }

    }
    
    /// <summary>
    /// The location of the top left corner of the object relative to the top left corner of the page
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public System.Drawing.Point Location
    {
      get
      {
        // Returns a copy. Changing the returned Point does not move the object.
        return new System.Drawing.Point(_ObjectWidthHeightLocation.X, _ObjectWidthHeightLocation.Y);
      }
      set
      {
        _ObjectWidthHeightLocation.X = value.X;
        _ObjectWidthHeightLocation.Y = value.Y;
      }
    }

    /// <summary>
    /// Rotation to be applied to the object. The rotation is applied relative to the
    /// top left corner of the object.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName="Rotation")]
    public Rotation Rotation
    {
      get{return _Rotation;}
      set{_Rotation = value;}
    }
    
    /// <summary>
    /// Returns the bounds (size and location) of the object
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public System.Drawing.Rectangle SizeAndLocation
    {
      // Returns a copy of the Rectangle, so the getter cannot be used to change it.
      get{return _ObjectWidthHeightLocation;}
      set{_ObjectWidthHeightLocation = value;}
    }

    /// <summary>
    /// Z order is used to determine the drawing order of two or more objects. A higher Z
    /// order indicates that objects should be drawn first (below other objects). Two
    /// objects with the same Z order have no required drawing order.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName="ZOrder")]
    public int ZOrder
    {
      // Compare sorts lower values first. Under the rule above, a sort must be reversed to draw
      // the higher values first.
      get{return _ObjectZOrder;}
      set{_ObjectZOrder = value;}
    }
    
    /// <summary>
    /// Compare two DrawingObject by ZOrder. Implements the IComparer interface.
    /// For use by the ArrayList.Sort method.
    /// </summary>
    public int Compare(object x, object y)
    {
      // Null or non-DrawingObject arguments are rejected, so a list holding nulls cannot be
      // sorted.
      if (!(x is DrawingObject) || !(y is DrawingObject)) 
      {
        // This Tracing is a different class from the one defined for FaxDocData.
        System.Diagnostics.Trace.WriteLineIf(Tracing.Trace.Exception,
          "One of objects passed to Compare is not of type DrawingObject");
        
        throw new System.ArgumentException(
          "One or both arguments are not of type DrawingObject");
      }
      
      DrawingObject x_do = (DrawingObject) x;
      DrawingObject y_do = (DrawingObject) y;
      
      // Equal Z orders compare as zero. ArrayList.Sort is not stable, so the order of equal
      // objects can change.
      if (x_do.ZOrder < y_do.ZOrder)
        return -1;
      else if (x_do.ZOrder == y_do.ZOrder)
        return 0;
      else
        return 1;
    }
    
    /// <summary>
    /// Returns the number of degrees of the rotation, given a rotation
    /// </summary>
    /// <param name="r">Rotation value for which to return degrees rotated</param>
    /// <returns>Number of degrees represented by the passed rotation</returns>
    public static int RotationInDegrees(Rotation r)
    {
      // Values outside the four enum members give 0.
      int rotationDegrees = 0;
      
      switch (r)
      {
        case Rotation.CCW0:
          rotationDegrees = 0;
          break;
        
        case Rotation.CCW90:
          rotationDegrees = 90;
          break;
        
        case Rotation.CCW180:
          rotationDegrees = 180;
          break;
        
        case Rotation.CCW270:
          rotationDegrees = 270;
          break;
          
      }
      
      return rotationDegrees;
    }
    
    /// <summary>
    /// For any integer number of degrees of rotation, returns the enumeration value of rotation
    /// needed to achieve the next lowest multiple of 90 degrees
    /// </summary>
    /// <param name="degrees">The number of degrees for which to return a rotation enumeration</param>
    /// <returns>Rotation enumeration</returns>
    public static Rotation DegreesToRotation(int degrees)
    {
      // Rotation enum only supports counter-clockwise rotation, and these degree values
      // need to be evenly divisible by 90.
      
      Rotation r = Rotation.CCW0;
      
      // Normalize the given number of degrees to be: 0 <= degrees < 360
      for ( ; degrees >= 360; degrees -= 360) {}
      // Brings negative input into range. For example, -90 becomes 270 and 450 becomes 90.
      for ( ; degrees < 0; degrees += 360) {}
      
      // Rounds down to a multiple of 90. For example, 269 becomes CCW180 and 89 becomes CCW0.
      if (degrees >= 270)
        r = Rotation.CCW270;
      else if (degrees >= 180)
        r = Rotation.CCW180;
      else if (degrees >= 90)
        r = Rotation.CCW90;
      else  // less than 90
        r = Rotation.CCW0;
      
      return r;
      
    }
  }


  /// <summary>
  /// A strongly typed collection of <see cref="DrawingObject"/> objects.
  /// </summary>
  [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
  public class DrawingObjectCollection : System.Collections.CollectionBase  {
      
    /// <summary>
    /// Add a DrawingObject to the collection.
    /// </summary>
    public void Add(DrawingObject drawItem)
    {
      // The parameter type keeps non-DrawingObject values out through this method. The indexer
      // setter does the same.
      List.Add(drawItem);
    }

    /// <summary>
    /// Remove a DrawingObject from the collection.
    /// </summary>
    public void Remove(int index)
    {
      // Valid indexes run from 0 to Count - 1. Anything else throws ArgumentException rather than
      // ArgumentOutOfRangeException.
      if (index > (Count - 1) || index < 0) {
        throw new System.ArgumentException("Argument out of range", "index");
      }
      
      List.RemoveAt(index);
    }
    
    /// <summary>
    /// DrawingObject by index.
    /// </summary>
    public DrawingObject this[int index] {
      get {
        // An index out of range throws from the underlying list.
        return ((DrawingObject)(List[index]));
      }
      set {
        // Null is accepted here.
        List[index] = value;
      }
    }
  }
}
