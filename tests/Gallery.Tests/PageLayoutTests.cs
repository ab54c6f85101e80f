/*
 * Exercises the print-layout and project data models by round-tripping them through their
 * serializers and checking which input each one rejects. The data models are page layouts, layout
 * colour strings, project files, bin-packing requests, photo sizes and the two resource classes'
 * string tables. Each fact builds its own objects and shares no state with the others. The project
 * test alone touches disk, through a uniquely named temp file that is removed even when an
 * assertion fails.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using IXVEVO.CUE.Gallery.FrameworkResources;
using IXVEVO.CUE.Gallery.Projects;
using IXVEVO.CUE.Printing.PageLayoutModel;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Utilities.InteropServices.Win32;
using IXVEVO.CUE.Utilities.WorldPhoto;
using Xunit;
using PrintResources = IXVEVO.CUE.Printing.Subsystem.PrintResources;
using LayoutImage = IXVEVO.CUE.Printing.PageLayoutModel.Image;
using LayoutRectangle = IXVEVO.CUE.Printing.PageLayoutModel.Rectangle;

namespace Gallery.Tests
{
    public class PageLayoutTests
    {
        // A page layout document is written and read back the way the print engine passes it.
        [Fact]
        public void PrintLayout_RoundTripsThroughItsXml()
        {
            PrintLayout layout = new PrintLayout();
            layout.HpLayoutPlugInName = "PassThru.1";
            layout.Originator = "Tests";
            Page page = new Page();
            page.PageID = "p1";
            page.MediaSizeWidth = 8.5;
            page.MediaSizeHeight = 11;
            page.Orientation = PageOrientation.Landscape;
            LayoutImage image = new LayoutImage();
            image.ImageURL = "/photos/a.jpg";
            // The crop and placement rectangles get different values, so a swap between them on
            // reading would fail the later asserts.
            image.CropRect = new System.Drawing.Rectangle(10, 20, 300, 200);
            image.SizeAndLocation = new System.Drawing.Rectangle(50, 60, 400, 300);
            image.Rotation = Rotation.CCW90;
            page.AddDrawingObject(image);
            // Colours here and below are later compared through ToArgb, because Color equality
            // also weighs how a colour was made, not just its packed value.
            FontInfo font = new FontInfo(FontFamily.GenericSansSerif, 12, FontStyle.Bold, Color.FromArgb(255, 0, 0, 255));
            page.AddDrawingObject(new Text("Caption", font, new Point(5, 6), 2, Rotation.CCW0));
            // The fill colour has alpha 128, which checks that a partly transparent fill survives
            // the written form.
            page.AddDrawingObject(new LayoutRectangle(new System.Drawing.Rectangle(1, 2, 30, 40), Color.Red, 3,
                new FillPattern(Color.FromArgb(128, 0, 255, 0)), 1, Rotation.CCW0));
            layout.AddPage(page);

            // Serialize produces the layout text and DeSerialize parses it, the same string
            // hand-off the preview tests use.
            PrintLayout back = PrintLayout.DeSerialize(PrintLayout.Serialize(layout));

            Assert.Equal("PassThru.1", back.HpLayoutPlugInName);
            Page p = back.Pages[0];
            Assert.Equal("p1", p.PageID);
            Assert.Equal(8.5, p.MediaSizeWidth);
            Assert.Equal(PageOrientation.Landscape, p.Orientation);
            // The three drawing objects must come back in the order they were added: image at 0,
            // text at 1, rectangle at 2.
            Assert.Equal(3, p.DrawingObjects.Count);
            LayoutImage img = Assert.IsType<LayoutImage>(p.DrawingObjects[0]);
            Assert.Equal("/photos/a.jpg", img.ImageURL);
            Assert.Equal(new System.Drawing.Rectangle(10, 20, 300, 200), img.CropRect);
            Assert.Equal(new System.Drawing.Rectangle(50, 60, 400, 300), img.SizeAndLocation);
            Assert.Equal(Rotation.CCW90, img.Rotation);
            Text text = Assert.IsType<Text>(p.DrawingObjects[1]);
            Assert.Equal("Caption", text.TextString);
            Assert.Equal(12, text.FontInformation.FontSize);
            Assert.Equal(Color.FromArgb(255, 0, 0, 255).ToArgb(), text.FontInformation.TextColor.ToArgb());
            LayoutRectangle rect = Assert.IsType<LayoutRectangle>(p.DrawingObjects[2]);
            Assert.Equal(Color.FromArgb(128, 0, 255, 0).ToArgb(), rect.Fill.FillColor.ToArgb());
        }

        [Fact]
        public void LayoutColors_KeepAlphaAndOnlyTheLongFormIsRead()
        {
            Color c = Color.FromArgb(0x10, 0x20, 0x30, 0x40);
            // The layout form is #AARRGGBB in FromArgb's argument order, so alpha 0x10 leads,
            // followed by red 0x20, green 0x30 and blue 0x40.
            Assert.Equal("#10203040", PrintLayout.GetColorString(c));
            Assert.Equal(c.ToArgb(), PrintLayout.GetColorFromHex("#10203040").ToArgb());
            // "#rrggbb" is not the layout form: every channel comes back zero.
            Assert.Equal(0, PrintLayout.GetColorFromHex("#ff0000").ToArgb());
        }

        [Fact]
        public void PrintLayout_DocumentWithAnotherRootIsRejected()
        {
            // A document whose root element is not the layout's makes DeSerialize throw
            // InvalidOperationException rather than return an empty layout.
            Assert.Throws<InvalidOperationException>(() => PrintLayout.DeSerialize("<Project><Name>x</Name></Project>"));
        }

        // Project file: written by the project serializer, read back through ProjectSerializer.Deserialize.
        [Fact]
        public void Project_RoundTripsThroughProjectFile()
        {
            Project project = new Project();
            project.Name = "Holiday";
            project.ProjectID = "card-1";
            project.MediaType = Win32GDI.DMMEDIA.TRANSPARENCY;
            project.Borderless = false;
            project.FontSize = 14;
            project.FontName = "Serif";
            // The "N" format gives 32 hex digits with no dashes, so concurrent runs never share a
            // file name.
            string file = Path.Combine(Path.GetTempPath(), "a029-project-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                // The project is written as UTF-16, and the reader below has to cope with that
                // encoding.
                using (TextWriter w = new StreamWriter(file, false, Encoding.Unicode))
                {
                    ProjectXMLSerializerInit.ProjectSerializer.Serialize(w, project);
                }
                // The reader wraps the shared serializer, and Deserialize must run before
                // ProjectFileInfo is read, since that property holds the parsed result.
                ProjectSerializer reader = new ProjectSerializer(ProjectXMLSerializerInit.ProjectSerializer);
                reader.Deserialize(file, FileAccess.Read);
                Project back = reader.ProjectFileInfo;

                Assert.Equal("Holiday", back.Name);
                Assert.Equal("card-1", back.ProjectID);
                Assert.Equal(Win32GDI.DMMEDIA.TRANSPARENCY, back.MediaType);
                Assert.False(back.Borderless);
                Assert.Equal(14, back.FontSize);
                Assert.Equal("Serif", back.FontName);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void Project_UnknownMediaTypeIsRejected()
        {
            StringBuilder sb = new StringBuilder();
            using (StringWriter w = new StringWriter(sb))
            {
                // A default Project is written with MediaType GLOSSY, and the replacement below
                // relies on that exact element text.
                ProjectXMLSerializerInit.ProjectSerializer.Serialize(w, new Project());
            }
            string xml = sb.ToString().Replace("<MediaType>GLOSSY</MediaType>", "<MediaType>MATTE</MediaType>");
            // This proves the replacement took place; without it the throw check could pass on
            // unaltered text.
            Assert.Contains("MATTE", xml);
            // MATTE names no member of the media-type enumeration, so reading the project fails
            // instead of falling back to a default.
            Assert.Throws<InvalidOperationException>(() => ProjectXMLSerializerInit.ProjectSerializer.Deserialize(new StringReader(xml)));
        }

        [Fact]
        public void BinPackData_CloneCopiesThePhotoList()
        {
            BinPackData data = new BinPackData();
            Photo photo = new Photo();
            photo.Path = "/photos/a.jpg";
            PhotoSize size = new PhotoSize();
            size.StandardSize = PhotoSizeEnum.in4x6;
            size.Quantity = 2;
            photo.PhotoSizeList.Add(size);
            data.PhotoList.Add(photo);

            // Clone copies the photo list and its photo sizes deeply: setting Quantity to 5 and
            // adding a photo on the copy leaves the original with one photo of quantity 2.
            BinPackData copy = (BinPackData)data.Clone();
            copy.PhotoList[0].PhotoSizeList[0].Quantity = 5;
            copy.PhotoList.Add(new Photo());

            Assert.Single(data.PhotoList);
            Assert.Equal(2, data.PhotoList[0].PhotoSizeList[0].Quantity);
            // The clone carries the version string "1.1".
            Assert.Equal("1.1", copy.Version);
            Assert.Equal("/photos/a.jpg", copy.PhotoList[0].Path);
        }

        // The bin packing request the print application writes is read back by the layout plug-in.
        [Fact]
        public void BinPackRequest_RoundTripsThroughItsSerializer()
        {
            BinPackData data = new BinPackData();
            // The white border is a quarter inch, held as a one-dimensional unit value.
            data.WhiteBorder = new OneDimUnits(0.25f, UnitEnum.Inches);
            data.Landscape = true;
            Photo photo = new Photo();
            photo.Path = "/photos/a.jpg";
            PhotoSize size = new PhotoSize();
            // A Custom size takes its dimensions from CustomSize, here 3 by 4 inches.
            size.StandardSize = PhotoSizeEnum.Custom;
            size.CustomSize = new TwoDimUnits(3, 4, UnitEnum.Inches);
            size.Quantity = 2;
            photo.PhotoSizeList.Add(size);
            data.PhotoList.Add(photo);
            StringWriter w = new StringWriter();
            new BinPackDataXMLSerializer().Serialize(w, data);

            // A fresh serializer instance reads the text back, so no state carried inside the
            // writing instance can help the read.
            BinPackData back = (BinPackData)new BinPackDataXMLSerializer().Deserialize(new StringReader(w.ToString()));

            Assert.True(back.Landscape);
            Assert.Equal(data.WhiteBorder, back.WhiteBorder);
            Assert.Equal("/photos/a.jpg", Assert.Single(back.PhotoList.Cast<Photo>()).Path);
            // PhotoSize compares by value; for this Custom size that includes the 3 by 4 inch
            // dimensions.
            Assert.Equal(size, back.PhotoList[0].PhotoSizeList[0]);
        }

        [Fact]
        public void PhotoSize_CustomDimensionsCountOnlyForCustomSizes()
        {
            PhotoSize a = new PhotoSize();
            PhotoSize b = new PhotoSize();
            // With both sizes set to 5 x 7, a's 3 x 4 custom size is ignored and the two count as
            // equal.
            a.StandardSize = b.StandardSize = PhotoSizeEnum.in5x7;
            a.CustomSize = new TwoDimUnits(3, 4, UnitEnum.Inches);
            Assert.Equal(a, b);
            // Once both are Custom, the custom dimensions count, and a (3 x 4) now differs from b
            // (none).
            a.StandardSize = b.StandardSize = PhotoSizeEnum.Custom;
            Assert.NotEqual(a, b);
        }

        // Every key the resource classes declare must be in their embedded strings (005, 020).
        [Fact]
        public void ResourceClasses_EveryDeclaredKeyHasText()
        {
            // Every public static field of Resources holds a key string, and each key is looked up
            // in the framework string table; the key is the assertion message, so a failure names
            // it.
            foreach (FieldInfo f in typeof(Resources).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                string key = (string)f.GetValue(null);
                Assert.False(string.IsNullOrEmpty(FrameworkResourcesFactory.Resources.StringResourceManager.GetString(key)), key);
            }
            // Print resources are read through GetString with a null second argument, unlike the
            // framework table above.
            PrintResources.Resources res = PrintResources.ResourcesFactory.Resources;
            foreach (FieldInfo f in typeof(PrintResources.Resources).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                string key = (string)f.GetValue(null);
                Assert.False(string.IsNullOrEmpty(res.GetString(key, null)), key);
            }
            // The dashed title is a format string whose placeholder takes the Quick Print text,
            // giving "Gallery - Quick Print".
            Assert.Equal("Gallery - Quick Print", string.Format(res.GetString(PrintResources.Resources._HPImageZoneWDash, null),
                res.GetString(PrintResources.Resources.QuickPrint, null)));
        }
    }
}
