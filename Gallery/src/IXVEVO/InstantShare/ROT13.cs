/*
 * Rotates each ASCII letter 13 places within its case and passes every other character through
 * unchanged; setstr supplies the input, doit does the work, and getenc returns the result.
 */
using System;

namespace IXVEVO.InstantShare
{
    public class Rot13
    {
        private string mystr = "";
        private string str;

        public void setstr(string temp)
        {
            str = temp;
        }

        public string getstr()
        {
            return str;
        }

        public string getenc()
        {
            return mystr;
        }

        /// <summary>
        /// Example: 'A' (65) becomes 78 'N'; 'Z' (90) gives 103, which is 91 or more, so 26 is
        /// taken off for 77 'M'. Lowercase wraps the same way at 123. Output is appended to mystr,
        /// which doit never clears.
        /// </summary>
        public void doit()
        {
			for (int i=0;i<str.Length;i++)
			{
				if ((str[i] >= 65) &&
                    (str[i] < 91))
				{
					char b = (char) (str[i] + 13);
					if (b >= 91)
                    {
						b = (char) (b - 26);
                    }
					mystr += Convert.ToString(b);
				}
				else if ((str[i] >= 97) &&
                         (str[i] < 123))
				{
					char b = (char) (str[i] + 13);
					if (b >= 123)
                    {
						b = (char) (b - 26);
                    }
					mystr += Convert.ToString(b);
				}
                else
                    mystr += Convert.ToString(str[i]);
			}
        }


    }
}
