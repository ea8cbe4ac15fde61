// Stand-in for PowerPoint's automation objects, as PowerPoint can't run here: SaveAs writes a .pptx with the Open XML SDK.
using System.Collections.Generic;
using System.IO;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;

namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoFalse, msoTrue }
}

namespace PowerPoint
{
    using Microsoft.Office.Core;

    public enum PpSlideLayout { ppLayoutBlank }
    public enum PpSaveAsFileType { ppSaveAsDefault }

    public class Application
    {
        public Presentations Presentations = new Presentations();
        /// <summary>
        /// Does nothing in this stub, whereas PowerPoint's Quit closes the application.
        /// </summary>
        public void Quit() { }
    }

    public class Presentations
    {
        /// <summary>
        /// WithWindow is ignored here, whereas PowerPoint opens a document window when it is
        /// msoTrue.
        /// </summary>
        public Presentation Add(MsoTriState WithWindow) => new Presentation();
    }

    public class Slides : List<Slide>
    {
        public Slide Add(int Index, PpSlideLayout Layout)
        {
            Insert(Index - 1, new Slide());
            return this[Index - 1];
        }
    }

    public class Slide
    {
        public Shapes Shapes = new Shapes();
    }

    public class Shapes : List<(string ContentType, byte[] Data, string Frame)>
    {
        /// <summary>
        /// LinkToFile and SaveWithDocument are ignored, so the file's bytes are always embedded,
        /// whereas PowerPoint can link to the file instead.
        /// </summary>
        public void AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height) =>
            Add(("image/" + Path.GetExtension(FileName).TrimStart('.').ToLower().Replace("jpg", "jpeg"), File.ReadAllBytes(FileName), $"<a:xfrm><a:off x=\"{Left * 12700d:0}\" y=\"{Top * 12700d:0}\"/><a:ext cx=\"{Width * 12700d:0}\" cy=\"{Height * 12700d:0}\"/></a:xfrm>"));
    }

    public class Presentation
    {
        const string Ns = " xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"";

        public Slides Slides = new Slides();
        public void Close() { }

        static void Feed(OpenXmlPart part, string xml) => part.FeedData(new MemoryStream(Encoding.UTF8.GetBytes(xml)));

        /// <summary>
        /// FileFormat and EmbedTrueTypeFonts are ignored, so the output is always a plain .pptx
        /// package.
        /// </summary>
        public void SaveAs(string FileName, PpSaveAsFileType FileFormat, MsoTriState EmbedTrueTypeFonts)
        {
            using (var document = PresentationDocument.Create(FileName, PresentationDocumentType.Presentation))
            {
                var presentation = document.AddPresentationPart();
                var slideIds = "";
                foreach (var slide in Slides)
                {
                    var slidePart = presentation.AddNewPart<SlidePart>();
                    var pictures = "";
                    foreach (var shape in slide.Shapes)
                    {
                        var image = slidePart.AddImagePart(shape.ContentType);
                        image.FeedData(new MemoryStream(shape.Data));
                        pictures += $"<p:pic><p:nvPicPr><p:cNvPr id=\"{slide.Shapes.IndexOf(shape) + 2}\" name=\"\"/><p:cNvPicPr/><p:nvPr/></p:nvPicPr><p:blipFill><a:blip r:embed=\"{slidePart.GetIdOfPart(image)}\"/><a:stretch><a:fillRect/></a:stretch></p:blipFill><p:spPr>{shape.Frame}<a:prstGeom prst=\"rect\"/></p:spPr></p:pic>";
                    }
                    Feed(slidePart, $"<p:sld{Ns}><p:cSld><p:spTree><p:nvGrpSpPr><p:cNvPr id=\"1\" name=\"\"/><p:cNvGrpSpPr/><p:nvPr/></p:nvGrpSpPr><p:grpSpPr/>{pictures}</p:spTree></p:cSld></p:sld>");
                    slideIds += $"<p:sldId id=\"{256 + Slides.IndexOf(slide)}\" r:id=\"{presentation.GetIdOfPart(slidePart)}\"/>";
                }
                Feed(presentation, $"<p:presentation{Ns}><p:sldIdLst>{slideIds}</p:sldIdLst><p:sldSz cx=\"9144000\" cy=\"6858000\"/></p:presentation>");
            }
        }
    }
}
