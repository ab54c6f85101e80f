using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Globalization;
using IXVEVO.CUE.Utilities.Win32;

namespace IXVEVO.CUE.IO.PathUtilities
{
    public sealed class LegacyPaths
    {
        private LegacyPaths()
        {
        }

        /// <summary>
        /// Returns the 8.3 alternate name of the last path component, falling back to the long
        /// name. When the lookup fails it returns the path root, or the input if there is no root.
        /// </summary>
        private static string FindFirstFileForDeterminingShortName( string longFilename )
        {
            NativeKernel32.FindData   findData;
            IntPtr                    handle;

            findData = new NativeKernel32.FindData();
            handle        = NativeKernel32.FindFirstFile( longFilename, findData );

            if( handle == NativeKernel32.InvalidHandleValue )
            {
                int         errno;

                errno = Marshal.GetLastWin32Error();

                String  r;

                r = Path.GetPathRoot( longFilename );

                return( r.Length == 0 ? longFilename : r );
            }
            NativeKernel32.FindClose( handle );
            // The alternate name is empty when the long name already fits 8.3, so the real name is
            // used instead.
            if( findData.alternateFileName.Length != 0 )
            {
                return( findData.alternateFileName );
            }
            else if( findData.fileName.Length != 0 )
            {
                return( findData.fileName );
            }
            else
            {
                return( longFilename );
            }
        }

        public static string GetShortFilename( string longFileName )
        {
            return( GetShortFilename( longFileName, false ));
        }

        /// <summary>
        /// This method returns the short name of the file.  If you want to create the file if it doesn't
        /// exist, then set the method parameter to true.  Otherwise the caller MUST create the file.
        /// </summary>
        /// <param name="longFileName">The file name to convert to a short filename.</param>
        /// <param name="createIfNecessary">true to create the file if it doesn't exist;(N.B.: Then the caller NEED NOT do it).</param>
        /// <returns>The special short dos type filename.</returns>
        /// <remarks>This function collapses the passed filename to its short DOS equivalent on exit. 
        /// The filename you pass to this routine must exist or it will not work. You can either
        /// create the file first, or pass method parameter as true (default is false).</remarks>
        public static string GetShortFilename( string longFileName, bool createIfNecessary )
        {
            FileInfo  fi;

            // Get rid of nonexistent files. We can't check the validity
            // of the path without the file existing.
            fi = new FileInfo( longFileName );
            if( fi.Exists == false )
            {
                if( createIfNecessary == true )
                {
                    FileStream    fs;

                    fs = File.Create( longFileName );
                    fs.Close();
                    fi = new FileInfo( longFileName );
                    if( fi.Exists == false )
                    {
                        throw( new IOException( "Unable to create file " + longFileName ));
                    }
                }
                else
                {
                    throw( new FileNotFoundException( "File not found", longFileName ));
                }
            }

            try
            {
                string  result;
                string  intermediate;       // Used to snowball along full paths.
                string  root;
                string[]    pathElements;

                result = String.Empty;
                intermediate  = String.Empty;
                root          = String.Empty;

                if( Path.IsPathRooted( longFileName ))
                {
                    // Get the root and put it in the result. We need to do this
                    // because while the rest of the path may be long, the root may be short.
                    root  = Path.GetPathRoot( longFileName );
                    intermediate = root;

                    try
                    {
                        // The root is measured on its own because FindFirstFile on a bare root
                        // normally fails, which makes the helper return the root itself.
                        result = FindFirstFileForDeterminingShortName( intermediate.ToString());
                    }
                    catch
                    {
                        result = root;
                    }
                }
                // Only the primary separator is used for splitting, so a path written with '/' is
                // treated as a single element.
                pathElements = longFileName.Substring( root.Length ).Split( Path.DirectorySeparatorChar );
                for( int i = 0; i < pathElements.Length; i++ )
                {
                    // Each step adds one component to the full path, so the lookup finds that
                    // exact directory entry.
                    intermediate = Path.Combine( intermediate, pathElements[i] );
                    string  name;

                    name = String.Empty;
                    try
                    {
                        name = FindFirstFileForDeterminingShortName( intermediate );
                    }
                    catch
                    {
                        name = pathElements[i];
                    }
                    result = Path.Combine( result, name );
                }

                return( result.ToString());
            }
            catch
            {
                // Any failure while building the name gives back the original long name instead of
                // throwing.
                return( longFileName );
            }
        }
    }

    public sealed class TempFileUtil
    {
        private TempFileUtil()
        {
        }

        /// <summary>
        /// Creates an empty file named temp folder + prefix + tick count + extension and returns
        /// its path. The loop retries while the chosen name is already taken.
        /// </summary>
        public static string GetTempFile( string prefix, string extension )
        {
            string          fileName;
            string          tempPath;
            string          uniquePart;
            FileStream      fs;
            StringBuilder   builder;
            int             baseLength;

            if( prefix.IndexOfAny( Path.InvalidPathChars ) >= 0 )
            {
                throw new ArgumentException( "String contains invalid chars for a filename.", prefix );
            }
            if( extension.IndexOfAny( Path.InvalidPathChars ) >= 0 )
            {
                throw new ArgumentException( "String contains invalid chars for a filename.", extension );
            }

            fileName   = "";
            tempPath   = Path.GetTempPath();
            uniquePart = Environment.TickCount.ToString( CultureInfo.InvariantCulture );
            fs         = null;
            builder    = new StringBuilder( tempPath );
            builder.Append( prefix );
            baseLength = builder.Length;
            // The dot is added only when missing. "txt" becomes ".txt", but "a.b" is left
            // unchanged.
            if( extension.IndexOf( "." ) < 0 )
            {
                extension = "." + extension;
            }

            while( true )
            {
                try
                {
                    // The builder is cut back to the prefix so each attempt replaces only the
                    // unique part and the extension.
                    builder.Length = baseLength;
                    builder.AppendFormat( "{0}{1}", uniquePart, extension );
                    fileName = builder.ToString();
                    fs = File.Open( fileName, FileMode.CreateNew, FileAccess.ReadWrite );
                    if( fs != null )
                    {
                        fs.Close();
                        break;
                    }
                }
                catch( IOException )
                {
                    // Retries only on name clashes; any other error is passed to the caller. A
                    // TickCount that has not advanced repeats the same name.
                    if( !File.Exists( fileName ))
                    {
                        throw;
                    }
                    uniquePart = Environment.TickCount.ToString( CultureInfo.InvariantCulture );
                }
            }

            return( fileName );
        }

        public static string GetTempFile( string extension )
        {
            if( extension.IndexOfAny( Path.InvalidPathChars ) >= 0 )
            {
                throw new ArgumentException( "String contains invalid chars for a filename.", extension );
            }
            return( GetTempFile( "HpTemp", extension ));
        }

        public static string GetTempFile()
        {
            return( GetTempFile( "HpTemp", ".tmp" ));
        }
    }

}
