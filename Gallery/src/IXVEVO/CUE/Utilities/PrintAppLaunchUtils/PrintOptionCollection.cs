/*
 * Typed list of PrintOption built on CollectionBase. It adds lookup by tag name and range
 * operations on top of the basic list methods.
 */
using System;
using System.Collections;
using System.Globalization;

namespace IXVEVO.CUE.Utilities.PrintAppLaunchUtils
{
	public class PrintOptionCollection : CollectionBase
	{

		public PrintOptionCollection()
		{
			// noop..
		}

		public int Add( PrintOption printOption )
		{
			return List.Add( printOption );
		}

		public void Insert( int index, PrintOption printOption )
		{
			List.Insert( index, printOption );
		}

		public void Remove( PrintOption printOption )
		{
			List.Remove( printOption );
		}

		public void RemoveRange( int index, int count )
		{
			// RemoveRange and GetRange work on InnerList, so CollectionBase's OnValidate and
			// change hooks are not called for them.
			InnerList.RemoveRange( index, count );
		}

		public Boolean Contains( PrintOption printOption )
		{
			foreach( PrintOption po in List )
			{
				// The search stops at the first option that matches by the == operator.
				if( po == printOption )
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns the index of the first option whose Tag matches case-insensitively, or -1 if
		/// none does. For example, with [Title, Frame], Contains("frame") returns 1.
		/// </summary>
		public int Contains( string tag )
		{
			int indexOfOption = -1;

			for( int i = 0; i < this.List.Count; i++ )
			{
				PrintOption option = List[ i ] as PrintOption;

				if( String.Compare( tag, option.Tag, true, CultureInfo.InvariantCulture ) == 0 )
				{
					indexOfOption = i;
					break;
				}
			}

			return indexOfOption;
		}

		public PrintOption this[ int index ]
		{
			get
			{
				return ( PrintOption )List[ index ];
			}
			set
			{
				List[ index ] = value;
			}
		}

		public PrintOption[] GetRange( int index, int count )
		{
			// The option references are copied into a new array, so changing the array does not
			// change the collection.
			PrintOption[] range = new PrintOption[ count ];
			ArrayList     temp  = this.InnerList.GetRange( index, count );

			// copy results over to the destintation array returned..
			temp.CopyTo( range, 0 );

			return range;
		}

		protected override void OnValidate( object value )
		{
			// Null is not a PrintOption, so null is rejected as well.
			if( !( value is PrintOption ) )
			{
				throw new ArgumentException( "Object is not a PrintOption" );
			}
		}
	}
}
