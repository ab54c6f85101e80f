/*
 * Typed list of PrintAppLaunchDataAssetNode built on CollectionBase. PrintAppLaunchDataReader
 * fills it with one node per Asset element that passes its type filter.
 */
using System;
using System.Collections;

namespace IXVEVO.CUE.Utilities.PrintAppLaunchUtils
{
	public class PrintAppLaunchDataAssetCollection : CollectionBase
	{
		public PrintAppLaunchDataAssetCollection()
		{
			// noop
		}

		public PrintAppLaunchDataAssetNode this[ int index ]
		{
			get
			{
				// The cast cannot fail, because OnValidate rejects anything else on insert and on
				// set.
				return ( PrintAppLaunchDataAssetNode )base.List[ index ];
			}
			set
			{
				base.List[ index ] = value;
			}
		}

		public int Add( PrintAppLaunchDataAssetNode node )
		{
			return base.List.Add( node );
		}

		public void Insert( int index, PrintAppLaunchDataAssetNode node )
		{
			base.List.Insert( index, node );
		}

		public void RemoveAll()
		{
			base.List.Clear();
		}

		public void Remove( PrintAppLaunchDataAssetNode node )
		{
			base.List.Remove( node );
		}

		protected override void OnValidate( object value )
		{
			// A null value is not a PrintAppLaunchDataAssetNode, so null is rejected here too.
			if( !( value is PrintAppLaunchDataAssetNode ) )
			{
				throw new ArgumentException( "Object is not a PrintAppLaunchDataAssetNode" );
			}
		}
	}
}
