// Stand-in for the album-info COM server (interop namespace IXVEVO.CUE.hpodai.interop): an album (HPODAlbumInfoClass)
// holds an ordered foreground list of assets, each a still, an audio or a video asset with its source file, its asset
// type, a description and the caller's client data. The manifest mapper (stubs/hpodmpv_md) writes an album to a file
// and reads it back. The callers were built against different versions of the interop, so some members carry more
// than one name: each name a caller uses is declared.
using System;
using System.Collections;

namespace IXVEVO.CUE.hpodai.interop
{
	/// <summary>
	/// The kind of an asset. Each kind belongs to one group (tagHPODAssetTypeGroup).
	/// </summary>
	public enum tagHPODAssetType
	{
		// still group
		hpodEMBEDDEDSTILL = 1,
		hpodEMBEDDEDSTILLAUDIO = 2,
		taghpodAASSETTYPEAUDIOSTILLEXTERNALFILE = 3,
		// audio group
		hpodAUDIO = 4,
		taghpodAASSETTYPEAUDIOORIGEXTERNALFILE = 5,
		// video group
		hpodVIDEO = 6,
		taghpodAASSETTYPEVIDEOAUDIOEXTERNALFILE = 7
	}

	/// <summary>
	/// The group of an asset, which names the interface it can be cast to.
	/// </summary>
	public enum tagHPODAssetTypeGroup
	{
		// IHPODAIStillAudio
		hpodALBUMGROUP_STILL = 1,
		taghpodGRPAUDIOSTILL = 1,
		hpodAssetTypeGroupStillAudio = 1,
		// IHPODAIAudio
		hpodALBUMGROUP_AUDIO = 2,
		taghpodGRPAUDIOORIGINATION = 2,
		hpodAssetTypeGroupAudio = 2,
		// IHPODAIVideoAudio
		hpodALBUMGROUP_VIDEO = 3,
		taghpodGRPVIDEOAUDIO = 3,
		hpodAssetTypeGroupVideoAudio = 3
	}

	public interface IHPODAIBase
	{
		tagHPODAssetType AssetType { get; set; }
		string AssetDescription { get; set; }
		/// <summary>Data the caller attaches to the asset; the manifest keeps it.</summary>
		object ClientData { get; set; }
		tagHPODAssetTypeGroup GetAssetTypeGroup();
	}

	public interface IHPODAIStillAudio : IHPODAIBase
	{
		string StillSourceFile { get; set; }
	}

	public interface IHPODAIAudio : IHPODAIBase
	{
		string AudioSourceFile { get; set; }
	}

	public interface IHPODAIVideoAudio : IHPODAIBase
	{
		string VisualSourceFile { get; set; }
	}

	public interface IHPODAIAssetList
	{
		int Count { get; }
		/// <summary>The asset at a position from 1 to Count.</summary>
		object this[int index] { get; }
		void Add(IHPODAIBase asset);
	}

	/// <summary>The asset list as the album hands it out (the coclass interface of HPODAIAssetListClass).</summary>
	public interface HPODAIAssetList : IHPODAIAssetList
	{
	}

	public class HPODAIAssetListClass : HPODAIAssetList
	{
		private readonly ArrayList _Assets = new ArrayList();

		public int Count
		{
			get { return _Assets.Count; }
		}

		public object this[int index]
		{
			get
			{
				if (index < 1 || index > _Assets.Count)
				{
					throw new ArgumentOutOfRangeException("index", index, "The asset list is indexed from 1 to " + _Assets.Count + ".");
				}
				return _Assets[index - 1];
			}
		}

		public void Add(IHPODAIBase asset)
		{
			if (asset == null)
			{
				throw new ArgumentNullException("asset");
			}
			_Assets.Add(asset);
		}
	}

	/// <summary>
	/// What every asset holds; the group is fixed by the class.
	/// </summary>
	public abstract class HPODAIAssetClass : IHPODAIBase
	{
		private tagHPODAssetType _AssetType;
		private string _AssetDescription = string.Empty;
		private object _ClientData;

		protected HPODAIAssetClass(tagHPODAssetType assetType)
		{
			_AssetType = assetType;
		}

		public tagHPODAssetType AssetType
		{
			get { return _AssetType; }
			set { _AssetType = value; }
		}

		public string AssetDescription
		{
			get { return _AssetDescription; }
			set { _AssetDescription = value; }
		}

		public object ClientData
		{
			get { return _ClientData; }
			set { _ClientData = value; }
		}

		public abstract tagHPODAssetTypeGroup GetAssetTypeGroup();
	}

	public class HPODAIStillAudioClass : HPODAIAssetClass, IHPODAIStillAudio
	{
		private string _StillSourceFile = string.Empty;

		public HPODAIStillAudioClass() : base(tagHPODAssetType.hpodEMBEDDEDSTILL)
		{
		}

		public string StillSourceFile
		{
			get { return _StillSourceFile; }
			set { _StillSourceFile = value; }
		}

		public override tagHPODAssetTypeGroup GetAssetTypeGroup()
		{
			return tagHPODAssetTypeGroup.hpodALBUMGROUP_STILL;
		}
	}

	public class HPODAIAudioClass : HPODAIAssetClass, IHPODAIAudio
	{
		private string _AudioSourceFile = string.Empty;

		public HPODAIAudioClass() : base(tagHPODAssetType.hpodAUDIO)
		{
		}

		public string AudioSourceFile
		{
			get { return _AudioSourceFile; }
			set { _AudioSourceFile = value; }
		}

		public override tagHPODAssetTypeGroup GetAssetTypeGroup()
		{
			return tagHPODAssetTypeGroup.hpodALBUMGROUP_AUDIO;
		}
	}

	public class HPODAIVideoAudioClass : HPODAIAssetClass, IHPODAIVideoAudio
	{
		private string _VisualSourceFile = string.Empty;

		public HPODAIVideoAudioClass() : base(tagHPODAssetType.hpodVIDEO)
		{
		}

		public string VisualSourceFile
		{
			get { return _VisualSourceFile; }
			set { _VisualSourceFile = value; }
		}

		public override tagHPODAssetTypeGroup GetAssetTypeGroup()
		{
			return tagHPODAssetTypeGroup.hpodALBUMGROUP_VIDEO;
		}
	}

	/// <summary>
	/// An album: its foreground asset list, empty when the album is made.
	/// </summary>
	public class HPODAlbumInfoClass
	{
		private HPODAIAssetList _ForegroundAssetList = new HPODAIAssetListClass();

		public HPODAIAssetList ForegroundAssetList
		{
			get { return _ForegroundAssetList; }
			set { _ForegroundAssetList = value; }
		}
	}
}
