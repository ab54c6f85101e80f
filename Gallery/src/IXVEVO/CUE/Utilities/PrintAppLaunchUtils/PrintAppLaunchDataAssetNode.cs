/*
 * Plain data holder for one parsed Asset element: its type, its hasAudio and deleteMe flags, and
 * the file path taken from the element's text. PrintAppLaunchDataReader builds each node with the
 * four-argument constructor and adds it to its AssetList.
 */
using System;


namespace IXVEVO.CUE.Utilities.PrintAppLaunchUtils
{
	public class PrintAppLaunchDataAssetNode
	{
		// instance members...
		AssetTypeOption      	_type;
		bool				 	_hasAudio;
		bool				 	_deleteMe;
		string                 	_location;

		public AssetTypeOption AssetType 
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		public bool HasAudio
		{
			get
			{
				return this._hasAudio;
			}
			set
			{
				this._hasAudio = value;
			}
		}

		public bool DeleteMe
		{
			get
			{
				return this._deleteMe;
			}
			set
			{
				this._deleteMe = value;
			}
		}

		public String Location
		{
			get
			{
				return this._location;
			}
			set
			{
				this._location = value;
			}
		}

		public PrintAppLaunchDataAssetNode()
		{
			// The defaults match the reader's per-asset defaults: no audio, not marked for
			// deletion, and no path yet.
			_type      = AssetTypeOption.AllAssets;
			_hasAudio  = false;
			_deleteMe  = false;
			_location  = null;
		}

		public PrintAppLaunchDataAssetNode( AssetTypeOption type, 
											bool hasAudio, 
											bool deleteMe,
											String location)
		{
			_type      = type;
			_hasAudio  = hasAudio;
			_deleteMe  = deleteMe;
			_location  = location;
		}
	}
}
