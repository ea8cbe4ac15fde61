/*
 * Reads command-line switches naming an output presentation (-t) and a list of picture paths (-p),
 * then drives PowerPoint through COM interop to build a new presentation with one blank slide per
 * picture and save it under that name. Parsing only fills two locals, which the automation step
 * then reads. If either is empty, the program returns before PowerPoint is started.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace PPTTest
{
    static class Program
    {
        [STAThread]
        static void Main(String[] args)
        {
            // This Function will add image i(j) in PPT file, j>=0 means we can add any count of image;
            //    the following is the format of Input parameter:
            //      pptconvter  -t   PPTFilename     -p    file Path1 file Path2 ...... file Pathj  

            String    PPTFilename     =     String.Empty ;
            String[]  PictureFilenames =     new string[0];

            int   nCount  = args.Length;
            // Fewer than two arguments cannot hold a switch plus its value, so nothing is done.
            if (nCount <= 1)
                return;

            for (int i = 0; i < nCount; ++i)
            {
                Console.WriteLine(args[i]);
                if (args[i][0] == '-')
                {
                    switch (args[i][1])
                    {
                        case 'T' :
                        case 't' :
                            ++i;
                            if (args[i][0] != '-')
                                PPTFilename = args[i];
                            // Stepping back makes the loop's increment land on the name itself,
                            // which is then skipped because it does not start with '-'.
                            --i;
                            break;

                        case 'P' :
                        case 'p':
                            ++i;
                            int nIndex = i;
                            // The buffer starts with 20 slots and grows by 20 whenever the list
                            // outruns it. For example, with 25 paths, the 21st path (offset 20)
                            // resizes it to 40.
                            Array.Resize(ref PictureFilenames, 20);
                            while ( i < nCount && args[i][0] != '-')
                            {
                                if (PictureFilenames.Length <= i - nIndex)
                                    Array.Resize(ref PictureFilenames, i - nIndex + 20);
                                PictureFilenames.SetValue(args[i], i - nIndex);
                                ++i;
                            }
                            // Trims the buffer to the number of paths actually read, so "-p a b"
                            // leaves exactly two.
                            Array.Resize(ref PictureFilenames, i - nIndex );
                            // Steps back so the loop's increment lands on the switch that ended
                            // the list instead of skipping it.
                            --i;
                            break;
                            
                    }
                }
               
            }
            if (PPTFilename.Length == 0)
                return;
            if (PictureFilenames.Length == 0)
                return;
            
            PowerPoint.Application   PptApp  = new PowerPoint.Application();
            PowerPoint.Presentation  PPT;


            if (File.Exists(PPTFilename))
            {
                File.Delete(PPTFilename);
            }
            
            // msoFalse creates the presentation without a visible window.
            PPT  =  PptApp.Presentations.Add(Microsoft.Office.Core.MsoTriState.msoFalse);
            foreach (string filename in PictureFilenames )
            {
                // Count + 1 appends, so slides follow the order the paths were given.
                PowerPoint.Slide slide = PPT.Slides.Add(PPT.Slides.Count + 1, PowerPoint.PpSlideLayout.ppLayoutBlank);
                // Each picture is embedded rather than linked and placed at the top-left corner,
                // sized 800 by 600.
                slide.Shapes.AddPicture(filename, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, 0, 0, 800, 600);
            }
            
            PPT.SaveAs(PPTFilename, PowerPoint.PpSaveAsFileType.ppSaveAsDefault, Microsoft.Office.Core.MsoTriState.msoFalse);
            PPT.Close();
            PptApp.Quit();
        }
   
    }
}
