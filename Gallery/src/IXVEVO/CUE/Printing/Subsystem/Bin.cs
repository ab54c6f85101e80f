using System;
using System.Drawing;

namespace IXVEVO.CUE.Printing.Subsystem
{
	/// <summary>
	/// One page being packed: the free rectangles still usable (Space), the rectangles too small
	/// for anything left (Unused), the placed prints (Package), and the quantities of each size
	/// still to pack (RemainToBePacked) and placed in this bin (HereinPacked), both in the order
	/// of the master to-be-packed list.
	/// </summary>
	public class Bin
	{
		private RectangleCollection		_Space				= new RectangleCollection();
		private RectangleCollection		_Unused				= new RectangleCollection();
		private RectangleSizeCollection	_Package			= new RectangleSizeCollection();
		private ToBePackedList			_RemainToBePacked	= new ToBePackedList();
		private ToBePackedList			_HereinPacked		= new ToBePackedList();

		public Bin()
		{
		}

		public RectangleCollection Space
		{
			get
			{
				return _Space;
			}
		}

		public RectangleCollection Unused
		{
			get
			{
				return _Unused;
			}
		}

		public RectangleSizeCollection Package
		{
			get
			{
				return _Package;
			}
		}

		public ToBePackedList RemainToBePacked
		{
			get
			{
				return _RemainToBePacked;
			}
			set
			{
				_RemainToBePacked = value;
			}
		}

		public ToBePackedList HereinPacked
		{
			get
			{
				return _HereinPacked;
			}
			set
			{
				_HereinPacked = value;
			}
		}

		/// <summary>
		/// Perform deep copy: the target's lists are replaced by copies of this bin's, so the two
		/// bins can be packed further apart.
		/// </summary>
		/// <param name="target"></param>
		public void _CopyTo(ref Bin target)
		{
			target._Space.Clear();
			target._Unused.Clear();
			target._Package.Clear();
			_Space.CopyTo(ref target._Space, 0);
			_Unused.CopyTo(ref target._Unused, 0);
			_Package.CopyTo(ref target._Package, 0);

			ToBePackedList remain = new ToBePackedList();
			_RemainToBePacked.CopyTo(ref remain, 0);
			target._RemainToBePacked = remain;

			ToBePackedList herein = new ToBePackedList();
			_HereinPacked.CopyTo(ref herein, 0);
			target._HereinPacked = herein;
		}

		/// <summary>
		/// The placed prints' share of the bin's whole area (placed, free and unused), in percent.
		/// </summary>
		/// <returns></returns>
		public int _PercentUsed()
		{
			long used = 0;
			long total = 0;
			for (int i=0; i<_Package.Count; i++)
			{
				used += Area(_Package[i].RectWhere);
			}
			total = used;
			for (int i=0; i<_Space.Count; i++)
			{
				total += Area(_Space[i]);
			}
			for (int i=0; i<_Unused.Count; i++)
			{
				total += Area(_Unused[i]);
			}
			if (total == 0)
			{
				return 0;
			}
			return (int)(used * 100 / total);
		}

		private static long Area(Rectangle rect)
		{
			return (long)rect.Width * rect.Height;
		}

		public override string ToString()
		{
			return "Space:" + _Space.ToString() + "\r\nUnused:" + _Unused.ToString() + "\r\nPackage:" + _Package.ToString();
		}
	}
}
