// Stand-in for the C1 library, not the real library: shows the file that C1PrintDocument.Save
// writes, top to bottom.
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

namespace C1.WPF.C1Report
{
    public class C1DocumentViewer : ScrollViewer
    {
        string fileName;

        public string FileName
        {
            get => fileName;
            set
            {
                fileName = value;
                var page = new StackPanel { Margin = new Thickness(36) };
                // This stub reads only the XML that its own C1PrintDocument.Save writes, showing
                // just text and image elements in order.
                foreach (XElement item in XElement.Load(value).Descendants())
                {
                    if (item.Name == "text")
                        page.Children.Add(new TextBlock { Text = item.Value });
                    else if (item.Name == "image")
                        page.Children.Add(new Image
                        {
                            Source = BitmapFrame.Create(new MemoryStream(Convert.FromBase64String(item.Value))),
                            Stretch = Stretch.None,
                            HorizontalAlignment = HorizontalAlignment.Left
                        });
                }
                Content = page;
            }
        }
    }
}
