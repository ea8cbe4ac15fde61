/*
 * Runs the program's entry point in a new temporary directory with pictures named on its command
 * line, then reads slides.pptx back with the Open XML SDK to check for one slide per picture in
 * argument order, or for no file when there are no pictures.
 */
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using Xunit;

public class ProgramTests
{
    static string Run(params string[] pictures)
    {
        Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.GetTempPath() + Path.GetRandomFileName()).FullName);
        // Each picture file holds its own name as text, so an embedded image's bytes show which
        // file it came from.
        foreach (var picture in pictures)
            File.WriteAllText(picture, picture);
        typeof(PowerPoint.Application).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "-t", "slides.pptx", "-p" }.Concat(pictures).ToArray() });
        return "slides.pptx";
    }

    [Fact]
    public void MakesOneSlidePerPictureInOrder()
    {
        using (var document = PresentationDocument.Open(Run("a.png", "b.png"), false))
        {
            var presentation = document.PresentationPart;
            Assert.Equal(new[] { "a.png", "b.png" }, presentation.Presentation.SlideIdList.Elements<SlideId>()
                .Select(id => new StreamReader(((SlidePart)presentation.GetPartById(id.RelationshipId)).ImageParts.Single().GetStream()).ReadToEnd()));
        }
    }

    [Fact]
    public void WritesNothingWithoutPictures() => Assert.False(File.Exists(Run()));
}
