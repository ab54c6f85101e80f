using System;
using System.IO;
using System.Drawing;

namespace IXVEVO.CUE.Utilities.Drawing
{
	/// <summary>
	/// This class is used to load an image in foreground or in background.
	/// </summary>
	public class ImageLoader
	{
		//Private variables
		private Image						_Image=null;

		/// <summary>
		/// Kept so the Image getter can call EndInvoke on the same delegate that started the load;
		/// null means no background load is pending.
		/// </summary>
		private LoadImageInvoker			_Invoker=null;
		private IAsyncResult				_Result=null;
		
		/// <summary>
		/// Signature matches LoadImageWorker so BeginInvoke can run it on a thread-pool thread.
		/// </summary>
		private delegate void LoadImageInvoker(string fileName);


		/// <summary>
		/// Initializes a new instance of the IXVEVO.CUE.Utilities.Drawing.ImageLoader class with no image loaded.
		/// </summary>
		public ImageLoader()
		{
		}

		/// <summary>
		/// Initializes a new instance of the IXVEVO.CUE.Utilities.Drawing.ImageLoader class with an image loaded either in background or foreground.
		/// </summary>
		/// <param name="fileName">The name of file to be loaded and displayed</param>
		/// <param name="onBackground">Selects if loading image on background is desired</param>
		public ImageLoader(string fileName, bool onBackground)
		{
			// Both paths treat an empty name or a missing file the same way and leave the image
			// null. A null name throws on its Length check.
			if(onBackground)
				LoadImageOnBackgroundThread(fileName);
			else
				LoadImageOnForegroundThread(fileName);
		}

		/// <summary>
		/// Performs the actual image loading on another thread to avoid blocking the main thread.
		/// </summary>
		/// <param name="fileName">The name of file to be loaded.</param>
		public void LoadImageOnBackgroundThread(string fileName)
		{
			//Retrieve the image from the specified file name
			if((fileName.Length<=0)||(File.Exists(fileName)==false))
			{
				//fileName is empty or the file does not exists on the media
				_Image=null;
				return;
			}

			//Create an invoker which will load the image on a background thread
			_Invoker=new LoadImageInvoker(LoadImageWorker);
			// No async state is passed; the completion callback only clears the invoker.
			_Result=_Invoker.BeginInvoke(fileName, new AsyncCallback(LoadingImageComplete), null);		
		}

		/// <summary>
		/// Performs the actual image loading on the main thread.
		/// </summary>
		/// <param name="fileName">The name of file to be loaded.</param>
		public void LoadImageOnForegroundThread(string fileName)
		{
			//Retrieve the image from the specified file name
			if((fileName.Length<=0)||(File.Exists(fileName)==false))
			{
				//fileName is empty or the file does not exists on the media
				_Image=null;
				return;
			}

			// Image.FromFile keeps the file open until the image is disposed, and it throws if the
			// file is not a readable image.
			_Image=Image.FromFile(fileName);
		}

		/// <summary>
		/// Clears up the invoker after processing has completed.
		/// </summary>
		/// <param name="result">The status of the asynchronous image loading operation.</param>
		private void LoadingImageComplete(IAsyncResult	result)
		{
			//image has been loaded, turn off the invoker
			_Invoker=null;
		}

		/// <summary>
		/// Performs the actual image loading on another thread.
		/// </summary>
		/// <param name="fileName">The name of file to be loaded.</param>
		private void LoadImageWorker(string fileName)
		{
			// Runs on a thread-pool thread. An exception thrown here comes back to the caller at
			// EndInvoke in the Image getter.
			_Image=Image.FromFile(fileName);
		}

		/// <summary>
		/// Returns the image that was loaded.
		/// </summary>
		public Image Image
		{
			get
			{
				// Blocks the caller until the background load ends, then returns its result. Once
				// the completion callback has cleared the invoker, the field is returned without
				// waiting.
				LoadImageInvoker invoker=_Invoker;
				if(invoker!=null)
					invoker.EndInvoke(_Result); // Will wait until the image is loaded in background
				return _Image;
			}
		}
	}
}
