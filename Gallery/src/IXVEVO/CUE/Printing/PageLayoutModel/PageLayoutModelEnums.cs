/*
 * Named value sets for the page layout model: line styles, drawing object kinds, orientation,
 * image and text subtypes, crop units and rotation.
 */
namespace IXVEVO.CUE.Printing.PageLayoutModel
{
    public enum LineStyle
    {
        BlankLine,
        DashLine,
        DotLine,
        DoubleLine,
        NoLine,
        SingleLine
    }

    public enum DrawingObjectDataType
    {
        Line,
        Rectangle,
        Text,
        Image
    }

    /// <summary>
    /// Members are ordered differently from HPPageOrientation, so Document is 2 here but 0 there.
    /// </summary>
    public enum PageOrientation
    {
        Landscape,
        Portrait,
        Document
    }

    public enum ImageSubType
    {
        ImageDecoration,
        PhotoImage,
        LinkedImage,
        DocumentGraphic
    }

    public enum CropUnit
    {
        Pixels,
        CentiInch
    }

    public enum Rotation
    {
        CCW0,
        CCW90,
        CCW180,
        CCW270,
        AutoRotate
    }

    public enum TextSubType
    {
        LabelTextObj,
        TextObj
    }
}
