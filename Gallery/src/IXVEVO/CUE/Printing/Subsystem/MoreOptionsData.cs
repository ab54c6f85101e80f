using System.Text;
using System.Drawing.Printing;
using IXVEVO.CUE.Printing;


namespace IXVEVO.CUE.Printing.Subsystem
{
    /// <summary>
    /// container for more option settings
    /// </summary>
    public class MoreOptionsData
    {
        // fields

        private bool _Canceled;
        private bool _AutoAdjust;
        private bool _PrintDate;
        private CropEnum _CropSetting;

        /// <summary>
        /// Construct with default settings
        /// </summary>
        public MoreOptionsData()
        {
            // Defaults are all options off and custom crop. A new instance therefore equals any
            // other untouched instance.
            _Canceled = false;
            _AutoAdjust = false;
            _PrintDate = false;
            _CropSetting = CropEnum.CustomCrop;
        }

        /// <summary>
        /// was the more options select cancelled
        /// </summary>
        public bool Canceled
        {
            get
            {
                return _Canceled;
            }

            set 
            {
                _Canceled = value;
            }
        }

        /// <summary>
        /// auto adjust property
        /// </summary>
        public bool AutoAdjust
        {
            get
            {
                return _AutoAdjust;
            }
            set
            {
                _AutoAdjust = value;
            }
        }

        /// <summary>
        /// print date property
        /// </summary>
        public bool PrintDate
        {
            get
            {
                return _PrintDate;
            }
            set
            {
                _PrintDate = value;
            }
        }

        /// <summary>
        /// crop setting property
        /// </summary>
        public CropEnum CropSetting
        {
            get
            {
                return _CropSetting;
            }
            set
            {
                _CropSetting = value;
            }
        }

        /// <summary>
        /// determine if 2 instance of same object contain same value for all attributes
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>true else false</returns>
        public override bool Equals(object obj)
        {
            // A non-null object of another type makes the cast throw. The catch turns that into
            // false.
            if (obj == null)
                return false;

            bool bRet = true;

            // All four fields are compared, including Canceled, so two settings that differ only
            // in cancel state are not equal.
            try
            {
                // autoadust
                if (AutoAdjust != ((MoreOptionsData)obj).AutoAdjust)
                    bRet = false;

                // printdate
                if (PrintDate != ((MoreOptionsData)obj).PrintDate)
                    bRet = false;

                // crop setting
                if (CropSetting != ((MoreOptionsData)obj).CropSetting)
                    bRet = false;

                // canceled
                if (Canceled != ((MoreOptionsData)obj).Canceled)
                    bRet = false;
            }
            catch
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// get hash code
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The hash comes from ToString, which includes all four fields that Equals compares.
            // Equal instances therefore give the same hash, as long as both stay in step.
            return this.ToString().GetHashCode();
        }

        /// <summary>
        /// to string method
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The format is "AutoAdust:False PrintDate:False Crop:CustomCrop Canceled:False" for
            // the defaults. Changing these labels also changes GetHashCode values.
            StringBuilder sb = new StringBuilder();

            sb.Append("AutoAdust:");
            sb.Append(_AutoAdjust.ToString());
            sb.Append(" PrintDate:");
            sb.Append(_PrintDate.ToString());
            sb.Append(" Crop:");
            sb.Append(this._CropSetting.ToString());
            sb.Append(" Canceled:");
            sb.Append(this._Canceled.ToString());

            return sb.ToString();
        }

    }// end class
}
