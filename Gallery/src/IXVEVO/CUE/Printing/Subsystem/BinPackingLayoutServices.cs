using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using IXVEVO.CUE.Utilities.Diagnostics;
using IXVEVO.CUE.Utilities.WorldPhoto;
using IXVEVO.CUE.Utilities.InteropServices.Win32;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;
using IXVEVO.CUE.Printing.PageLayoutModel;
using Rectangle = System.Drawing.Rectangle;

namespace IXVEVO.CUE.Printing.Subsystem
{
	/// <summary>
	/// Packs the requested prints into page-sized bins, one bin per output page, with sizes in
	/// hundredths of an inch and each size already grown by its white border on both sides.
	/// </summary>
	public class BinPackingLayoutServices : LayoutServices
	{
		// The paper size requested
		Rectangle	_PaperSize;
		// The region within the paper size where image placements can occur 
		// (takes printable area into account and offsets)
		Rectangle	_PlacementRect;
		// Bin packin data - coming in from caller
		BinPackData			_BinPackData		= null;
		// Output to return to caller, when we're all finished
		PrintLayout 		_PrintLayout		= null;

		// The remaining list of things to be packed, updated throughout processing
		ToBePackedList		_ToBePacked			= new ToBePackedList();
		// This bin is the bin we try at packing the largest first, to see if we can proceed
		BinCollection		_TrialSpacyBins		= new BinCollection();
		BinCollection		_TrialFullBins		= new BinCollection();
		BinCollection		_FinishedBins		= new BinCollection();

		/// <summary>
		/// Shared by every instance and loaded by the first constructor call, so every later
		/// instance reuses the same size table.
		/// </summary>
		static PhotoSizes _WorldPhotoSizes = null;


		public BinPackingLayoutServices() : base()
		{
			if (_WorldPhotoSizes == null)
			{
				_WorldPhotoSizes = new PhotoSizes();
				ContextManager ctxtManager = new ContextManager();
				string sharedDataDir = ctxtManager.GetPath(MacroStrings.SharedDataDir);
				_WorldPhotoSizes.ReadPhotoSizeFile(sharedDataDir);
			}

			
		}

		//
		// Primary Methods
		//
		/// <summary>
		/// Create Document - primary operation.
		/// </summary>
		/// <param name="inputXMLDocument"></param>
		/// <param name="printDocument"></param>
		/// <param name="numberPages"></param>
		/// <returns></returns>
		public override string	CreateDocument(string inputXMLDocument
									   , PrintDocument printDocument
									   , out int numberPages
									  )
		{
			// Every field is rebuilt here because one instance can serve several CreateDocument
			// and ValidateDocument calls in turn.
			_BinPackData  = new BinPackData();
   			_PrintLayout = new PrintLayout();

			_ToBePacked.Clear();
			_TrialSpacyBins.Clear();
			_TrialFullBins.Clear();
			_FinishedBins.Clear();

			// N.b. throws SerializationException
			ParseBinPackRequest(inputXMLDocument, ref _BinPackData);
			ReadPageDimensions(printDocument, _BinPackData);
			BuildToBePackedList();

			// Each pass finishes exactly one page. Repack repeats the previous page's formation
			// when enough quantity is left for it, and PackBin searches for a new formation
			// otherwise.
			while (!_ToBePacked.IsEmpty())
			{
				CreateBin();
				if (!this.Repack())
					this.PackBin();
			}
	
			// Read before BuildPageLayout, and it equals the number of pages that method emits.
			numberPages = _FinishedBins.Count;
			// Parses the request again so that per-photo quantities can be counted down apart from
			// the packing counts.
			BuildPageLayout(inputXMLDocument);
			return SerializePageLayoutRequest();
		}

    /// <summary>
    /// Validate the Document.  N.b., if the CreateDocument
    /// operation throws an exception, this method will return
    /// false.  This method does not throw an exception.
    /// </summary>
    /// <param name="inputXMLDocument"></param>
    /// <param name="printDocument"></param>
    /// <returns></returns>
    public override bool ValidateDocument(string inputXMLDocument, PrintDocument printDocument)
    {
      // Every failure, including a photo larger than the page, comes back as false. The instance
      // fields are left in whatever state CreateDocument reached.
      try
      {
        int don_t_care;
        CreateDocument(inputXMLDocument, printDocument, out don_t_care);
      }
      catch (PhotoBiggerThanPaperException x)
      {
        string foo = x.Message;
        return false;
      }
			catch (SerializationException x)
			{
				string foo = x.Message;
        return false;
			}
      catch (InvalidOperationException x)
      {
        string foo = x.Message;
        return false;
      }
			catch (Exception x)
			{
				string foo = x.Message;
        return false;
			}
      
      return true;
    }
    
    //
		// Utility Methods
		//
		private void	ParseBinPackRequest(string binPackRequest, ref BinPackData bpd)
		{
			// Note - this stuff is our own - it just has to serialize when sending it in
			// and deserialize coming out...
			// It will be sent to us via the produce bin job request, and it will be
			// sent back to them via CreateDocument
			XmlSerializer ser = new BinPackDataXMLSerializer();
			System.IO.StringReader	sr = new System.IO.StringReader(binPackRequest);
			System.Xml.XmlReader	reader = new System.Xml.XmlTextReader(sr);
			// When CanDeserialize fails, a SerializationException is thrown, which
			// CreateDocument's callers see. The readers are closed on both paths, but not if
			// Deserialize itself throws.
			if (ser.CanDeserialize(reader))
			{
				bpd = (BinPackData) ser.Deserialize(reader);
				reader.Close();
				sr.Close();
			}
			else
			{
				reader.Close();
				sr.Close();
				throw new System.Runtime.Serialization.SerializationException();
			}
		}



		/// <summary>
		/// Create the physical coordinate system in which bin packing can occur.  This means
		/// The paper size is effectively rounded up to the printable size, and an outlying white
		/// border is added, honoring the printable joint between the surface area offsets and 
		/// the size of the area itself.
		/// </summary>
		/// <param name="pd"></param>
		/// <param name="packData"></param>
		/// <returns></returns>
		private Rectangle	CalcPlacementRect(PrintDocument pd, BinPackData packData)
		{
			PaperSize      psz           = pd.DefaultPageSettings.PaperSize;
			// In landscape the paper width and height are swapped, so every later calculation
			// works in page-up coordinates.
			if (pd.DefaultPageSettings.Landscape)
			{
				_PaperSize     = packData.UseEmbeddedPrintData ? new Rectangle(0, 0, packData.PaperHeight, packData.PaperWidth) : new Rectangle(0, 0, psz.Height, psz.Width);
			}
			else
			{
				_PaperSize     = packData.UseEmbeddedPrintData ? new Rectangle(0, 0, packData.PaperWidth, packData.PaperHeight) : new Rectangle(0, 0, psz.Width, psz.Height);
			}
			// We operate in hundredths of an inch
			RectangleF     pag_rect_f    = packData.UseEmbeddedPrintData ? new RectangleF(new PointF(0,0), packData.PagePrintableArea.Size) : new RectangleF(new PointF(0,0), Win32Print.GetPagePrintableArea(pd).Size);
			Rectangle      pag_rect      = Rectangle.Round(pag_rect_f);
			PointF         pag_offset_f  = packData.UseEmbeddedPrintData ? packData.PagePhysicalOffsets : Win32Print.GetPagePhysicalOffsets(pd);
			Point          pag_offset    = Point.Round(pag_offset_f);
			// From here on, pag_rect is the printable area in paper coordinates: the printable
			// size moved by the physical margins.
			pag_rect.Offset(pag_offset);

			// The following logic creates the destination image rectangle, which may include
			// the border, or may not
			int extra = this._BinPackData.WhiteBorder.Standardize();
			Rectangle placementRect;
			// When the printable area covers the whole paper (borderless) and the border is at
			// most 1, the placement area grows past the paper by the border on each side.
			if ((pag_rect == _PaperSize) && (extra <=1))
			{
				placementRect = new Rectangle(0,0,_PaperSize.Right + 2*extra
					, _PaperSize.Bottom + 2*extra);
			}
			else
			{
				// Add the border if necessary, 
				// the following allows the white border to fall just outside the printable area
				// if the printable area is very small
				int ll_x = System.Math.Max(pag_rect.Left, _PaperSize.Left + extra);
				int ll_y = System.Math.Max(pag_rect.Top,  _PaperSize.Top + extra);
				// With a border of 10, paper Right 850 and printable Right 825, ur_x is Min(860,
				// 845), which gives 845. The border may fall just outside the printable area, but
				// not past the paper by more than one border.
				int ur_x = System.Math.Min(_PaperSize.Right + extra, pag_rect.Right + 2*extra);
				int ur_y = System.Math.Min(_PaperSize.Bottom + extra, pag_rect.Bottom + 2*extra);
				placementRect = new Rectangle(ll_x, ll_y, ur_x - ll_x, ur_y - ll_y);
			}
			return placementRect;
		}



		private void	ReadPageDimensions(PrintDocument pd, BinPackData binPackData)
		{
			_PlacementRect	= CalcPlacementRect(pd, binPackData);
		}

		private string	SerializePageLayoutRequest()
		{
			// We don't care where the output goes, just old the print layout in a string.
			return PrintLayout.Serialize(this._PrintLayout);
		}

		//
		//
		//
		private void	BuildToBePackedList()
		{
			// Start with what we've been passed
			int i, j;
			Photo photo = null;
			SizeInfo szAndQty = null;
			PhotoSize size = null;
			for (i=0; i<_BinPackData.PhotoList.Count; i++)
			{
				photo = _BinPackData.PhotoList[i];
				for (j=0; j<photo.PhotoSizeList.Count; j++)
				{
					szAndQty = new SizeInfo();
					size     = photo.PhotoSizeList[j];
					szAndQty.SizeInfoPhotoSize = size;

					if (size.StandardSize == PhotoSizeEnum.Custom)
					{
						// DimPlusWhite starts as the bare photo size, and the border is added
						// below for every branch.
						szAndQty.DimPlusWhite = size.CustomSize.Standardize();
					}
					else if (size.StandardSize == PhotoSizeEnum.FullPage) 
					{
						// Just an empty marker nothing to really be packed
						szAndQty.DimPlusWhite = new Size(0,0);
					}
					else
					{
						WorldSize sz    = _WorldPhotoSizes.GetSize(size.StandardSize);
						TwoDimUnits tdu = new TwoDimUnits(sz.Width, sz.Height, sz.UnitEnumVal);
						szAndQty.DimPlusWhite = tdu.Standardize();
					}
					
					// Add in the extra buffer
					szAndQty.DimPlusWhite = szAndQty.DimPlusWhite 
						+ new System.Drawing.Size(2*_BinPackData.WhiteBorder.Standardize(), 2*_BinPackData.WhiteBorder.Standardize());

					// This comes after the border step, so a fill-the-page entry is exactly the
					// placement size, with no extra border.
					if (size.StandardSize == PhotoSizeEnum.FullPage)
					{
						// This is a special cse - "I want to fill the paper with this"
						szAndQty.DimPlusWhite = _PlacementRect.Size;
					}

					/// So we'll pretend to produce this amount in original order
					/// where the largest to be packed are at the front of the list
					szAndQty.SizeInfoPhotoSize.Quantity = size.Quantity;

					// IndexOf uses SizeInfo.Equals, so repeats of the same size, even across
					// different photos, merge into one entry and their quantities add up.
					int idx = _ToBePacked.IndexOf(szAndQty);
					if (idx == -1)
					{
						_ToBePacked.Add(szAndQty);
					}
					else
					{
						// The merged entry keeps the PhotoSize object of the first photo that had
						// this size. FindRequestAndDecrement later maps each placement back to a
						// photo.
						_ToBePacked[idx].SizeInfoPhotoSize.Quantity += szAndQty.SizeInfoPhotoSize.Quantity;
					}
				}
			}
			// Sorts ascending by area, so the largest sizes sit at the end of the list, and the
			// packing loops walk from the back.
			_ToBePacked.Sort();
		}

		/// <summary>
		/// Find the index of the largest to be packed photo left in the list.  Double
		/// check that the zero indexed memeber of this collection is the largest.
		/// </summary>
		/// <returns></returns>
		public int	LargestRemaining(ToBePackedList tbp)
		{
			int lidx = -1;
			
			for (int i=0; i<tbp.Count; i++)
			{
				if (tbp[i].SizeInfoPhotoSize.Quantity > 0)
				{
					// We've already checked the first element so, we want to keep track of the highest index
					// containing available entries. If one is left at the end, then this is the one
					// that we want to use.
					lidx = i;
				}
			}
			if (lidx == -1)
			{
				throw new System.ApplicationException("There is nothing remaining to be packed");
			}
			
			return lidx;
		}

		void CreateBin()
		{
			// Create a bin that we will be performing our trial layouts on
			Bin					temp_bin = new Bin();
			// Bins start at the origin, and the placement offset is added only when the layout is
			// built.
			Rectangle			rect     = new Rectangle(new Point(0,0), this._PlacementRect.Size);
			temp_bin.Space.Add(rect);

			ToBePackedList newToBePacked = new ToBePackedList();
			this._ToBePacked.CopyTo(ref newToBePacked, 0);
			temp_bin.RemainToBePacked = newToBePacked;

			// Get an empty copy of the list
			ToBePackedList newEmptyPacker = new ToBePackedList();
			_ToBePacked.CopyTo(ref newEmptyPacker, 0);
			for (int i=0; i< newEmptyPacker.Count; i++)
			{
				newEmptyPacker[i].SizeInfoPhotoSize.Quantity = 0;
			}
			temp_bin.HereinPacked          = newEmptyPacker;
			_TrialSpacyBins.Add(temp_bin);
		}

		/// <summary>
		/// Do our best to honor the last bin's pack formation, while packing, 
		/// possibly, more of each size for this next bin pack.
		/// </summary>
		/// <returns></returns>
		bool	Repack()
		{
			// Start with what we'd do if we honored the previous pack formation
			int l_last = this._FinishedBins.Count - 1;
			// Check for first time through - zero case
			if (l_last < 0)
			{
				return false;
			}

			// Relies on both lists sharing index order. Repack then succeeds only if every size
			// can again supply at least what the last page held.
			ToBePackedList tbp = _FinishedBins[l_last].HereinPacked;
			ToBePackedList remain = new ToBePackedList();
			_ToBePacked.CopyTo(ref remain, 0);
			int i, remainingQty;
			for (i=0; i< remain.Count; i++)
			{
				remainingQty = remain[i].SizeInfoPhotoSize.Quantity - tbp[i].SizeInfoPhotoSize.Quantity;
				// If this is empty early on, then this repack attempt is not successful
				if (remainingQty < 0) // this *is* wasteful
				{
					return false;
				} 
				remain[i].SizeInfoPhotoSize.Quantity = remainingQty;
			}

			// We are guaranteed to be packable, next time
			// Get the APS 
			Bin aBin = _TrialSpacyBins[0];
			_FinishedBins[l_last]._CopyTo(ref aBin);
			aBin.RemainToBePacked = remain;

			// Now update the master to be packed list
			_ToBePacked.Clear();
			aBin.RemainToBePacked.CopyTo(ref _ToBePacked, 0);
			// Add the deterministic bin to the finished bin collection
			// creating a repeated pack formation.
			_FinishedBins.Add(aBin);
			// Clear out the original fully pessimal bin
			_TrialSpacyBins.Clear();
			
			return true;
		}
		
		

		/// <summary>
		/// Runs a search that keeps going until no bin has space left. Each spawned bin copies its
		/// parent, so the parent drops out after both orientations are tried.
		/// </summary>
		void PackBin()
		{
			// Render the largest size possible in both orientations, without
			// requiring the largest be packed - first time condition
			SpawnBin(OrientationEnum.Portrait, true, _TrialSpacyBins[0]);
			SpawnBin(OrientationEnum.Landscape, true, _TrialSpacyBins[0]);
			_TrialSpacyBins.RemoveAt(0);
			while(_TrialSpacyBins.Count > 0)
			{
				SpawnBin(OrientationEnum.Portrait, false, _TrialSpacyBins[0]);
				SpawnBin(OrientationEnum.Landscape, false, _TrialSpacyBins[0]);
				_TrialSpacyBins.RemoveAt(0);
			}

			// No full bin means the largest size fits in neither orientation.
			if (_TrialFullBins.Count == 0)
			{
				throw new PhotoBiggerThanPaperException("Unable to pack largest size");
			}
		

			// Of the full bins evaluate which has the highest used
			int fin=-1, maxP=-1;
			for (int i=0; i< _TrialFullBins.Count; i++)
			{
				// A strict greater-than, so when two bins tie, the first one found wins.
				if (_TrialFullBins[i]._PercentUsed() > maxP)
				{
					maxP = _TrialFullBins[i]._PercentUsed();
					fin  = i;
				}
			}

			_FinishedBins.Add(_TrialFullBins[fin]);
			_TrialFullBins.Clear();
			_ToBePacked.Clear();

			// Now update the master to be packed list with whatever is left to be packed in this
			// finished bin so that it can be repacked in the future.  This also helps avoid an infinite,
			// and, in fact, wasteful loop.
			ToBePackedList tbpNow = this._FinishedBins[this._FinishedBins.Count - 1].RemainToBePacked;
			// The leftover quantities come from the chosen bin's own counts, so the next page
			// starts from exactly what this page did not place.
			tbpNow.CopyTo(ref _ToBePacked, 0);
		}

		/// <param name="orient"></param>
		/// The orientation of this bin
		/// <param name="mustPackLargest"></param>
		/// A flag specifying whether the largest remaining must always be packable or not
		/// <param name="origBin"></param>
		/// The bin to make a copy of before potentially modifying in our test
		public void SpawnBin(OrientationEnum orient, bool mustPackLargest, Bin origBin)
		{
			int			doLayout, spaceIndex;
			Bin			oBin		= new Bin();
			origBin._CopyTo(ref oBin);
			// Find the size that is most appopriate, asking before and after remaining to pack states
			doLayout = LargestFit(orient, oBin, out spaceIndex);

			///override the selection, if it is not the largest, even if it fits
			if (mustPackLargest && (doLayout != LargestRemaining(oBin.RemainToBePacked)))
			{
				return;
			}
			
			if (doLayout == -1) // Abandon spawning
			{
				// Never gonna be able to pack anything else, mark all space as unused
				for (int i=0; i<oBin.Space.Count; i++)
				{
					oBin.Unused.Add(oBin.Space[i]);
				}
				oBin.Space.Clear();
				_TrialFullBins.Add(oBin);
			}
			else
			{
				bool ok = LayOneSize(ref oBin, doLayout, orient, spaceIndex);
				if (!ok)
				{
					throw new System.ApplicationException("Unexpected problem, LayOneSize failure.");
				}
				// We are either finished or still have some preprocessing left to do to this potentially
				// exhausted bin...
				if (oBin.Space.Count > 0)
				{
					_TrialSpacyBins.Add(oBin);
				}
				else
				{
					_TrialFullBins.Add(oBin);
				}
			}
		}

		/// <summary>
		/// Find the bin packable photo size (as specific by the photo size record in the ToBeProcessed
		/// list) that can fit in the remaining space - large to small and
		/// first to last.  Returns its zero based index in the ToBePacked
		/// list if it finds one, which is here in Space, presently.
		/// </summary>
		/// <returns></returns>
		private int LargestFit(OrientationEnum orient, Bin sBin, out int spaceIndex)
		{
			int lidx		= -1;
			spaceIndex	= -1;
			// We want to keep track of our indices into the source of unused space,
			// since we are not guaranteed to find the largest size fitting in the
			// first element of the space array

			// Sift through the tbp inverting standard sizes if need be to determine
			// the index of the largest to be packed size that is able to fit in
			// this bin
			// Return -1 if no available spaces currently will fit to the required orientation
			// of the fifo list
			ToBePackedList remain = sBin.RemainToBePacked;
			// Toss out placements with zero remaining quantity requested
			// We want to find the first piece that does not fit given the space available
			// I think this guarantees that we are trying to pack the largest sizes first,
			// and it is neither wasteful nor shortsighted.
			// Newer comparision logic is no longer by high/width but
			// area, which we need to abstract to a comparision interface
			// since we want to be able to sort sizes by various properties
			int width=0, height=0;
			// Walks from the back, largest area first. The first size that fits any free rectangle
			// wins, and so does the first such rectangle.
			for (int i= remain.Count - 1; i >=0; i--)
			{
				if (lidx >= 0) break;
				if (remain[i].SizeInfoPhotoSize.Quantity > 0)
				{
					if (orient == OrientationEnum.Portrait)
					{
						width  = remain[i].DimPlusWhite.Width;
						height = remain[i].DimPlusWhite.Height;
					}
					else // Landscape
					{
						width  = remain[i].DimPlusWhite.Height;
						height = remain[i].DimPlusWhite.Width;
					}
					for (int j=0; j< sBin.Space.Count; j++)
					{
						if (lidx >= 0) break;
						if (width <= sBin.Space[j].Width)
						{
							if (height <= sBin.Space[j].Height)
							{
								lidx = i;
								spaceIndex = j;
							}
						}
					}
				}
			}
			// return the index of the tbp that can be laid out in the specified orientation
			return lidx;
		}

		/// <summary>
		/// Perform the aligned layout solution, if the remaining quanity of a particular PhotoSize
		/// in the Bin's RemainToBePackedList is non-zero.
		/// Always perform the layout in a rectangular fashion - do not seek to pack up jagged
		/// edges or inadvertantly, in a jagged fashion.
		/// </summary>
		/// <param name="sBin"></param>
		/// The bin that contains the lists of space and remaining
		/// to be packed
		/// <param name="psIndex"></param>
		/// The index of the size between 1x1 and MxN to be packed
		/// <param name="orient"></param>
		/// The orientation of the size
		/// <param name="spaceIndex"></param>
		/// The index of the space space available for packing
		/// <returns></returns>
		private bool LayOneSize(ref Bin sBin, int psIndex, OrientationEnum orient, int spaceIndex)
		{
			Size			hwToUse;
			RectangleSize   rs = null;
			// var for tracking HW tally
			int				howMany = 0;
			bool			success = false;

			// We operate in H-W pair indescriminately, so we only operate
			// on the maximum dimensions
			Size		pDim = sBin.RemainToBePacked[psIndex].DimPlusWhite;

			if (orient == OrientationEnum.Portrait)
			{
				hwToUse = pDim;
			}
			else
			{
				hwToUse = new Size(pDim.Height, pDim.Width);
			}
			// The space to pack into
			Rectangle aSpace = sBin.Space[spaceIndex];
			// Determine how many cells of this width/height this space affords
			// before truncation
			int widthcnt  = sBin.Space[spaceIndex].Width  / hwToUse.Width;
			int heightcnt = sBin.Space[spaceIndex].Height / hwToUse.Height;
			// Lay down the pattern , W, then H repeated
			int h, w;
			// Fills row by row, left to right, and stops as soon as the quantity for this size
			// runs out. The last row may therefore be partial.
			for (h = 0; h < heightcnt; h++)
			{
				if (sBin.RemainToBePacked[psIndex].SizeInfoPhotoSize.Quantity == 0) 
				{
					break;
				}
				for (w=0; w<widthcnt; w++)
				{
					if (sBin.RemainToBePacked[psIndex].SizeInfoPhotoSize.Quantity == 0)
					{
						break;
					}
					rs = new RectangleSize();
					rs.RectWhere = new Rectangle(new Point(w*hwToUse.Width + aSpace.X, h*hwToUse.Height + aSpace.Y), hwToUse);
					rs.SizeWhat = sBin.RemainToBePacked[psIndex].SizeInfoPhotoSize;
					sBin.Package.Add(rs);
					howMany += 1;
					// Update what is remaining to be packed...
					sBin.RemainToBePacked[psIndex].SizeInfoPhotoSize.Quantity -= 1;
					// ...and what is inside this bin...
					sBin.HereinPacked[psIndex].SizeInfoPhotoSize.Quantity    += 1;
					// ...and our status
					success = true;
				}
			}

			if (!success)
			{
				return false; // Weird, if this ever returns false
			}
			

			Rectangle last = sBin.Package[sBin.Package.Count - 1].RectWhere;
			// If fewer cells than one full row were placed, or only complete rows, the used area
			// is a rectangle. Otherwise the last row is partial and the leftover space has a step.
			if (howMany < widthcnt || (howMany % widthcnt) == 0)
			{
				DecomposeRectangular(ref sBin, aSpace, new Point(last.Right, last.Bottom));
			}
			else // Jagged edge pattern
			{
				// This is the index of the last cell in the final complete row. Its corner marks
				// the step of the jagged edge.
				int i = sBin.Package.Count - howMany + widthcnt*(howMany/widthcnt) - 1;
				Rectangle penultimateLast = sBin.Package[i].RectWhere;
				DecomposeJagged(ref sBin, aSpace
					, new Point(last.Right, last.Bottom)
					, new Point(penultimateLast.Right, penultimateLast.Bottom));
			}
			// Now we've done our processing with aSpace, clear out the source...
			sBin.Space.RemoveAt(spaceIndex);
			return true;
		}

		private void DecomposeRectangular(ref Bin sBin, Rectangle whole, Point keyPoint)
		{
			Rectangle horiz = new Rectangle(whole.X,keyPoint.Y, keyPoint.X - whole.X, whole.Bottom - keyPoint.Y);
			Rectangle vert  = new Rectangle(keyPoint.X, whole.Y, whole.Right - keyPoint.X, keyPoint.Y - whole.Y);
			int		  hPlane = System.Math.Min(horiz.Width, horiz.Height);
			int		  vPlane = System.Math.Min(vert.Width,  vert.Height);

			// Whichever strip has the larger small side gets extended across the whole space,
			// giving it the corner region.
			if (hPlane > vPlane)
			{
				horiz.Width = whole.Width;
			}
			else
			{
				vert.Height = whole.Height;
			}
			ClassifyUsable(ref sBin, horiz);
			ClassifyUsable(ref sBin, vert);
		}

    private void DecomposeJagged(ref Bin sBin, Rectangle whole, Point llPoint, Point urPoint)
    {
      // Covers the part to the right of the partial row and above the full rows. The other two
      // rectangles cover the strip past the full rows and the region beyond the partial row.
      Rectangle upperRight = new Rectangle(llPoint.X, urPoint.Y, whole.Right - llPoint.X, whole.Bottom - urPoint.Y);
      Rectangle topLL      = new Rectangle(whole.X, llPoint.Y, llPoint.X - whole.X, whole.Bottom - llPoint.Y);
      Rectangle rightUR    = new Rectangle(urPoint.X, whole.Y, whole.Right - urPoint.X, urPoint.Y - whole.Y);
      ClassifyUsable(ref sBin, upperRight);
      ClassifyUsable(ref sBin, topLL);
      ClassifyUsable(ref sBin, rightUR);
    }


    /// <summary>
    /// Check whether the decomposed space is still useful in this bin.  If so,
    /// add it to the space list, and not the unused royal dump list.
    /// </summary>
    /// <param name="sBin"></param>
    /// <param name="toPlace"></param>
    private void ClassifyUsable(ref Bin sBin, Rectangle toPlace)
    {
      int psz;
      bool isUsable = false;
      // First - check to see if the remaining space rectangle can accomodate any
      // of the stuff that is to be packed...
      // Use closest fit or worst fit - that is, decompose sizes that can be packed
      // vertically and horizontally
      for (psz = 0; psz < sBin.RemainToBePacked.Count; psz++)
      {
        if (sBin.RemainToBePacked[psz].SizeInfoPhotoSize.Quantity > 0)
        {
          Size cDim = sBin.RemainToBePacked[psz].DimPlusWhite;
          
          int minDim, minPsz, maxDim, maxPsz;
          // Dimensions are compared with the smaller side against the smaller side and the larger
          // against the larger, so a size counts as fitting in either orientation.
          minDim = System.Math.Min(toPlace.Width,toPlace.Height);
          minPsz = System.Math.Min(cDim.Width, cDim.Height);
          maxDim = System.Math.Max(toPlace.Width, toPlace.Height);
          maxPsz = System.Math.Max(cDim.Width, cDim.Height);
          if ((minDim >= minPsz) && (maxDim >= maxPsz)) 
          {
            isUsable = true;
            break;
          }
        }
      }
      if (isUsable)
      {
        sBin.Space.Add(toPlace);					
      }
      else
      {
        sBin.Unused.Add(toPlace);
      }
    }

    //
    // Method to render the Page Layout
    //
    /// <param name="inputXMLDocument"></param>
		private void	BuildPageLayout(string inputXMLDocument)
		{
			Photo  req  = null;
			BinPackData binPackData= new BinPackData();

			// Parse this once again.  This is inefficient.  It would have been
			// better to have objects for ToBePacked Lists, and for linked Photos
			// lists, rather than operating on records joined by a
			// primary key.
			ParseBinPackRequest(inputXMLDocument, ref binPackData);

			for (int b = 0; b < _FinishedBins.Count; b++)
			{
				Bin cBin = _FinishedBins[b];
				
				Page              cPage = new Page();
				cPage.MediaSizeWidth    = this._PaperSize.Width;
				cPage.MediaSizeHeight   = this._PaperSize.Height;
				Point placementPt   = new Point(_PlacementRect.X, _PlacementRect.Y);

				// Package conforms to the page paper size
				for (int i=0; i < cBin.Package.Count; i++)
				{
					RectangleSize rs  = cBin.Package[i];
					// Find the right full request so that we can render the image name
					// and get data from the request, such as visible date stamp
					req               = FindRequestAndDecrement(rs, ref binPackData);

					// Takes the border back off the cell, leaving the image at the cell's origin,
					// inset and then shifted together with the whole page.
					int decrementOnEachDim	= 2*binPackData.WhiteBorder.Standardize();
					Rectangle srcRect		= rs.RectWhere;
					srcRect.Height		   -= decrementOnEachDim;
					srcRect.Width		   -= decrementOnEachDim;

					srcRect.Offset(placementPt);
					

					// If the user wants a white border, or they are not using the full printable area, the image
					// will have to go somewhere else
					if (binPackData.WhiteBorder.Standardize() > 1  || (placementPt.X > 0) || (placementPt.Y > 0))
					{
						Point aPt = TryToCenter(cBin, this._PlacementRect);
						srcRect.Offset(aPt);
					}

					// req is never null here, because FindRequestAndDecrement throws when it finds
					// no match.
					IXVEVO.CUE.Utilities.DateStamp.DateStamp dsTextSpec = req.ds;
					IXVEVO.CUE.Printing.PageLayoutModel.Image cImage = new IXVEVO.CUE.Printing.PageLayoutModel.Image(req.Path, srcRect,
						Rotation.CCW0, true, 0);
					
					// Add in the date just after the image so that subsequent images - we don't want
					// to write over them
					if (dsTextSpec.Enabled)
					{
						FontInfo dsTextDesc = new FontInfo();
						dsTextDesc.FontFamily = new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif);
						dsTextDesc.FontSize   = 12;
						dsTextDesc.TextColor  = System.Drawing.Color.Yellow;
						cImage.AddDrawingObject(new Text(dsTextSpec.ToString(), dsTextDesc,
							dsTextSpec.ComputePointRelativeToRect(rs.RectWhere), 10, default(Rotation), default(TextSubType)));
					}
					cPage.AddDrawingObject(cImage);
				}
				_PrintLayout.AddPage(cPage);
			}
		}


		private Point TryToCenter(Bin cBin, Rectangle placementRect)
		{
			// Bin may have less stuff packed than the space will hold, this will go
			// along way towards improved wasted space for an undertonered bin
			Point returnMe = new Point(0,0);
			// Find an upper corner, where things are placed
			int maxX = 0;
			int maxY = 0;
			for (int i= 0; i < cBin.Package.Count; i++)
			{
				maxX = System.Math.Max(maxX, cBin.Package[i].RectWhere.Right);
				maxY = System.Math.Max(maxY, cBin.Package[i].RectWhere.Bottom);
			}
			// The shift moves the layout so it starts at 37 from the paper edge, and only when the
			// margin is smaller than that and the shifted content still fits.
			int dispX = 37 - placementRect.Left;

			if (dispX > 0 && ((maxX + dispX) < placementRect.Width))
			{
				returnMe.X = dispX;
			}

			int dispY = 37 - placementRect.Top;
			if (dispY > 0 && ((maxY + dispY) < placementRect.Height))
			{
				returnMe.Y = dispY;
			}
			return returnMe;
		}
		

		/// <param name="rs"></param>
		/// <param name="cReq"></param>
		/// <returns></returns>
		private Photo FindRequestAndDecrement(RectangleSize rs, ref BinPackData cReq)
		{
			bool found = false;
			Photo retPhoto = null;
			// Find the correct path, so we can make an image of it out of the package
			for (int i = 0; i < cReq.PhotoList.Count; i++)
			{
				if (found) break;
				Photo photo = cReq.PhotoList[i];
				for (int j = 0; j < photo.PhotoSizeList.Count; j++)
				{
					PhotoSize sz = photo.PhotoSizeList[j];
					// Sizes whose copies have all been assigned are skipped, so copies go to
					// photos in request order until each photo's quantity is used up.
					if (sz.Quantity == 0) continue;
					if (rs.SizeWhat.StandardSize == sz.StandardSize)
					{
						if (rs.SizeWhat.StandardSize == PhotoSizeEnum.Custom)
						{
							// Custom sizes must also match in dimensions, which mirrors
							// SizeInfo.Equals.
							if (rs.SizeWhat.CustomSize != sz.CustomSize)
							{
								continue;
							}
						}
						
						sz.Quantity -= 1;
						retPhoto = photo;
						found = true;
						break;
					}
				}
			}
			if (!found)
			{
				throw new System.ApplicationException("Packed item found no corresponding request");
			}
			return retPhoto;
		}
    

		// Tracing Switch
		internal static TraceOptionSwitch _TraceOptionSwitch = new TraceOptionSwitch(@"evtebex.trcf", "BinPackLayoutSvcsTracing", "BinPackLayoutSvcsTracing");
	}


	internal class PhotoBiggerThanPaperException : System.ApplicationException
	{
		public PhotoBiggerThanPaperException()
			: base()
		{
		}

		public PhotoBiggerThanPaperException(string msg)
			: base(msg)
		{
		}

		public PhotoBiggerThanPaperException(string msg, Exception innerEx)
			: base(msg, innerEx)
		{
		}
	}
}
