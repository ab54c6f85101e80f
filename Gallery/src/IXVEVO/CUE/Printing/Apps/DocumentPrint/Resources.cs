/*
 * Loads the application's string and graphics resource tables from this assembly and hands out one
 * shared holder for them. ResourcesFactory creates the Resources object on first access and
 * returns that same object on every later access.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using System.Reflection;

namespace IXVEVO.CUE.Printing.Apps.DocumentPrint
{
public class Resources
{
    private ResourceManager _stringsResourceManager = null;
    private ResourceManager _graphicsResourceManager = null;

    public Resources()
    {
        // Base names are namespace-qualified embedded resource names in the assembly that defines
        // this class; construction does not open them, so a missing table only raises
        // MissingManifestResourceException at lookup time.
        _stringsResourceManager = new ResourceManager("IXVEVO.CUE.Printing.Apps.DocumentPrint.strings", GetType().Assembly);
        _graphicsResourceManager = new ResourceManager("IXVEVO.CUE.Printing.Apps.DocumentPrint.graphics", GetType().Assembly);
    }

    public ResourceManager StringResourceManager
    {
        get
        {
            return _stringsResourceManager;
        }
    }

    public ResourceManager GraphicsResourceManager
    {
        get
        {
            return _graphicsResourceManager;
        }
    }

    // String Resources
    static public readonly string PRINTCANCELTEXT = "CancelPrint";
    static public readonly string ACTUALSIZETEXT = "ActualSize";
    static public readonly string FULLPAGETEXT = "FullPage";
    static public readonly string PRINTTEXT = "Print";
    static public readonly string DOCUMENTPRINTTITLE = "DocumentPrint";
    static public readonly string LOWIMAGEQUALITY = "LowImageQuality";
    static public readonly string NOIMAGESFOUND = "NoImagesFound";
    static public readonly string NOPRINTERINSTALLED = "NoPrinterInstalled";
    static public readonly string TOOMANYPAGES = "TooManyPages";
    static public readonly string UPDATINGIMAGES = "UpdatingImages";
    static public readonly string NOTHINGTOPRINT = "NothingToPrint";
}

public class ResourcesFactory
{
    /// <summary>
    /// The private constructor means this type is used only through its static property.
    /// </summary>
    private ResourcesFactory()
    {}

    public static Resources Resources
    {
        get
        {
            // Later calls return the cached instance, so every caller shares both
            // ResourceManagers.
            if (_Resources != null)
                return _Resources;
            _Resources = new Resources();

            return _Resources;
        }
    }

    private static Resources _Resources = null;
}
}
