using System;
using System.Web.UI;

namespace IXVEVO.CUE.Gallery.Projects
{
    public struct StyleLengthUnit
    {
        # region Method and Properties
        public double Value 
	    {
	        get
	        { 
	            return _Value; 
            }
            set
            {
                _Value = value; 
            }
	    }

	    public System.Web.UI.WebControls.UnitType Unit 
	    {
	        get
	        { 
	            return _Unit; 
            }
            set
            {
                _Unit = value; 
            }
	    }

        /// <summary>
        /// determine if this object is equal to another
        /// </summary>
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            // Return true if the fields match:
            StyleLengthUnit other = (StyleLengthUnit)obj;
            // Value is compared with exact double equality, so 1.0 and 0.99999999 count as
            // different lengths.
            if( other.Value != this.Value )
                return false;
            if( other.Unit != this.Unit )
                return false;

            return true;
        }

        /// <summary>
        /// this is required because we overrode Equals()
        /// </summary>
        public override int GetHashCode()
        {
            // The hash combines the same two fields that Equals compares, so equal values always
            // hash alike.
            return Value.GetHashCode() ^ Unit.GetHashCode();
        }

        /// <summary>
        /// == comparison operator
        /// </summary>
        public static bool operator == (StyleLengthUnit x, StyleLengthUnit y)
        {
            // Object.Equals boxes both structs and calls the Equals override above, so == follows
            // its rules.
            return Object.Equals(x, y);
        }
        
        public static bool operator != (StyleLengthUnit x, StyleLengthUnit y)
        {
            return !(x == y);
        }
        # endregion
       
        # region Constructors, Destructor, Finalizer, and Members
        
        // Declare member variable.
        private double _Value;
        private System.Web.UI.WebControls.UnitType _Unit;

        # endregion
    
    } // end of struct StyleLengthUnit
} // end of namespace IXVEVO.CUE.Gallery.Projects
